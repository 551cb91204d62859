/*
 * Decodes a world boss guild ranking reply and hands it to the ranking screen, but only while the
 * main scene is active and the ranking UI is open; otherwise the decoded data is dropped. Each
 * entry is copied into a GuildRankingInfo, and the list goes to CreateRankItem. Update does no
 * work and returns false.
 */
using System.Collections.Generic;

using UnityEngine;

public class fcGM_Packet_RequestWorldBossGuildRankingInfoAck : fcGameMessage
{
    bool _my_rank;

    public fcGM_Packet_RequestWorldBossGuildRankingInfoAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RequestWorldBossGuildRankingInfoAck packet = new fcPacket_RequestWorldBossGuildRankingInfoAck();
        packet.ByteToPacket(pData);

        // This gate is checked per reply, so a reply that arrives after the player leaves the
        // ranking screen is discarded rather than stored.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene &&
            fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Ranking)
        {
            List<GuildRankingInfo> infos = new List<GuildRankingInfo>();

            // Only the first info_count entries of packet.info are read.
            for (int i = 0; i < packet.info_count; i++)
            {
                GuildRankingInfo info = new GuildRankingInfo();
                WorldBossGuildRankingInfo p_info = packet.info[i];
                info._guild_no = p_info.guild_no;
                // Rank and point are cast to int to fit the fields of GuildRankingInfo.
                info._guild_rank = (int)p_info.rank;
                info._guild_level = p_info.guild_level;
                info._guild_score = (int)p_info.point;
                info._guild_name = fcNetManager.ConvertString(p_info.guild_name);
                // The nation code string is what the UI receives as the guild's flag.
                info._guild_flag = fcNetManager.ConvertString(p_info.nation_code);
                info._symbol = p_info.symbol.symbol;

                infos.Add(info);
            }
            // start, end and total_count are passed on unchanged alongside the converted list.
            fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_scr.CreateRankItem(infos, packet.start, packet.end, packet.total_count);
        }
    }

    public override bool Update()
    {
        return false;
    }
}
