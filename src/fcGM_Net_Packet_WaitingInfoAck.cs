/*
 * Shows the player's place in the server waiting queue. SetData keeps the packet's order number,
 * and Update replaces any open message box with a NONE-type one, so an order of 15 puts 15 in
 * place of {n}.
 */
using System;


public class fcGM_Net_Packet_WaitingInfoAck : fcGameMessage
{
    int _waiting_no;
    
    public fcGM_Net_Packet_WaitingInfoAck()
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_WaitingInfoAck receivePacket = new fcPacket_WaitingInfoAck();

        receivePacket.ByteToPacket(pData);

        _waiting_no = receivePacket.order;
    }

    public override bool Update()
    {
        fcSingleton<fcUIManager>.Instance.p_message_box.Close();
        fcGameText.Replace("GT_Full_Server", "{n}", _waiting_no.ToString());
        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.NONE);

        return false;
    }
}
