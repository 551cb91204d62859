/*
 * Processes the guild war state in which a battle is under way. SetData marks the match as started
 * but outside the battle zone, and stores the continent, opponent and time key. It then derives
 * the battle start time and the matching time in device local time, and merges the per-guild
 * battle info into the shared guild info. Update switches an open guild match panel to its enter
 * view and refreshes the main screen's guild match button.
 */
using UnityEngine;

public class fcGM_Packet_GetGuildWarInfoBattleAck : fcGameMessage
{
    public fcGM_Packet_GetGuildWarInfoBattleAck()
    {}
     
    //----------------------------------------------------------------------
    public override void SetData(byte[] pData)
    {
        fcPacket_GetGuildWarInfoBattleAck   _packet = new fcPacket_GetGuildWarInfoBattleAck();
                     _packet.ByteToPacket(pData);

        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._is_guildmatch_start = true;
        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._is_guildmatch_battlezone = false;
        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._continent_key = _packet.continent_key;
        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._enemy_guild_info = _packet.opponent;
        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._time_no = _packet.time_key;

        System.DateTime WorldBattleStartTime;
        System.DateTime WaitTime;

        int _WorldTime = fcSingleton<fcDataManager>.Instance._other_data.GetGuildMatchTime(fcSingleton<fcPlayerInfo>.Instance.p_world_no, _packet.time_key);

        // The offset between device local time and UTC, in seconds. For example, a device at UTC+9
        // gives iLocalTime = 32400.
        System.TimeSpan ts = (System.DateTime.Now - System.DateTime.Now.ToUniversalTime());

        int iLocalTime = (int)ts.TotalSeconds;

        WorldBattleStartTime = System.DateTime.UtcNow;
        WaitTime = System.DateTime.UtcNow;

        // UTC now is shifted by p_server_utc seconds into the server's clock. Subtracting
        // past_time_seconds then gives the moment the battle began in that clock.
        WorldBattleStartTime = System.DateTime.Now.ToUniversalTime().AddSeconds((double)fcSingleton<fcPlayerInfo>.Instance.p_server_utc);

        WorldBattleStartTime = WorldBattleStartTime.AddSeconds(-_packet.past_time_seconds);
        // The configured wait is in minutes, hence * 60. WaitTime is taken before the hour
        // rounding below, so that rounding does not affect it.
        WaitTime = WorldBattleStartTime.AddSeconds(-fcSingleton<fcDataManager>.Instance._other_data._guildmatch_wait_time * 60);

        // With a nonzero time key, the start time snaps to _WorldTime o'clock on the same day, or
        // on the next day if that hour has been reached. For example, at 21:10 with _WorldTime 20
        // it becomes 20:00 the next day; at 19:10 it becomes 20:00 the same day.
        if (_packet.time_key != 0)
        {
            int _NowHour = (WorldBattleStartTime.Hour);

            WorldBattleStartTime = new System.DateTime(WorldBattleStartTime.Year, WorldBattleStartTime.Month, WorldBattleStartTime.Day, _WorldTime, 0, 0, 0);
            WorldBattleStartTime = WorldBattleStartTime.AddDays((_NowHour < _WorldTime) ? 0 : 1);
        }

        // Both times are converted back from the server clock to device local time. They first
        // lose the p_server_utc shift and then gain the device's own UTC offset.
        WorldBattleStartTime = WorldBattleStartTime.AddSeconds(-fcSingleton<fcPlayerInfo>.Instance.p_server_utc);
        WorldBattleStartTime = WorldBattleStartTime.AddSeconds(iLocalTime);
        WaitTime = WaitTime.AddSeconds(-fcSingleton<fcPlayerInfo>.Instance.p_server_utc);
        WaitTime = WaitTime.AddSeconds(iLocalTime);


        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guildmatch_wait_time = WorldBattleStartTime;
         fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guildmatch_matching_time = WaitTime;

         

        // Each entry replaces any earlier one with the same guild_no. Guilds missing from this
        // packet keep their old entries.
        for (int i=0; i<_packet.battle_info.Length; i++) 
        {
            GuildWarBattleInfo info = _packet.battle_info[i];

            if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guildmatch_battle_info.ContainsKey(info.guild_no))
                fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guildmatch_battle_info.Remove(info.guild_no);

            fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guildmatch_battle_info.Add(info.guild_no, info);
        }

    }

    //----------------------------------------------------------------------
    public override bool Update()
    {
        // The panel is switched only in MainScene, only when it exists, and only when its
        // GameObject is active.
        if ( fcSingleton<fcUIManager>.Instance.p_stage_ui != null &&
            fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene &&
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match != null &&
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match.gameObject.activeSelf)
        {
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match.SetUI(fcE_GuildMatch_UI_Type.enter);
        }

        if ( fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene )
        {
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main)
                fcSingleton<fcUIManager>.Instance.p_main_ui.SetGuildMatchBtn();
        }

        return false;
    }
}
