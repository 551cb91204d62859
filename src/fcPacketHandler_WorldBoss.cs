/*
 * Handles world boss traffic. FindPaketMessage builds a message for five reply types, and the
 * request methods build a packet and hand its bytes to fcNetManager.Send. The info and player info
 * replies keep the default of false, while the reward reply and both ranking replies set
 * _hide_indicator.
 */
using UnityEngine;
using System;


public class fcPacketHandler_WorldBoss : fcPacketHandler
{
    //****************************************************************
    // 메시지 생성
    public override fcGameMessage FindPaketMessage(fcPacketType eType)
    {
        fcGameMessage eResultMessage = null;
        bool hide_ind = false;

        switch (eType)
        {
            // 월드보스
            case fcPacketType.Packet_GetWorldBossInfoAck:
                {
                    eResultMessage = new fcGM_Packet_GetWorldBossInfoAck();
                }
                break;
            case fcPacketType.Packet_GetPlayerWorldBossInfoAck:
                {
                    eResultMessage = new fcGM_Packet_GetPlayerWorldBossInfoAck();
                }
                break;
            case fcPacketType.Packet_RequestWorldBossRewardAck:
                {
                    eResultMessage = new fcGM_Packet_RequestWorldBossRewardAck();
                    hide_ind = true;
                }
                break;
            case fcPacketType.Packet_RequestWorldBossRankingInfoAck:
                {
                    eResultMessage = new fcGM_Packet_RequestWorldBossRankingInfoAck();
                    hide_ind = true;
                }
                break;
            case fcPacketType.Packet_RequestWorldBossGuildRankingInfoAck:
                {
                    eResultMessage = new fcGM_Packet_RequestWorldBossGuildRankingInfoAck();
                    hide_ind = true;
                }
                break;
        }

        // The result is null for any other type, so the flag is only set on a matched message.
        if (eResultMessage != null )
            eResultMessage._hide_indicator = hide_ind; 

        return eResultMessage;
    }

    public void Packet_GetWorldBossInfoReq()
    {
        fcPacket_GetWorldBossInfoReq packet = new fcPacket_GetWorldBossInfoReq();

        // The info request passes false to Send, while the reward and ranking requests pass true.
        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false, 5f);
    }

    public void Packet_RequestWorldBossRewardReq()
    {
        fcPacket_RequestWorldBossRewardReq packet = new fcPacket_RequestWorldBossRewardReq();

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
    }


    public void Packet_RequestWorldBossRankingInfoReq(int ranking_type , int page)
    {
        fcPacket_RequestWorldBossRankingInfoReq packet = new fcPacket_RequestWorldBossRankingInfoReq();

        // ranking_type is narrowed to byte and page to Int16, so page numbers above 32767 wrap
        // negative; for example, 32768 becomes -32768.
        packet.ranking_type = (byte)ranking_type;

        packet.page_no = (Int16)page;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
    }
}
