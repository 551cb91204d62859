/*
 * Converts a death-match player ranking packet into RankingInfo rows in SetData. The rows go to
 * the ranking scroll list with start, end and total_count, but only while the main scene is active
 * and the UI type is 52. Update does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcGM_Packet_DeathMatchPlayerRankingAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Field
    //////////////////////////////////////////////////////////////////////////

    bool _my_rank = false;

    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_DeathMatchPlayerRankingAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_DeathMatchPlayerRankingAck packet = new fcPacket_DeathMatchPlayerRankingAck();
        packet.ByteToPacket(pData);

        // 랭킹 UI가 열려 있는
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && fcSingleton<fcUIManager>.Instance.m_iCurUIType == 52)
        {
            List<RankingInfo> info_list = new List<RankingInfo>();

            // The entry count comes from the packet's count field.
            for (int i = 0; i < packet.death_match_player_ranking_info_count; i++)
            {
                RankingInfo info = new RankingInfo();

                DeathMatchPlayerRankingInfo player_info = packet.death_match_player_ranking_info[i];

                info._player_no = player_info.player_no;
                info._hero_no = player_info.hero_no;
                info._rank = player_info.ranking;
                // A sex value of true becomes 1 and false becomes 0.
                info._sex = player_info.sex ? 1 : 0;
                info._player_level = player_info.player_level;
                info._hero_key = player_info.hero_key;
                info._score = player_info.rating;
                // Strings are converted through fcNetManager.ConvertString, and the nation code
                // fills _flag.
                info._player_name = fcNetManager.ConvertString(player_info.player_name);
                info._flag = fcNetManager.ConvertString(player_info.player_nation_code);
                info._guild_name = fcNetManager.ConvertString(player_info.guild_name);
                info._guild_level = player_info.guild_level;
                info._symbol = player_info.guild_symbol.symbol;

                info_list.Add(info);
            }

            // Passes total_count, as the guild ranking does, whereas the buddy and guild-member
            // lists pass 0.
            fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_scr.CreateRankItem(info_list, packet.start, packet.end, packet.total_count);
        }
    }

    public override bool Update()
    {
        return false;
    }
};
