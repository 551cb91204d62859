/*
 * Converts a death-match guild ranking packet into GuildRankingInfo rows. It gives them, with the
 * packet's start, end and total_count, to the ranking scroll list. This happens in SetData, only
 * when the main scene is active and the UI type is 52; Update does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcGM_Packet_DeathMatchGuildRankingAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_DeathMatchGuildRankingAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_DeathMatchGuildRankingAck packet = new fcPacket_DeathMatchGuildRankingAck();
        packet.ByteToPacket(pData);

        // 랭킹 UI가 열려 있는
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && fcSingleton<fcUIManager>.Instance.m_iCurUIType == 52)
        {
            List<GuildRankingInfo> info_list = new List<GuildRankingInfo>();

            for (int i = 0; i < packet.death_match_guild_ranking_info_count; i++)
            {
                GuildRankingInfo info = new GuildRankingInfo();

                DeathMatchGuildRankingInfo guild_info = packet.death_match_guild_ranking_info[i];

                // guild_no is cast to ulong to fit the _guild_no field.
                info._guild_no = (ulong)guild_info.guild_no;
                info._guild_rank = guild_info.ranking;
                info._guild_level = guild_info.guild_level;
                info._guild_score = guild_info.rating;
                // Guild name and nation code are converted by fcNetManager.ConvertString, and the
                // nation code fills _guild_flag.
                info._guild_name = fcNetManager.ConvertString(guild_info.guild_name);
                info._guild_flag = fcNetManager.ConvertString(guild_info.guild_nation_code);
                info._symbol = guild_info.guild_symbol.symbol;

                info_list.Add(info);
            }

            // Unlike the buddy and guild-member lists, this list passes the packet's total_count.
            fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_scr.CreateRankItem(info_list, packet.start, packet.end, packet.total_count);
        }
    }

    public override bool Update()
    {
        return false;
    }
};
