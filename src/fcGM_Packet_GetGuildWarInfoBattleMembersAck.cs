/*
 * Hands the guild war battle member list straight to the guild match panel's enter view during
 * SetData. Update has nothing left to do.
 */
using UnityEngine;

public class fcGM_Packet_GetGuildWarInfoBattleMembersAck : fcGameMessage
{
    public fcGM_Packet_GetGuildWarInfoBattleMembersAck()
    {}
     
    //----------------------------------------------------------------------
    public override void SetData(byte[] pData)
    {
        fcPacket_GetGuildWarInfoBattleMembersAck   _packet = new fcPacket_GetGuildWarInfoBattleMembersAck();
                    _packet.ByteToPacket(pData);

        // The list is delivered only in MainScene, with the guild match panel present and active;
        // otherwise the decoded packet is dropped.
        if ( fcSingleton<fcUIManager>.Instance.p_stage_ui != null &&
            fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene &&
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match != null &&
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match.gameObject.activeSelf)
        {
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match.p_enter_game.SetMeemberList(_packet);
        }

    }

    //----------------------------------------------------------------------
    public override bool Update()
    {       

        return false;
    }

   
}
