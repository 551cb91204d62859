/*
 * Turns server packets about errors, keep-alive, player creation, player info, stamina activity
 * and quests into changes to shared singletons such as fcPlayerInfo, fcUIManager and fcNetManager.
 * Each message class decodes its bytes in SetData. It either stages the values in its own fields
 * for Update to apply, or writes them straight into the singletons. Update then applies staged
 * values and refreshes the UI, and every Update shown returns false. Several classes have a
 * constructor that takes ready values, so Update can run without a packet. The basic-info message
 * writes the hero uid that PlayerInfoFinishAck later checks to decide whether to open hero
 * creation.
 */
using System;

public class fcGM_Packet_Nak : fcGameMessage
{
    /// <summary>
    /// None marks an empty message: Update does nothing while the value stays None, for example
    /// after the parameterless constructor when SetData is never called.
    /// </summary>
    private fcE_NAK_TYPE _nak_type = fcE_NAK_TYPE.None;

    private bool _show_message;
    private int _param = 0;

    public fcGM_Packet_Nak()
    {
    }

    /// <summary>
    /// Builds a NAK locally with the same fields SetData would fill, so Update behaves the same as
    /// it does for a received packet.
    /// </summary>
    public fcGM_Packet_Nak(fcPacketType packet_type, fcE_NAK_TYPE nak_type, bool show_message = true, bool disconnect = false, int param = 0)
    {
        _nak_type = nak_type;
        _show_message = show_message;
        _param = param;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_Nak packet = new fcPacket_Nak();
        packet.ByteToPacket(pData);

        // error_code is cast straight to fcE_NAK_TYPE, and both the text key and the range check
        // in Update depend on this value.
        _nak_type = (fcE_NAK_TYPE)packet.error_code;
        _show_message = packet.show_msg;
        _param = packet.param;
    }

    public override bool Update()
    {
        if (_nak_type == fcE_NAK_TYPE.None)
            return false;

        // StartBattleError always opens an OK box, even when _show_message is false, and moves to
        // the M_Main UI when OK is pressed. Every other type only posts to the notify area, and
        // only when showing is allowed.
        if (_nak_type == fcE_NAK_TYPE.StartBattleError)
        {
            // The text key is "GT_NAK_" plus the enum name, so StartBattleError reads
            // "GT_NAK_StartBattleError". Each NAK type shown this way needs a matching game text
            // entry.
            string message = fcSingleton<fcGameText>.Instance.GetText("GT_NAK_" + _nak_type, true);
            // The {Value} placeholder in the text is filled with the param received from the
            // packet or passed to the constructor.
            message = message.Replace("{Value}", _param.ToString());
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(message, fcE_MESSAGE_BOX_TYPE.OK, delegate (fcE_MESSAGE_BOX_CONFIRM_TYPE confirm_type)
                {
                    if ( confirm_type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                    {
                        fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main, 0);
                    }
                });
        }
        else
        {
            // When p_Notify is null the error text is not shown at all.
            if (_show_message && fcSingleton<fcUIManager>.Instance.p_Notify != null)
                fcSingleton<fcUIManager>.Instance.p_Notify.AddMessage(fcSingleton<fcGameText>.Instance.GetText("GT_NAK_" + _nak_type, true), fcColor._color_Battle_message);
        }

        // These checks run after the message step and do not depend on it, so PartyAlreadyExist
        // both shows its text and cleans up party state.
        if (_nak_type == fcE_NAK_TYPE.PartyAlreadyExist)
        {
            // Leaves the guild war deck setup screen first, then asks the server to remove the
            // player from both the raid party and the death match party.
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_GuildWarDeckSetup)
                fcSingleton<fcUIManager>.Instance.MovePrevScene();

            fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_RemoveRaidPartyPlayerReq();
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_RemoveDeathMatchPartyPlayerReq();
        }

