/*
 * Handles the result of a death-match party search request. SetData keeps the packet's result
 * code, and Update reacts to it.
 */
using UnityEngine;

public class fcGM_Packet_FindDeathMatchPartyPlayersAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Field
    //////////////////////////////////////////////////////////////////////////

    int _result = 0;

    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_FindDeathMatchPartyPlayersAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_FindDeathMatchPartyAck packet = new fcPacket_FindDeathMatchPartyAck();
        packet.ByteToPacket(pData);
        // Stored so that Update can choose a branch from it.
        _result = packet.result;
    }

    public override bool Update()
    {
        // 실패
        if (_result == 0)
        {

        }
        // 만료 시간 얼마 안남았음.
        else if (_result == 1)
        {
            // Result 1 closes the party loading window and shows the GT_DeathMatch_Diabel_Time
            // text in an OK box. Result 0 and any other value leave the UI untouched.
            fcSingleton<fcUIManager>.Instance.p_party_loading.Close();
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_DeathMatch_Diabel_Time", true), fcE_MESSAGE_BOX_TYPE.OK);
        }

        return false;
    }
};
