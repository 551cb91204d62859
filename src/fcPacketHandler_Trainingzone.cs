/*
 * Handles training-zone traffic. FindPaketMessage maps three reply types to messages, all with
 * _hide_indicator set, and the request methods send entry, hero-info and monster-summon packets
 * through fcNetManager. Hero info is split into batches of at most ten entries, with is_start and
 * is_end marking the first and last batch. A monster summon is checked locally against the current
 * scene, the allowed monster list and the live enemy count before anything is sent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class fcPacketHandler_Trainingzone : fcPacketHandler
{
    //****************************************************************
    // 메시지 생성
    public override fcGameMessage FindPaketMessage(fcPacketType eType)
    {
        fcGameMessage eResultMessage = null;
        bool hide_ind = false;

        switch (eType)
        {
            // 트레이닝 모드
            case fcPacketType.Packet_EnterTrainingzoneAck:
                {
                    eResultMessage = new fcGM_Packet_EnterTrainingzoneAck();
                    hide_ind = true;
                }
                break;
            case fcPacketType.Packet_SetTrainingzoneHostUidAck:
                {
                    eResultMessage = new fcGM_Packet_SetTrainingzoneHostUidAck();
                    hide_ind = true;
                }
                break;
            case fcPacketType.Packet_SetTrainingzoneHeroInfoAck:
                {
                    eResultMessage = new fcGM_Packet_SetTrainingzoneHeroInfoAck();
                    hide_ind = true;
                }
                break;
        }

        if (eResultMessage != null)
            eResultMessage._hide_indicator = hide_ind;

        return eResultMessage;
    }

    //-------------------
    // 트레이닝모드 입장 
    public void Packet_EnterTrainingzoneReq(UInt64 sender_player_no)
    {
        fcPacket_EnterTrainingzoneReq packet = new fcPacket_EnterTrainingzoneReq();
        packet.sender_player_no = sender_player_no;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
    }

    //----------------------
    // 플레이어 정보 리스트 갱신 요청
    public void Packet_SetTrainingzoneHeroInfoReq(List<TrainingzoneHeroInfoData> info_list, int kill_count, bool send_all_info = true)
    {
        // One packet object is reused for every batch: info_count is reset after each send, and
        // old info_list slots are simply overwritten. With 23 entries and send_all_info true, it
        // sends at i=9 (start, not end), at i=19 (neither), and then the trailing 3 entries (end).
        // With 20 entries the send at i=19 is the end and the trailing block is skipped. An empty
        // list sends nothing.
        int send_packet_count = 0;

        fcPacket_SetTrainingzoneHeroInfoReq packet = new fcPacket_SetTrainingzoneHeroInfoReq();
        packet.kill_count = kill_count;
        packet.info_count = 0;
        
        // 전달받은 정보 모두 복사
        for (int i=0; i<info_list.Count; i++)
        {
            packet.info_list[packet.info_count] = info_list[i];
            packet.info_count++;
            
            // 정보 개수가 효울을 넘는 경우 패킷 전송
            if (packet.info_count >= 10)
            {
                // When send_all_info is false, no batch is ever marked as the start.
                if (send_all_info == true && send_packet_count == 0)
                    packet.is_start = true;
                else
                    packet.is_start = false;

                // A full batch is marked as the end only when it closes exactly on the last entry.
                if (i == info_list.Count-1)
                    packet.is_end = true;
                else
                    packet.is_end = false;

                fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false, 5f);

                packet.info_count = 0;
                send_packet_count++;
            }
        }

        // 아직 패킷 전송을 안했다면
        if (packet.info_count > 0)
        {
            if (send_all_info == true && send_packet_count == 0)
                packet.is_start = true;
            else
                packet.is_start = false;
            packet.is_end = true;

            fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false, 5f);
        }
    }

    //----------------------
    // 몬스터 소환
    public void Packet_AddMonsterTrainingzoneReq(int monster_key)
    {
        // Returns silently outside the battle scene, or when the monster key is not in the
        // training-zone list.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
            return;

        if (fcSingleton<fcDataManager>.Instance._other_data.IsTrainingZoneMonsterList(monster_key) == false)
            return;

        int monster_count = 0;

		// Counts the live characters on the enemy team. At or above the configured maximum, a
		// message box is shown and nothing is sent.
		foreach( fcCharacter c in fcSingleton<fcBattleManager>.Instance.p_character_list.Values ) 
        {
            if (c.p_live == false)
                continue;
            if (c.p_team_id != (byte)fcE_TEAM.Enemy)
                continue;

            monster_count++;
        }

        if (monster_count >= fcSingleton<fcDataManager>.Instance._other_data._max_trainingzone_monster_count)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_TrainingZone_Error_MaxMonsterCount", fcE_MESSAGE_BOX_TYPE.OK, null);
            return;
        }

        fcPacket_AddMonsterTrainingzoneReq packet = new fcPacket_AddMonsterTrainingzoneReq();
        packet.monster_key = monster_key;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false, 5f);
    }
}