        // Relies on enum declaration order: every value from NotFoundHero through NotFoundGroup
        // hides the skill guide line of the player's hero.
        if (_nak_type >= fcE_NAK_TYPE.NotFoundHero && _nak_type <= fcE_NAK_TYPE.NotFoundGroup)
        {
            fcSingleton<fcSkillGuideLine>.Instance.Hide(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero);
        }

        return false;
    }
}

/// <summary>
/// Keep-alive acknowledgement: its payload is never read and its Update changes nothing.
/// </summary>
public class fcGM_Packet_KeepAliveAck : fcGameMessage
{
    public fcGM_Packet_KeepAliveAck()
    {
    }

    public override void SetData(byte[] pData)
    {
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_CreatePlayerAck : fcGameMessage
{
    /// <summary>
    /// Raw result code from the creation packet, cast to the packet's result_type enum; Update
    /// branches on it.
    /// </summary>
    private fcPacket_CreatePlayerAck.result_type _result;

    public fcGM_Packet_CreatePlayerAck()
    {
    }

    /// <summary>
    /// Writes the player number and name into player info immediately, before any Update runs;
    /// _result keeps its default value on this path.
    /// </summary>
    public fcGM_Packet_CreatePlayerAck(ulong player_no, string name)
    {
        fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no = player_no;
        fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name = name;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_CreatePlayerAck packet = new fcPacket_CreatePlayerAck();
        packet.ByteToPacket(pData);

        // The player number and name are written even when the result is a failure.
        fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no = (ulong)packet.player_no;
        fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name = fcNetManager.ConvertString(packet.name);
        _result = (fcPacket_CreatePlayerAck.result_type)packet.result;
    }

    public override bool Update()
    {
        // Both name-exists results share one duplicate-name box, and the filtered and
        // missing-recommender results each get their own box. Any other non-success result shows
        // GT_Failed_Create_Player with {n} replaced by the result name.
        if (_result ==  fcPacket_CreatePlayerAck.result_type.gameplay_name_exist_already || _result == fcPacket_CreatePlayerAck.result_type.service_name_exist_already)
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Duplicate_NickName", fcE_MESSAGE_BOX_TYPE.OK, null);
        else if(_result == fcPacket_CreatePlayerAck.result_type.name_filtered)
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Filtered_Name", fcE_MESSAGE_BOX_TYPE.OK, null);
        else if (_result == fcPacket_CreatePlayerAck.result_type.gameplay_recommand_not_exist)
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Recommand_Not_Exsit", fcE_MESSAGE_BOX_TYPE.OK, null);
        else
        {
            if (_result == fcPacket_CreatePlayerAck.result_type.succsss)
            {
                //플레이어 생성
                fcTrackEvent.TrackEvent("Process", "CharacterCreate", "04.CreatePlayerOk", string.Empty, 0L, true);

                // On success the next step is a request for basic player info, not a completion
                // message here.
                fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_GetPlayerBasicInfoReq();
            }
            else
            {
                // 플레이어 생성 실패.
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.Replace("GT_Failed_Create_Player", "{n}", _result.ToString()), fcE_MESSAGE_BOX_TYPE.OK, null);
            }
        }

        // Tracking is separate from the UI branch above. Every non-success result, including those
        // with dedicated boxes, logs two failure events carrying the result name, while success
        // logs SendOk.
        if (_result != fcPacket_CreatePlayerAck.result_type.succsss)
        {
            // 플레이어 생성 실패.
            fcTrackEvent.TrackEvent("Process", "CharacterCreate", "04.Failed-CreatePlayerOk", _result.ToString(), 0L, true);
            fcTrackEvent.TrackEvent("Process", "SendNickName", "SendFail", _result.ToString(), 0L, false);
        }
        else
        {
            fcTrackEvent.TrackEvent("Process", "SendNickName", "SendOk", string.Empty, 0L, false);
        }

        return false;
    }
}

public class fcGM_Packet_GetPlayerBasicInfoAck : fcGameMessage
{
    /// <summary>
    /// These fields are staged by SetData or the second constructor and are copied into player info
    /// only in Update.
    /// </summary>
    private string _name = string.Empty;
    private string _country = string.Empty;
    private ulong _leader_hero_no;
    private Admin_Grade _authority = Admin_Grade.PLAYER;
    private ulong _hero_no;
    private ulong _guild_no =0;
    private int _result;
    private int _warehouse_slot = 0;

