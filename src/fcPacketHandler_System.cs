/*
 * Client-side handler for account and general system traffic. FindPaketMessage turns an incoming
 * packet type into a new game message object and sets its _hide_indicator flag. Each Packet_*Req
 * method builds a request packet and fills it from its arguments or from the fcPlayerInfo and
 * fcDataManager singletons. It then serializes the packet with PacketToByte and passes the bytes
 * to fcNetManager.Send. The handler keeps no state between calls, so each request stands alone.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class fcPacketHandler_System : fcPacketHandler
{
    //****************************************************************
    // 메시지 생성
    public override fcGameMessage FindPaketMessage(fcPacketType eType)
    {
        fcGameMessage eResultMessage = null;
        // Stays false for every case that does not set it, so those messages get _hide_indicator
        // false.
        bool hide_ind = false;

        switch (eType)
        {
            // nak 메시지
            case fcPacketType.Packet_Nak:
                {
                    eResultMessage = new fcGM_Packet_Nak();
                    // The cases that set hide_ind true are Nak, the player creation and info
                    // replies, deck and item slot updates, battle record reset, daily activity,
                    // out-of-sync, skip count, player info change and the raid and party skip
                    // purchase.
                    hide_ind = true; 
                }
                break;

            // keepalive 메시지 
            case fcPacketType.Packet_KeepAliveAck:
                eResultMessage = new fcGM_Packet_KeepAliveAck();
                break;

            //--- /* 계정 */ ---//

            // 플레이어 기본정보
            case fcPacketType.Packet_GetPlayerBasicInfoAck:
                {
                    eResultMessage = new fcGM_Packet_GetPlayerBasicInfoAck();
                    hide_ind = true; 
                }
                break;
            // 플레이어 생성
            case fcPacketType.Packet_CreatePlayerAck:
                {
                    eResultMessage = new fcGM_Packet_CreatePlayerAck();
                    hide_ind = true; 
                }
                break;
            // 플레이어 정보 패킷 전송 완료 
            case fcPacketType.Packet_PlayerInfoFinishAck:
                {
                    eResultMessage = new fcGM_Packet_PlayerInfoFinishAck();
                    hide_ind = true;
                }
                break;
            // 플레이어 추가패킷
            case fcPacketType.Packet_GetPlayerAdditoryInfoAck:
                {
                    eResultMessage = new fcGM_Packet_GetPlayerAdditoryInfoAck();
                    hide_ind = true; 
                }
                break;
            // 플레이어 추가 정보 
            case fcPacketType.Packet_GetPlayerExpandableInfoAck:
                {
                    eResultMessage = new fcGM_Packet_GetPlayerExpandableInfoAck();
                    hide_ind = true; 
                }
                break;             
            // 최근 컨텐츠 활동
            case fcPacketType.Packet_GetLatestActivityAck:
                eResultMessage = new fcGM_Packet_GetLatestActivityAck();
                break;
            // 퀘스트 목록 요청
            case fcPacketType.Packet_GetPlayerQuestAck:
                eResultMessage = new fcGM_Packet_GetPlayerQuestAck();
                break;
            // 퀘스트 보상 요청
            case fcPacketType.Packet_RewardCompleteQuestAck:
                eResultMessage = new fcGM_Packet_RewardCompleteQuestAck();
                break;
            // 퀘스트 업데이트
            case fcPacketType.Packet_SetCompleteQuestAck:
                eResultMessage = new fcGM_Packet_SetCompleteQuestAck();
                break;
            // 컨텐츠 카운트 소비
            case fcPacketType.Packet_ConsumeActivityAck:
                eResultMessage = new fcGM_Packet_ConsumeActivityAck();
                break;
            // 이벤트 데이타 패킷
            case fcPacketType.Packet_EventDataInfoAck:
                eResultMessage = new fcGM_Packet_EventDataInfoAck();
                break;
            // 캠페인 모드 배틀 기록
            case fcPacketType.Packet_GetPlayerBattleRecordAck:
                eResultMessage = new fcGM_Packet_GetPlayerBattleRecordAck();
                break;
            // 캠페인 모드 스테이지 평점 업데이트
            case fcPacketType.Packet_UpdatePlayerBattleRecordGradeAck:
                eResultMessage = new fcGM_Packet_UpdatePlayerBattleRecordGradeAck();
                break;
            // 덱 정보 업데이트
            case fcPacketType.Packet_UpdateDeckInfoAck:
                {
                    eResultMessage = new fcGM_Packet_UpdateDeckInfoAck();
                    hide_ind = true; 
                }
                break;
            // 덱 정보 업데이트 리스트
            case fcPacketType.Packet_UpdateDeckInfoListAck:
                eResultMessage = new fcGM_Packet_UpdateDeckInfoListAck();
                break;
            // 튜토리얼 진행 정보 업데이트
            case fcPacketType.Packet_TutorialCompleteAck:
                eResultMessage = new fcGM_Packet_TutorialCompleteAck();
                break;
            // 튜토리얼 진행 정보 업데이트
            case fcPacketType.Packet_TutorialCompleteListAck:
                eResultMessage = new fcGM_Packet_TutorialCompleteListAck();
                break;
            // 아이템 슬롯 확장 (확장 비용 아이템 소비)
            case fcPacketType.Packet_ExpandItemSlotAck:
                {
                    eResultMessage = new fcGM_Packet_ExpandItemSlotAck();
                    hide_ind = true; 
                }
                break;
            // VIP 컨텐츠 리스트
            case fcPacketType.Packet_VipContentsListAck:
                eResultMessage = new fcGM_Packet_VipContentsListAck();
                break;
            // VIP 컨텐츠
            case fcPacketType.Packet_VipContentsAck:
                eResultMessage = new fcGM_Packet_VipContentsAck();
                break;
            // VIP 리프레쉬
            case fcPacketType.Packet_VipRefreshListAck:
                eResultMessage = new fcGM_Packet_VipRefreshListAck();
                break;
            // 활동 포인트
            case fcPacketType.Packet_ContentsPointAck:
                eResultMessage = new fcGM_Packet_ContentsPointAck();
                break;
            // 배틀 플레이 카운트 (카드 확장엔 적용 안시키고 ) 
            case fcPacketType.Packet_UpdatePlayerBattleRecordPlayCountAck:
                eResultMessage = new fcGM_Packet_UpdatePlayerBattleRecordPlayCountAck();
                break;
            // 캠페인 모드 배틀 기록 초기화 
            case fcPacketType.Packet_UpdatePlayerBattleRecordInitCountAck:
                {
                    eResultMessage = new fcGM_Packet_UpdatePlayerBattleRecordInitCountAck();
                    hide_ind = true; 
                }
                break;
            // 일일 액티비티
            case fcPacketType.Packet_DailyActivityAck:
                {
                    eResultMessage = new fcGM_Packet_DailyActivityAck();
                    hide_ind = true;
                }
                break;
            // 일일 액티비티 소비
            case fcPacketType.Packet_ConsumeDailyActivityAck:
                eResultMessage = new fcGM_Packet_ConsumeDailyActivityAck();
                break;
			// 컨텐츠 데이타 정보패킷
			case fcPacketType.Packet_ConfigContentsDataAck:
				eResultMessage = new fcGM_Packet_ConfigContentsDataAck();
				break;
            // 일일 이벤트 랜덤박스 
            case fcPacketType.Packet_DailyRandomBoxOpenAck:
                eResultMessage = new fcGM_Packet_DailyRandomBoxOpenAck();
                break;
            // 버프 리스트
            case fcPacketType.Packet_BuffListAck:
                eResultMessage = new fcGM_Packet_BuffListAck();
                break;
            // 버프 추가
            case fcPacketType.Packet_BuffAddAck:
                eResultMessage = new fcGM_Packet_BuffAddAck();
                break;
            // 버프 제거
            case fcPacketType.Packet_BuffRemoveAck:
                eResultMessage = new fcGM_Packet_BuffRemoveAck();
                break;
            // Client to Server Out of Sync 
            case fcPacketType.Packet_NotifyOutOfSyncAck:
                {
                    eResultMessage = new fcGM_Packet_NotifyOutOfSyncAck();
                    hide_ind = true;
                }
                break;
            // 스테미나 회복약 개수  변경 
            case fcPacketType.Packet_ExpandSkipCntAck:
                {
                    eResultMessage = new fcGM_Packet_ExpandSkipCntAck();
                    hide_ind = true;
                }
                break;
            // 쿠폰번호 사용
            case fcPacketType.Packet_UseCouponAck:
                {
                    // The coupon and stamina cases keep the default of false despite their braced
                    // blocks.
                    eResultMessage = new fcGM_Packet_UseCouponAck();
                }
                break;
            // 스테미나 받기
            case fcPacketType.Packet_ReceiveStaminaAck:
                {
                    eResultMessage = new fcGM_Packet_ReceiveStaminaAck();
                }
                break;
            // 유저 정보 변경
            case fcPacketType.Packet_PlayerInfoChangeAck:
                {
                    // This case and the two raid and party skip cases use message classes named
                    // without the Packet_ prefix that most other cases use.
                    eResultMessage = new fcGM_PlayerInfoChangeAck();
                    hide_ind = true;
                }
                break;
            // 파트너 스킵 차수 
            case fcPacketType.Packet_RaidAndPartySkipListAck:
                eResultMessage = new fcGM_RaidAndPartySkipListAck();
            break;
            // 파트너 스킵 구매 
            case fcPacketType.Packet_RaidAndPartySkipAck:
                eResultMessage = new fcGM_RaidAndPartySkipAck();
                // Only the skip purchase reply sets hide_ind true; the skip list reply above does
                // not.
                hide_ind = true;
            break;
            // 리뷰 이벤트
            case fcPacketType.Packet_ReviewAck:
                eResultMessage = new fcGM_Packet_ReviewAck();
            break;
            // 조합 재료 지급
            case fcPacketType.Packet_CombinationRemainTimeListAck:
                eResultMessage = new fcGM_Packet_CombinationRemainTimeListAck();
            break;
        }

        // This check is needed because an unmatched type leaves the result null.
        if (eResultMessage != null)
            eResultMessage._hide_indicator = hide_ind;

        return eResultMessage;
    }

	//-------------------------------

	// 로그아웃
	public void Packet_PlayerDisconnectedReq()
	{
		fcPacket_PlayerDisconnectedReq packet = new fcPacket_PlayerDisconnectedReq();
		// Sends with false and 5f, unlike requests such as player creation that pass true.
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false, 5f);
	}

	//--- /* 계정 */ ---//

	// 플레이어 생성
	public void Packet_CreatePlayerReq(string name, string recommand)
	{
        // The tracking event is recorded before the packet is even built, so it is logged whatever
        // happens to the send.
        fcTrackEvent.TrackEvent("Process", "SendNickName", "Send");

		fcPacket_CreatePlayerReq packet = new fcPacket_CreatePlayerReq();
		// publisher_type and game_id are fixed values for every creation request and do not depend
		// on the arguments.
		packet.publisher_type = 0;
		packet.game_id = 1u;
		// Each string is encoded into its packet field with its own length argument: 12 for both
		// names, 10 for the country code and 20 for the language.
		fcNetManager.EncodeString(ref packet.name, name, 12);
		fcNetManager.EncodeString(ref packet.recommend_name, recommand, 12);
		fcNetManager.EncodeString(ref packet.nation_code, fcSingleton<fcPlayerInfo>.Instance._user_country, 10);
		// The language is the name of Unity's Application.systemLanguage enum value, for example
		// English, and is not taken from any player setting.
		fcNetManager.EncodeString(ref packet.language, Application.systemLanguage.ToString(), 20);
		
		// Passes 99999f where every other request in this file passes 5f.
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 99999f);
	}

	// 평가 게시판 글쓰기: the language matches the one the board lists are read with.
	public void Packet_AddEvaluationReq(fcE_EVALUATION_BOARD_TYPE type, int key, string contents)
	{
		fcPacket_AddEvaluationReq packet = new fcPacket_AddEvaluationReq();
		// Credentials are copied from fcPlayerInfo at send time, and the board type enum is
		// narrowed to short.
		packet.credentials = fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials;
		packet.evaluation_type = (short)type;
		packet.key = key;
		fcNetManager.EncodeString(ref packet.language, fcGameServiceType.LANGUAGE_TYPE.ToString(), 20);
		// The contents use a length argument of 200.
		fcNetManager.EncodeString(ref packet.contents, contents, 200);
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	// 플레이어 기본정보
	public void Packet_GetPlayerBasicInfoReq()
	{
		fcPacket_GetPlayerBasicInfoReq packet = new fcPacket_GetPlayerBasicInfoReq();

		// Reads the player number stored in fcPlayerInfo at call time, so p_base_info must already
		// be set.
		packet.player_no = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	// 플레이어 정보
	public void Packet_GetPlayerAdditoryInfoReq()
	{
		fcPacket_GetPlayerAdditoryInfoReq packet = new fcPacket_GetPlayerAdditoryInfoReq();
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false, 5f);
	}

	// 플레이어 추가 정보
	public void Packet_GetPlayerExpandableInfoReq()
	{
		fcPacket_GetPlayerExpandableInfoReq packet = new fcPacket_GetPlayerExpandableInfoReq();
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	// 퀘스트 보상 요청
	public void Packet_RewardCompleteQuestReq(int complete_key)
	{
		fcPacket_RewardCompleteQuestReq packet = new fcPacket_RewardCompleteQuestReq();

		// The quest key is forwarded unchanged; no local check is made on the quest's state.
		packet.complete_key = complete_key;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false, 5f);
	}

	// 퀘스트 목록 요청
	public void Packet_GetPlayerQuestReq()
	{
		fcPacket_GetPlayerQuestReq packet = new fcPacket_GetPlayerQuestReq();

		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false, 5f);
	}
	
	// 연결종료 요청
	public void Packet_DisconnectReq()
	{
		fcPacket_DisconnectReq packet = new fcPacket_DisconnectReq();

		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false, 5f);
	}

	// 캠페인 모드 배틀 기록
	public void Packet_GetPlayerBattleRecordReq()
	{
		fcPacket_GetPlayerBattleRecordReq packet = new fcPacket_GetPlayerBattleRecordReq();
	
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false, 5f);
	}

	// 덱 정보 업데이트
	public void Packet_UpdateDeckInfoReq(List<fcSkillSlotInfo> info_list, fcE_DECK_TYPE type)
	{
		// Returns without sending when the deck type is not enabled or the list is null, and the
		// caller gets no signal that nothing went out.
		if (fcDataManager.EnableDeckList(type) == false)
			return;

		if (info_list == null)
			return;

		fcPacket_UpdateDeckInfoReq packet = new fcPacket_UpdateDeckInfoReq();

		// The deck type enum is narrowed to UInt16 and stored as mission_type.
		packet.mission_type = (UInt16)type;

		// Walks the fixed slot indices 0 to 9. For each one, Find takes the first entry whose
		// _slot_index matches, so later duplicates are ignored and entries with an index outside 0
		// to 9 are never sent.
		for (int i = 0; i < 10; ++i)
		{
			// The delegate runs inside Find during the current iteration, so the captured loop
			// variable still holds this pass's index.
			fcSkillSlotInfo find_info = info_list.Find(delegate(fcSkillSlotInfo item) { return item._slot_index == i; });

			if (find_info != null)
			{
				packet.deck_info[i].skill_key = find_info._skill_key;
				// Slot numbers go out 1-based, so _slot_index 0 is sent as 1 and 9 as 10. Slots
				// without a matching entry keep whatever default deck_info already holds.
				packet.deck_info[i].slot = (byte)(find_info._slot_index + 1);
			}
		}
        
		// All ten slots go out together in a single packet, and only after every slot has been
		// checked.
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
	}

	// 튜토리얼 진행 정보 업데이트
	public void Packet_TutorialCompleteReq(int key)
	{
		fcPacket_TutorialCompleteReq packet = new fcPacket_TutorialCompleteReq();

		// A negative key becomes a large unsigned value under the default unchecked conversion;
		// for example, -1 becomes 4294967295.
		packet.key = (UInt32)key;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false, 5f);
	}

	public void Packet_ExpandItemSlotReq(byte expand_type)
	{
		fcPacket_ExpandItemSlotReq packet = new fcPacket_ExpandItemSlotReq();

		packet.expand_type = expand_type;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
    }

    public void Packet_VipContentsListReq()
    {
        fcPacket_VipContentsListReq packet = new fcPacket_VipContentsListReq();

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false, 5f);
    }

    public void Packet_SkipMissionReq(int mission_key , bool is_restart = false)
    {
        // The mission data is looked up only for its stamina cost, and an unknown key returns
        // without sending anything.
        fcDataInfoMission data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(mission_key, fcE_DATAINFO_TYPE.Mission);

        if (data == null)
            return;

        fcPacket_SkipMissionReq packet = new fcPacket_SkipMissionReq();

        packet.mission_key = mission_key;

        // The cost is narrowed to a byte, so values above 255 wrap; for example, 300 becomes 44.
        packet.request_consume = (byte)data.p_stamina_value;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
    }

    public void Packet_BattleRecordInitReq(int stage, int mission , int carat)
    {
        fcPacket_BattleRecordInitReq packet = new fcPacket_BattleRecordInitReq();

        // stage and mission are narrowed to byte, while carat keeps its full int range as
        // request_consume.
        packet.stage = (byte)stage;

        packet.mission = (byte)mission;

        packet.request_consume = carat;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
    }

    public void Packet_AttendanceReceiveReq(fcE_ATTENDANCE_STATE_TYPE type)
    {
        fcPacket_AttendanceReceiveReq packet = new fcPacket_AttendanceReceiveReq();

        packet.attendance_type = (int)type;
        // The flag on the shared attendance info is set before the send, so it is already true
        // whether or not a reply arrives.
        fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._get_reward_message = true;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false, 5f);
    }

    public void Packet_DailyRandomBoxOpenReq()
    {
        fcPacket_DailyRandomBoxOpenReq packet = new fcPacket_DailyRandomBoxOpenReq();

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false, 5f);
    }

    public void Packet_ExpandSkipCntReq(int expand)
    {
        fcPacket_ExpandSkipCntReq packet = new fcPacket_ExpandSkipCntReq();

        // The value is narrowed to UInt16, so larger values wrap; for example, 70000 becomes 4464.
        packet.expand_skip_cnt = (UInt16)expand;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
    }

    public void Packet_ReLoadContentsReq()
    {
        fcPacket_ReLoadContentsReq packet = new fcPacket_ReLoadContentsReq();

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false, 5f);
    }

    public void Packet_UseCouponReq(string coupon_no)
    {
        fcPacket_UseCouponReq packet = new fcPacket_UseCouponReq();

        // The coupon text uses a length argument of 16.
        fcNetManager.EncodeString(ref packet.coupon_id, coupon_no, 16);

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false, 5f);
    }

    public void Packet_ReceiveStaminaReq()
    {
        fcPacket_ReceiveStaminaReq packet = new fcPacket_ReceiveStaminaReq();

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false, 5f);
    }

    public void Packet_PlayerInfoChangeReq(fcE_PLAYER_INFO_CHANGE_TYPE type, string name)
    {
        fcPacket_PlayerInfoChangeReq packet = new fcPacket_PlayerInfoChangeReq();

        packet.change_type = (byte)type;

        // Only the field that matches the change type is encoded. For any other type, such as Sex,
        // no name field is filled and the name argument goes unused.
        if (type == fcE_PLAYER_INFO_CHANGE_TYPE.NickName)
            fcNetManager.EncodeString(ref packet.nickname, name, 12);
        else if (type == fcE_PLAYER_INFO_CHANGE_TYPE.GuildName)
            fcNetManager.EncodeString(ref packet.guildname, name, 18);
        else if (type == fcE_PLAYER_INFO_CHANGE_TYPE.Nation)
            fcNetManager.EncodeString(ref packet.nation_code, name, 10);

        // The system language is sent with every change, whatever the type.
        fcNetManager.EncodeString(ref packet.language, Application.systemLanguage.ToString(), 20);

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
    }

    public void Packet_PlayerInfoChangeSexReq(fcHeroSimpleInfo info)
    {
        // Reuses the info change packet with only change_type and sex set, and unlike
        // Packet_PlayerInfoChangeReq it encodes no language.
        fcPacket_PlayerInfoChangeReq packet = new fcPacket_PlayerInfoChangeReq();

        packet.change_type = (byte)fcE_PLAYER_INFO_CHANGE_TYPE.Sex;

        // sex is false for Man and true for any other value.
        packet.sex = info._sex == fcE_CHARACTER_SEX.Man ? false : true;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
    }

    public void Packet_SkipPartyMissionReq(int mission_key, bool is_restart = false)
    {
        // Uses the same lookup and byte-narrowed stamina cost as Packet_SkipMissionReq, but builds
        // the raid and party skip packet instead.
        fcDataInfoMission data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(mission_key, fcE_DATAINFO_TYPE.Mission);

        if (data == null)
            return;

        fcPacket_RaidAndPartySkipReq packet = new fcPacket_RaidAndPartySkipReq();

        packet.mission_key = mission_key;

        packet.request_consume = (byte)data.p_stamina_value;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), true, 5f);
    }
}
