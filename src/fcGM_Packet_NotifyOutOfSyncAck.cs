/// <summary>
/// Decodes the ack and shows the sync error message box. Update does nothing further.
/// </summary>
public class fcGM_Packet_NotifyOutOfSyncAck : fcGameMessage
{
    public fcGM_Packet_NotifyOutOfSyncAck()
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyOutOfSyncAck packet = new fcPacket_NotifyOutOfSyncAck();
        packet.ByteToPacket(pData);

        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_System_SyncErorr", fcE_MESSAGE_BOX_TYPE.OK);
    }

    public override bool Update()
    {
        return false;
    }
}