    public fcGM_Packet_GetPlayerBasicInfoAck()
    {
    }

    // 계정 전환 시 사용
    public fcGM_Packet_GetPlayerBasicInfoAck(string name, ulong learder_hero_no, int result, int warehouse_slot)
    {
        // On this path the hero and guild numbers stay 0, the country is copied from the current
        // player info, and authority is set to MASTER.
        _name = name;
        _leader_hero_no = learder_hero_no;
        _result = result;
        _country = fcSingleton<fcPlayerInfo>.Instance._user_country;
        _warehouse_slot = warehouse_slot;
        _authority = Admin_Grade.MASTER;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_GetPlayerBasicInfoAck packet = new fcPacket_GetPlayerBasicInfoAck();
        packet.ByteToPacket(pData);

        _result = packet.result;

        // On failure SetData stops here and leaves the other fields at their defaults; Update then
        // shows the error code instead of applying them.
        if (_result != fcGlobal_Define.NET_SUCCESS)
            return;

        fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_message = fcNetManager.ConvertString(packet.message);

        // Party data is cleared only when p_is_move_to_server is false; when it is true the
        // existing party state is kept.
        if (!fcSingleton<fcNetManager>.Instance.p_is_move_to_server)
        {
            //로그인 이후 처음 캐릭터 초기화
            fcSingleton<fcPartyManager>.Instance.p_party_info.Clear();
            fcSingleton<fcPartyManager>.Instance.Clear();
        }

        // Resets the flag so that event info counts as not yet fetched after every successful
        // basic-info load.
        fcSingleton<fcEventManager>.Instance.p_is_get_event_info = false;

        _name = fcNetManager.ConvertString(packet.name);
        _leader_hero_no = packet.leader_hero_no;
        _hero_no = packet.hero_no;
        _guild_no = packet.guild_no;
        _country = fcNetManager.ConvertString(packet.nation_code);
        _warehouse_slot = packet.warehouse_slot;
        _authority = (Admin_Grade)packet.authority;
    }

    public override bool Update()
    {
        if (_result == fcGlobal_Define.NET_SUCCESS)
        {
            // 정상
            fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name = _name;
            // The unsigned guild number is cast to Int64. PlayerInfoFinishAck later requests guild
            // war info when this value is above 0.
            fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no = (Int64)_guild_no;
            // PlayerInfoFinishAck reads this uid, and a value of 0 sends the player to hero
            // creation.
            fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Uid = _hero_no;
            fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_leader_hero_no = _leader_hero_no;
            fcSingleton<fcBattleManager>.Instance.p_enable_picking = true;
            fcSingleton<fcPlayerInfo>.Instance.p_base_info._authority = _authority;
            fcSingleton<fcPlayerInfo>.Instance.p_base_info._warehouse_slot_size = _warehouse_slot;

            // An empty country keeps the country that is already stored.
            if (!string.IsNullOrEmpty(_country))
                fcSingleton<fcPlayerInfo>.Instance._user_country = _country;

            // 채팅서버 접속.
            if (fcSingleton<fcPlayerInfo>.Instance.p_connect_chat == true && fcSingleton<fcNetManager>.Instance._net_client_chat.p_IsConnected == false)
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.ConnectChat();
        }
        else
        {
            // The box shows fcGameText.p_temp_text after this Replace call with the error code, so
            // the two calls must stay in this order.
            fcGameText.Replace("GT_NetError_PlayerInfo", "{error}", _result.ToString());
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK, null);
        }
        return false;
    }
}

