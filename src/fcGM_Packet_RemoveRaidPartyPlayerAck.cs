/// <summary>
/// Raid variant of the party-removal answer. SetData reads the removed player number and the
/// reason, and _Update runs Processing for every reason, the listed ones and any other alike.
/// </summary>
public class fcGM_Packet_RemoveRaidPartyPlayerAck : fcGM_Packet_RemovePartyPlayerAck
{
    /// <summary>
    /// Stays disconnected until SetData overwrites it.
    /// </summary>
    fcPacket_RemoveRaidPartyPlayerAck.reason_type _result = fcPacket_RemoveRaidPartyPlayerAck.reason_type.disconnected;

    public fcGM_Packet_RemoveRaidPartyPlayerAck()
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RemoveRaidPartyPlayerAck receive_packet = new fcPacket_RemoveRaidPartyPlayerAck();
        receive_packet.ByteToPacket(pData);

        _remove_player_no = receive_packet.remove_player_no;
        // The raw reason is cast to the enum, so a value with no named member still reaches the
        // default branch.
        _result = (fcPacket_RemoveRaidPartyPlayerAck.reason_type)receive_packet.reason;
    }

    public override bool _Update()
    {
        switch (_result)
        {
            case fcPacket_RemoveRaidPartyPlayerAck.reason_type.player_determined:
            case fcPacket_RemoveRaidPartyPlayerAck.reason_type.disconnected:
            case fcPacket_RemoveRaidPartyPlayerAck.reason_type.not_enough_activity:
            case fcPacket_RemoveRaidPartyPlayerAck.reason_type.expired_in_battle_room:
                {
                    Processing();
                }
                break;
            default:
                {
                    Processing();
                }
                break;
        }
        
        return false;
    }
}
