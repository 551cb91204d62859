/*
 * Decodes a world boss player ranking reply and, only when the main scene is active and the
 * ranking UI is open, converts each entry into a RankingInfo and passes the list to the ranking
 * screen's CreateRankItem. Replies that arrive outside that screen are decoded and then dropped.
 * Update does no work and returns false.
 */
using System.Collections.Generic;

using UnityEngine;

public class fcGM_Packet_RequestWorldBossRankingInfoAck : fcGameMessage
{
    bool _my_rank;

    public fcGM_Packet_RequestWorldBossRankingInfoAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RequestWorldBossRankingInfoAck packet = new fcPacket_RequestWorldBossRankingInfoAck();
        packet.ByteToPacket(pData);

        // This is the same scene and UI check as the guild ranking reply, so both lists land on
        // the same ranking screen.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene &&
            fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Ranking)
        {
            List<RankingInfo> infos = new List<RankingInfo>();

            // The loop is bounded by info_count, not by the length of the info array.
            for (int i = 0; i < packet.info_count; i++)
            {
                RankingInfo info = new RankingInfo();
                WorldBossRankingInfo p_info = packet.info[i];
                info._player_no = p_info.player_no;
                info._hero_no = p_info.hero_no;
                // Rank and point are cast to int for the RankingInfo fields.
                info._rank = (int)p_info.rank;
                info._sex = p_info.sex;
                info._player_level = p_info.player_level;
                // leader_key is stored as the entry's _hero_key.
                info._hero_key = p_info.leader_key;
                info._score = (int)p_info.point;
                info._player_name = fcNetManager.ConvertString(p_info.name);
                // The three byte strings (name, nation code, guild name) go through
                // fcNetManager.ConvertString, while the numeric fields are copied directly.
                info._flag = fcNetManager.ConvertString(p_info.nation_code);
                info._guild_name = fcNetManager.ConvertString(p_info.guild_name);
                info._guild_level = p_info.guild_level;
                info._symbol = p_info.symbol.symbol;
                infos.Add(info);
            }
            // start, end and total_count are forwarded untouched with the list.
            fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_scr.CreateRankItem(infos, packet.start, packet.end, packet.total_count);
        }
    }

    public override bool Update()
    {
        return false;
    }
}
