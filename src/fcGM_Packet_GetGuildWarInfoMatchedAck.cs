/*
 * Processes the guild war state in which guilds are matched and the battle zone is open. SetData
 * marks the match as started and in the battle zone, and stores the continent and opponent. It
 * derives the wait, battle-zone end and matching times in device local time, and merges per-guild
 * buff info. Update switches an open guild match panel to its wait view and refreshes the main
 * screen's guild match button.
 */
using UnityEngine;


public class fcGM_Packet_GetGuildWarInfoMatchedAck : fcGameMessage
{
    public fcGM_Packet_GetGuildWarInfoMatchedAck()
    {}
     
    //----------------------------------------------------------------------
    public override void SetData(byte[] pData)
    {
        fcPacket_GetGuildWarInfoMatchedAck   _packet = new fcPacket_GetGuildWarInfoMatchedAck();
                  _packet.ByteToPacket(pData);

        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._is_guildmatch_start = true;
        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._is_guildmatch_battlezone = true;
        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._continent_key = _packet.continent_key;
        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._enemy_guild_info = _packet.opponent;

        System.DateTime WorldWaitTime;
        System.DateTime WaitTime;

        int _WorldTime = fcSingleton<fcDataManager>.Instance._other_data.GetGuildMatchTime(fcSingleton<fcPlayerInfo>.Instance.p_world_no, _packet.time_key);

        System.TimeSpan ts = (System.DateTime.Now - System.DateTime.Now.ToUniversalTime());

        int iLocalTime = (int)ts.TotalSeconds;

        WorldWaitTime = System.DateTime.UtcNow;
        WaitTime = System.DateTime.UtcNow;

        WorldWaitTime = System.DateTime.Now.ToUniversalTime().AddSeconds((double)fcSingleton<fcPlayerInfo>.Instance.p_server_utc);
        // Here the remaining time is added, pointing forward to the end of the wait. The
        // battle-in-progress reply does the opposite and subtracts the time already past.
        WorldWaitTime = WorldWaitTime.AddSeconds((double)_packet.remain_time_seconds);
        WaitTime = WorldWaitTime.AddSeconds(-fcSingleton<fcDataManager>.Instance._other_data._guildmatch_wait_time * 60);
        

        // With a nonzero time key, the wait time snaps to _WorldTime o'clock on the same day, or
        // on the next day if that hour has been reached. For example, at 20:30 with _WorldTime 20
        // it becomes 20:00 the next day.
        if (_packet.time_key != 0)
        {
            int _NowHour = (WorldWaitTime.Hour);

            WorldWaitTime = new System.DateTime(WorldWaitTime.Year, WorldWaitTime.Month, WorldWaitTime.Day,  _WorldTime, 0, 0, 0);
            WorldWaitTime = WorldWaitTime.AddDays((_NowHour < _WorldTime) ? 0 : 1);
        }

        // Both times lose the p_server_utc shift and gain the device's UTC offset, turning server
        // clock time into device local time.
        WorldWaitTime = WorldWaitTime.AddSeconds(-fcSingleton<fcPlayerInfo>.Instance.p_server_utc);
        WorldWaitTime = WorldWaitTime.AddSeconds(iLocalTime);
        WaitTime = WaitTime.AddSeconds(-fcSingleton<fcPlayerInfo>.Instance.p_server_utc);
        WaitTime = WaitTime.AddSeconds(iLocalTime);


        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guildmatch_wait_time = WorldWaitTime;
        // The battle-zone end lies the configured number of minutes before the wait time. For
        // example, with a wait time of 20:00 and a setting of 10, it is 19:50.
        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guildmatch_battlezone_end_time = WorldWaitTime.AddSeconds(-fcSingleton<fcDataManager>.Instance._other_data._guildmatch_battlezone_end_time * 60);
        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guildmatch_matching_time = WaitTime;

        for(int i = 0; i < _packet.buff_info.Length; i++)
        {
            GuildWarBuffInfo info = _packet.buff_info[i];

            // Null buff entries are skipped. The rest replace any existing entry with the same
            // guild_no.
            if (info == null)
                continue;

            if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guildmatch_buff_info.ContainsKey(info.guild_no))
                fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guildmatch_buff_info.Remove(info.guild_no);

            fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guildmatch_buff_info.Add(info.guild_no, info);
        }

    }

    //----------------------------------------------------------------------
    public override bool Update()
    {
        if ( fcSingleton<fcUIManager>.Instance.p_stage_ui != null &&
            fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene &&
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match != null &&
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match.gameObject.activeSelf)
        {
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match.SetUI(fcE_GuildMatch_UI_Type.wait);
        }

        if ( fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene )
        {
            if ( fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main )
            {
                fcSingleton<fcUIManager>.Instance.p_main_ui.SetGuildMatchBtn();
            }
        }

        return false;
    }
}