public class fcGM_Packet_PlayerInfoFinishAck : fcGameMessage
{
    public fcGM_Packet_PlayerInfoFinishAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        // The packet is decoded but none of its fields are read; Update works only from state
        // already held in the singletons.
        fcPacket_PlayerInfoFinishAck packet = new fcPacket_PlayerInfoFinishAck();
        packet.ByteToPacket(pData);
    }

    public override bool Update()
    {
        fcSingleton<fcGameManager>.Instance._ready_to_alarm = true;


        // 결재 로그인 확인.
        fcSingleton<fcPurchaseManager>.Instance.CheckPurchase(fcE_Billing_CheckType.Login_Game);

        // Records the current scene type as the previous one before any scene change below.
        fcSingleton<fcGameManager>.Instance.p_ePrevGameSceneType = fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType;


        // 게임 시작 시점에는 스토리 모드로 시작
        fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data = null;

        //길드전 참전중일 경우.
        if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no > 0)
        {
            // Guild war info is requested for any guild number above 0, using the value the
            // basic-info message set.
            fcSingleton<fcNetManager>.Instance.m_packetHandler_GuildMatch.Packet_GetGuildWarInfoReq();
        }

        // A hero uid of 0 means there is no hero. In MainScene the UI switches to M_CreateHero; in
        // any other scene only the game scene changes to MainScene, and hero creation is not
        // opened here.
        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Uid == 0)
        {
            // 영웅 생성 Scene으로 이동.
            if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType ==   fcE_GAMESCENE_TYPE.MainScene)
                fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_CreateHero);
            else
            {
                fcSingleton<fcGameManager>.Instance.ChangeScene(fcE_GAMESCENE_TYPE.MainScene);
            }
        }
        return false;
    }
}

public class fcGM_Packet_GetPlayerAdditoryInfoAck : fcGameMessage
{
    /// <summary>
    /// These amounts are staged by SetData or the copy constructor, and Update writes them into the
    /// player base info.
    /// </summary>
    private int _level;
    private uint _exp;
    private ulong _accum_carat;
    private int _reward_carat;
    private int _purchase_carat;
    private int _reward_gold;
    private int _purchase_gold;
    private int _month_carat;
    private int _old_carat_mileage;
    private int _carat_mileage;
    private fcE_MAKE_MONEY_REASON _reason_type;

    public fcGM_Packet_GetPlayerAdditoryInfoAck()
    {
    }

    /// <summary>
    /// Rebuilds the message from an existing fcPlayerBaseInfo, passing all gold and carat as the
    /// reward part with both purchase parts set to 0; _reason_type keeps its default.
    /// </summary>
    public fcGM_Packet_GetPlayerAdditoryInfoAck(fcPlayerBaseInfo player_info)
    {
        _level = player_info.p_level;
        _exp = player_info.m_exp;
        _reward_gold = player_info.m_gold;
        _purchase_gold = 0;
        _reward_carat = player_info.m_carat;
        _purchase_carat = 0;
        _accum_carat = player_info._vip_point;		//누적 캐럿
        _carat_mileage = player_info.m_mileage;		//캐럿 마일리지
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_GetPlayerAdditoryInfoAck packet = new fcPacket_GetPlayerAdditoryInfoAck();
        packet.ByteToPacket(pData);

        _level = packet.level;
        _exp = packet.exp;
        _reward_gold = packet.gold_reward;
        _purchase_gold = packet.gold_purchase;
        _reward_carat = packet.carat_reward;
        _purchase_carat = packet.carat_purchase;
        _accum_carat = packet.carat_accumulate;		//누적 캐럿
        _carat_mileage = packet.mileage;
        _reason_type = (fcE_MAKE_MONEY_REASON)packet.reason;
    }

