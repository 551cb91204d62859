/// <summary>
/// Decodes a player reward packet in SetData and then discards it; Update returns false without
/// further action.
/// </summary>
public class fcGM_Packet_PlayerRewardAck : fcGameMessage
{

    public fcGM_Packet_PlayerRewardAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_PlayerRewardAck packet = new fcPacket_PlayerRewardAck();
        packet.ByteToPacket(pData);
    }
    
    public override bool Update()
    {
        return false;
    }
}
