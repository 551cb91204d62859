/*
 * Updates the guild war kill score in the battle UI directly during SetData. Update does no
 * further work.
 */
using UnityEngine;

public class fcGM_Packet_NotifyGuildWarKillPointAck : fcGameMessage
{


    public fcGM_Packet_NotifyGuildWarKillPointAck()
    {}
     
    //----------------------------------------------------------------------
    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyGuildWarKillPointAck   _packet = new fcPacket_NotifyGuildWarKillPointAck();
        _packet.ByteToPacket(pData);


        // The score is applied only in BattleScene with a battle UI present; otherwise the packet
        // is dropped.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.BattleScene)
        {
            if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
            {
                
                // If the packet's guild_no equals the player's own guild, the kill point goes to
                // the player's team counter; any other guild's kill point goes to the enemy
                // counter. The team score display is refreshed afterwards.
                if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no == _packet.guild_no)
                {
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_guildmatch_hero_kill = _packet.kill_point;
                }
                else
                {
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_guildmatch_hero_kill_enemy = _packet.kill_point;
                }

                fcSingleton<fcUIManager>.Instance.p_battle_ui.UpdateTeamKillScroe();
            }
        }
       
    }

      public override bool Update()
    {


        return false;
    }
}