    public override bool Update()
    {
        // True when the level changed: a stored level of 10 and a new level of 11 gives true. It
        // must be read before the next line overwrites the level.
        bool old_level = !(fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level == _level);
        fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level = _level;
        fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_exp = _exp;
        fcSingleton<fcPlayerInfo>.Instance.p_base_info._vip_point = _accum_carat;
        fcSingleton<fcPlayerInfo>.Instance.p_base_info.AddGold(_reward_gold, _purchase_gold);
        fcSingleton<fcPlayerInfo>.Instance.p_base_info.AddCarat(_reward_carat, _purchase_carat);

        // The user id and levels are reported only when p_instance is set and the level changed.
        if (fcTapjoy.p_instance && old_level)
        {
            fcTapjoy.p_instance.SetUserID(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no.ToString());
            fcTapjoy.p_instance.SetUserLevel(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level, fcSingleton<fcDataManager>.Instance._other_data._max_hero_level);
        }

        fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_mileage = _carat_mileage;
        // _old_carat_mileage receives the previous monthly carat value, not the mileage. It must
        // be read before the next line overwrites m_month_carat.
        _old_carat_mileage = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_month_carat;
        fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_month_carat = _month_carat;

        // The title bar is refreshed only outside the battle scene, and only when it exists.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            if (fcSingleton<fcUIManager>.Instance.p_titlebar != null)
                fcSingleton<fcUIManager>.Instance.p_titlebar.UpdateUI();
        }

        // The shop point UI is refreshed only while the shop UI is open in the main scene.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Shop)
                fcSingleton<fcUIManager>.Instance.p_shop_ui.UpdatePointUI();


        //마일리지 당첨 구매를 오픈한다.
        if (_reason_type == fcE_MAKE_MONEY_REASON.PURCHASE)
        {
            // No popup appears if the old monthly value already reached the cap or the monthly
            // value did not grow. With a cap of 100, an old value of 30 and a new value of 50, the
            // box shows 20, formatted by GetNumberComma.
            int max_point = fcSingleton<fcDataManager>.Instance._other_data.GetBuyCaratRewardMaxPoint();

            if (max_point <= _old_carat_mileage)
                return false;

            if (_old_carat_mileage >= fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_month_carat)
                return false;

            int dif_point = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_month_carat - _old_carat_mileage;

            // The box shows fcGameText.p_temp_text after SetText and Replace, so these three calls
            // must stay in this order.
            fcGameText.SetText("GT_Shop_Mileage_Purchase_Contents");
            fcGameText.Replace("{Mileage}", fcSingleton<fcGameText>.Instance.GetNumberComma(dif_point));
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK, null);
        }
        return false;
    }
}

public class fcGM_Packet_GetPlayerExpandableInfoAck : fcGameMessage
{
    public fcGM_Packet_GetPlayerExpandableInfoAck()
    {
    }

    /// <summary>
    /// Sets only the slot count; the other values that SetData fills are left unchanged.
    /// </summary>
    public fcGM_Packet_GetPlayerExpandableInfoAck(int slot)
    {
        fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_slot_count = slot;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_GetPlayerExpandableInfoAck packet = new fcPacket_GetPlayerExpandableInfoAck();
        packet.ByteToPacket(pData);

        // SetData writes every value straight into player info, so Update only has to refresh the
        // shop pension UIs.
        fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_slot_count = packet.max_hero_slot;


        fcSingleton<fcPlayerInfo>.Instance.p_shop_random_box_time = packet.random_box_time;
        // The maximum skip count adds the packet's count to the table base: a skip_cnt of 2 and a
        // _max_battle_skip_count of 5 give 7.
        fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_mission_max_skip_count = packet.skip_cnt + fcSingleton<fcDataManager>.Instance._other_data._max_battle_skip_count;
        fcSingleton<fcPlayerInfo>.Instance.p_carat_pension = packet.remain_flat_rate;
        fcSingleton<fcPlayerInfo>.Instance.p_package_pension_remain_day = packet.package_pension_remain_day;
        fcSingleton<fcPlayerInfo>.Instance.p_last_daily_time = packet.last_received_stamina;

        fcSingleton<fcPlayerInfo>.Instance.p_endless_dungeon_clear_time = packet.endless_dungeon_clear_time;

        // 최초 진입 이후, 호출되므로 이 쪽에서 세팅 해주어야 한다.
        if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
            fcSingleton<fcUIManager>.Instance.p_battle_ui.p_result.p_ui.p_is_endlessdungeon_first_clear = fcSingleton<fcPlayerInfo>.Instance.p_endless_dungeon_step < packet.endless_dungeon_step;

        fcSingleton<fcPlayerInfo>.Instance.p_endless_dungeon_step = (short)packet.endless_dungeon_step;
        // Server time is the local clock converted to UTC and shifted by p_server_utc seconds.
        DateTime timenow = DateTime.Now.ToUniversalTime().AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_server_utc);
        int today = fcSingleton<fcGameText>.Instance.GetTimeInt(timenow, false);

        fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_reward_time = packet.new_user_attendance_reward_time;
        // Attendance counts as available while today's GetTimeInt value is not past the packet's
        // reward time.
        fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_is_attendance = (today <= packet.new_user_attendance_reward_time) ? true : false;
        fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_attendance_count = packet.new_user_attendance_reward_step;
        fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_table_key = packet.new_user_attendance_table_number;

        fcSingleton<fcPlayerInfo>.Instance.p_eventshop_info.SetData(packet.recommend_shop_remain_time, packet.recommend_shop_key1, packet.recommend_shop_key2);
    }

    public override bool Update()
    {
        // The pension UIs are refreshed only while the shop UI is open in the main scene.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Shop)
            {
                fcSingleton<fcUIManager>.Instance.p_shop_ui.p_scr.UpdateCaratPensionUI();

                fcSingleton<fcUIManager>.Instance.p_shop_ui.p_scr.UpdatePackagePensionUI();
            }
        }

        return false;
    }
}

public class fcGM_Packet_GetLatestActivityAck : fcGameMessage
{
    public fcGM_Packet_GetLatestActivityAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_GetLatestActivityAck packet = new fcPacket_GetLatestActivityAck();
        packet.ByteToPacket(pData);

        // Resets p_update_time_sum to 0 whenever an activity packet arrives, whatever its type.
        fcSingleton<fcPlayerInfo>.Instance.p_update_time_sum = 0d;

        fcE_STAMINA_TYPE stamina_type = (fcE_STAMINA_TYPE)packet.activity_type;

        // Only types below ActivityCount are stored; any other value is decoded and ignored.
        if (stamina_type < fcE_STAMINA_TYPE.ActivityCount)
            fcSingleton<fcPlayerInfo>.Instance.SetStaminaDateTime(packet.activity_type, packet.activity, packet.next_activity_update_second);
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_GetPlayerQuestAck : fcGameMessage
{
    public fcGM_Packet_GetPlayerQuestAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_GetPlayerQuestAck packet = new fcPacket_GetPlayerQuestAck();
        packet.ByteToPacket(pData);

        // The whole decoded packet is passed to the quest manager, which reads the fields it
        // needs.
        fcSingleton<fcQuestManager>.Instance.SetQuestInfo(packet);
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_RewardCompleteQuestAck : fcGameMessage
{
    public fcGM_Packet_RewardCompleteQuestAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RewardCompleteQuestAck packet = new fcPacket_RewardCompleteQuestAck();
        packet.ByteToPacket(pData);

        // Marks the quest as rewarded before updating the reward items. The reward popup appears
        // only when the quest key exists in the data table.
        fcSingleton<fcQuestManager>.Instance.SetQuestStatus(packet.reward_complete_key, fcE_QUEST_STATUS.Reward);
        fcSingleton<fcQuestManager>.Instance.GetRewardQuestItemUpdate(packet.reward_complete_key);

        fcDataInfoQuest dataquest = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoQuest>(packet.reward_complete_key, fcE_DATAINFO_TYPE.Quest);

        if (dataquest != null)
        {
            fcSingleton<fcUIManager>.Instance.p_reward_popup.Show(dataquest.reward_data);
        }
    }

    public override bool Update()
    {
        return false;
    }
}
