/*
 * Turns death-match guild member rankings into RankingInfo rows in SetData and passes them to the
 * ranking scroll list. This happens only while the main scene is active and the UI type is 52. The
 * mapping matches the buddy ranking handler field for field, and Update does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcGM_Packet_DeathMatchGuildMemberRankingAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_DeathMatchGuildMemberRankingAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_DeathMatchGuildMemberRankingAck packet = new fcPacket_DeathMatchGuildMemberRankingAck();
        packet.ByteToPacket(pData);

        // 랭킹 UI가 열려 있는
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && fcSingleton<fcUIManager>.Instance.m_iCurUIType == 52)
        {
            List<RankingInfo> info_list = new List<RankingInfo>();

            // Reads as many entries as the packet's count field states.
            for (int i = 0; i < packet.death_match_guild_member_ranking_info_count; i++)
            {
                RankingInfo info = new RankingInfo();

                DeathMatchPlayerRankingInfo player_info = packet.death_match_guild_member_ranking_info[i];

                info._player_no = player_info.player_no;
                info._hero_no = player_info.hero_no;
                info._rank = player_info.ranking;
                // A sex value of true maps to 1 and false maps to 0.
                info._sex = player_info.sex ? 1 : 0;
                info._player_level = player_info.player_level;
                info._hero_key = player_info.hero_key;
                info._score = player_info.rating;
                // The three string fields are converted by fcNetManager.ConvertString, and the
                // nation code lands in _flag.
                info._player_name = fcNetManager.ConvertString(player_info.player_name);
                info._flag = fcNetManager.ConvertString(player_info.player_nation_code);
                info._guild_name = fcNetManager.ConvertString(player_info.guild_name);
                info._guild_level = player_info.guild_level;
                info._symbol = player_info.guild_symbol.symbol;

                info_list.Add(info);
            }

            // Passes 0 as the total, as the buddy ranking does; the player and guild ranking
            // handlers pass total_count instead.
            fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_scr.CreateRankItem(info_list, packet.start, packet.end, 0);
        }
    }

    public override bool Update()
    {
        return false;
    }
};
