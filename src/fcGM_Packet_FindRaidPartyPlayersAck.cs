/*
 * Handles the result of a raid party search request. The result code saved in SetData decides, in
 * Update, whether to close the loading window and show an error message.
 */
using UnityEngine;

public class fcGM_Packet_FindRaidPartyPlayersAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Field
    //////////////////////////////////////////////////////////////////////////

    int _result = 0;

    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_FindRaidPartyPlayersAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_FindRaidPartyPlayersAck packet = new fcPacket_FindRaidPartyPlayersAck();
        packet.ByteToPacket(pData);
        _result = packet.result;
    }

    public override bool Update()
    {
        // Any nonzero result closes the loading window and shows GT_Raid_System_Message_10, and
        // zero does nothing. The death-match handler, by contrast, acts only on 1.
        if (_result != 0)
        {
            fcSingleton<fcUIManager>.Instance.p_party_loading.Close();
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Raid_System_Message_10", true), fcE_MESSAGE_BOX_TYPE.OK);
        }

        return false;
    }
};
