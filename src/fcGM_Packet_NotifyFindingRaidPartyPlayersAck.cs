/*
 * Reacts to a notice that a raid party search has begun, all within SetData. In the main scene it
 * switches the UI to M_Raid unless the UI type is already 50. It then shows the party loading
 * window in raid mode.
 */
using UnityEngine;

public class fcGM_Packet_NotifyFindingRaidPartyPlayersAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_NotifyFindingRaidPartyPlayersAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyFindingRaidPartyPlayersAck packet = new fcPacket_NotifyFindingRaidPartyPlayersAck();
        packet.ByteToPacket(pData);

        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && fcSingleton<fcUIManager>.Instance.m_iCurUIType != 50)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Raid, 0);
        }

        // Defaults to true, so without the local player's party info the window is shown as for
        // the master. Otherwise, the player's is_master flag is used.
        bool isMaster = true;
        if (fcSingleton<fcPartyManager>.Instance.p_party_info.p_my_party_info != null)
        {
            isMaster = fcSingleton<fcPartyManager>.Instance.p_party_info.p_my_party_info.player_info.is_master;
        }
        fcSingleton<fcUIManager>.Instance.p_party_loading.Show(fcE_Party_Loading_Type.Raid, isMaster);
    }

    public override bool Update()
    {
        return false;
    }
};
