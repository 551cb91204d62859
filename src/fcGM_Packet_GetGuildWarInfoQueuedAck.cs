/*
 * Processes the guild war state in which the guild is queued for a match. SetData clears both
 * match flags and keeps the queued continent key. Update writes that key into the shared guild
 * info, then switches an open guild match panel to its request view and refreshes the main
 * screen's guild match button.
 */
using UnityEngine;


public class fcGM_Packet_GetGuildWarInfoQueuedAck : fcGameMessage
{
    int _continent_no;

    public fcGM_Packet_GetGuildWarInfoQueuedAck()
    {}
     
    //----------------------------------------------------------------------
    public override void SetData(byte[] pData)
    {
        fcPacket_GetGuildWarInfoQueuedAck   _packet = new fcPacket_GetGuildWarInfoQueuedAck();
                             _packet.ByteToPacket(pData);

        
        // The flags are cleared as soon as the packet is decoded. The continent key is held back
        // and written in Update.
        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._is_guildmatch_start = false;
        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._is_guildmatch_battlezone = false;
        _continent_no = _packet.continent_key;
    }

    //----------------------------------------------------------------------
    public override bool Update()
    {
        // Written unconditionally, in any scene, unlike the none-state reply, which clears the key
        // only in MainScene.
        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._continent_key = _continent_no;

        if ( fcSingleton<fcUIManager>.Instance.p_stage_ui != null &&
            fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene &&
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match != null &&
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match.gameObject.activeSelf)
        {
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match.SetUI(fcE_GuildMatch_UI_Type.request);
        }

        if ( fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene )
        {
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main)
                fcSingleton<fcUIManager>.Instance.p_main_ui.SetGuildMatchBtn();
        }

        return false;
    }


}
