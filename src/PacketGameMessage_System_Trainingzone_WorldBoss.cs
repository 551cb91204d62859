/*
 * Turns server acknowledgement packets into client state and UI updates, with one fcGameMessage
 * subclass per packet. In each class SetData builds the matching packet object and fills it from
 * the raw bytes with ByteToPacket. It then either writes the decoded values straight into shared
 * singletons such as fcPlayerInfo, fcBattleManager and fcTrainingzoneManager, or keeps them in
 * private fields. Update then reacts, mostly by refreshing screens or showing a game-text message
 * box. In the classes that keep fields, Update reads them, so it only means something after
 * SetData has run. Update returns false in every class except the review handler, which returns
 * true while its prompt cannot be shown yet.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcGM_Packet_ExpandSkipCntAck : fcGameMessage
{
    public fcGM_Packet_ExpandSkipCntAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ExpandSkipCntAck packet = new fcPacket_ExpandSkipCntAck();
        packet.ByteToPacket(pData);
        // The new skip maximum is the server's expanded count plus the base maximum from the data
        // tables. For example, an expansion result of 3 over a base of 5 stores 8.
        fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_mission_max_skip_count = packet.result_expand_skip_cnt + fcSingleton<fcDataManager>.Instance._other_data._max_battle_skip_count;
        // The element at index 1 of the daily stamina array is overwritten with the server's
        // activity value, not added to.
        fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[1] = packet.result_activity_value;
        // Both the stage UI and its skip panel are checked, so the label only refreshes while that
        // panel exists.
        if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null && fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip != null)
        {
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.UpdateLabel();
        }
        // The purchase confirmation appears only in the main scene or while UI type 44 is current;
        // anywhere else the values above change without a message.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene || fcSingleton<fcUIManager>.Instance.m_iCurUIType == 44)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_Purchase_Comment", fcE_MESSAGE_BOX_TYPE.OK, null);
        }
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_UseCouponAck : fcGameMessage
{
    /// <summary>
    /// Holds the server result between SetData and Update. It is a plain cast from the packet's raw
    /// value, so numbers with no named case still reach the switch.
    /// </summary>
    private fcPacket_UseCouponAck.result_type _result_type;

    public fcGM_Packet_UseCouponAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_UseCouponAck packet = new fcPacket_UseCouponAck();
        packet.ByteToPacket(pData);
        _result_type = (fcPacket_UseCouponAck.result_type)packet.result;
    }

    public override bool Update()
    {
        switch (_result_type)
        {
            case fcPacket_UseCouponAck.result_type.succes:
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Coupon_Succes", fcE_MESSAGE_BOX_TYPE.OK, null);
                break;
            case fcPacket_UseCouponAck.result_type.coupon_invalid:
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Coupon_Error_1", fcE_MESSAGE_BOX_TYPE.OK, null);
                break;
            case fcPacket_UseCouponAck.result_type.coupon_expired:
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Coupon_Error_2", fcE_MESSAGE_BOX_TYPE.OK, null);
                break;
            case fcPacket_UseCouponAck.result_type.coupon_already_used:
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Coupon_Error_3", fcE_MESSAGE_BOX_TYPE.OK, null);
                break;
            case fcPacket_UseCouponAck.result_type.tried_invalid_coupon_5_times_more:
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Coupon_Error_5", fcE_MESSAGE_BOX_TYPE.OK, null);
                break;
            case fcPacket_UseCouponAck.result_type.not_available_world:
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Coupon_Error_7", fcE_MESSAGE_BOX_TYPE.OK, null);
                break;
            // Any result not listed above, including values with no enum name, falls through to
            // the generic coupon error text.
            default:
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Coupon_Error_4", fcE_MESSAGE_BOX_TYPE.OK, null);
                break;
        }
        return false;
    }
}

public class fcGM_Packet_ReceiveStaminaAck : fcGameMessage
{
    public fcGM_Packet_ReceiveStaminaAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ReceiveStaminaAck packet = new fcPacket_ReceiveStaminaAck();
        packet.ByteToPacket(pData);
        // If the quest screen's daily stamina widget is absent, nothing runs, not even the player
        // info refresh. Otherwise the widget is marked complete, then the player's stamina info is
        // recomputed, then the quest notify badge is updated.
        if (fcSingleton<fcUIManager>.Instance.p_quest_ui.p_scr.p_daily_stamina != null)
        {
            fcSingleton<fcUIManager>.Instance.p_quest_ui.p_scr.p_daily_stamina.SetDailyStaminaComplete();
            fcSingleton<fcPlayerInfo>.Instance.SetDailyStaminaInfo();
            fcSingleton<fcUIManager>.Instance.p_quest_ui.SetNotify();
        }
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_RaidAndPartySkipListAck : fcGameMessage
{
    public fcGM_RaidAndPartySkipListAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RaidAndPartySkipListAck packet = new fcPacket_RaidAndPartySkipListAck();
        packet.ByteToPacket(pData);
        // A start flag marks the first packet of a list that may span several packets. Clearing
        // only on that packet lets later packets append to what is already there.
        if (packet.start)
        {
            fcSingleton<fcBattleManager>.Instance.p_party_mission_skip_info.Clear();
        }
        for (int i = 0; i < packet.skip_info_cnt; i++)
        {
            // Null slots within the first skip_info_cnt entries are skipped.
            if (packet.skip_info[i] == null)
            {
                continue;
            }
            int missionKey = (int)packet.skip_info[i].mission_key;
            // A mission key that is already present keeps its first value and later duplicates are
            // ignored. The single-mission skip ack below overwrites instead.
            if (!fcSingleton<fcBattleManager>.Instance.p_party_mission_skip_info.ContainsKey(missionKey))
            {
                fcSingleton<fcBattleManager>.Instance.p_party_mission_skip_info.Add(missionKey, (int)packet.skip_info[i].skip_cnt);
            }
        }
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_RaidAndPartySkipAck : fcGameMessage
{
    public fcGM_RaidAndPartySkipAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RaidAndPartySkipAck packet = new fcPacket_RaidAndPartySkipAck();
        packet.ByteToPacket(pData);
        int missionKey = (int)packet.skip_info.mission_key;
        int skipCount = (int)packet.skip_info.skip_cnt;
        Dictionary<int, int> skipInfo = fcSingleton<fcBattleManager>.Instance.p_party_mission_skip_info;
        // Inserts or replaces, so the latest count from the server always wins for this mission
        // key.
        if (!skipInfo.ContainsKey(missionKey))
        {
            skipInfo.Add(missionKey, skipCount);
        }
        else
        {
            skipInfo[missionKey] = skipCount;
        }
    }

    public override bool Update()
    {
        // Both refreshes happen only in the main scene. UpdateInfo(true) runs before the skip
        // panel's SetResultData, and each is guarded separately against a missing stage UI or skip
        // panel.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_stage_ui.UpdateInfo(true);
            }
            if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null && fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip != null)
            {
                fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.SetResultData();
            }
        }
        return false;
    }
}

public class fcGM_Packet_ReviewAck : fcGameMessage
{
    public fcGM_Packet_ReviewAck()
    {
        _delay_time = 0.5f;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ReviewAck packet = new fcPacket_ReviewAck();
        packet.ByteToPacket(pData);
    }

    public override bool Update()
    {
        // Returns true without showing anything while the scene is not the main scene, UI type 31
        // is current, or another message box is visible. Only when all three checks pass does it
        // show the prompt and return false.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.MainScene)
        {
            return true;
        }
        if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == 31)
        {
            return true;
        }
        if (fcSingleton<fcUIManager>.Instance.p_message_box.p_is_show)
        {
            return true;
        }
        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Review_Link", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, new Callback_1((fcE_MESSAGE_BOX_CONFIRM_TYPE type) =>
        {
            // Runs when the player answers the prompt. A ReviewWriteReq is sent for either answer,
            // carrying whether OK was pressed. The store link opens only for OK.
            fcPacket_ReviewWriteReq request = new fcPacket_ReviewWriteReq();
            request.is_ok = type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK;
            fcSingleton<fcNetManager>.Instance.Send(request.PacketToByte(), false, 5f);
            if (request.is_ok)
            {
                WebViewObject.OpenURL(fcVersionInfo.s_AppStoreLink);
            }
        }));
        return false;
    }
}

public class fcGM_Packet_CombinationRemainTimeListAck : fcGameMessage
{
    public fcGM_Packet_CombinationRemainTimeListAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_CombinationRemainTimeListAck packet = new fcPacket_CombinationRemainTimeListAck();
        packet.ByteToPacket(pData);
        // Uses the same start-then-append pattern as the skip list: the first packet clears the
        // table, and later packets only add combinations not yet present.
        if (packet.start)
        {
            fcSingleton<fcPlayerInfo>.Instance.p_combination_remain_time.Clear();
        }
        for (int i = 0; i < packet.combination_info_cnt; i++)
        {
            if (packet.combination_info_list[i] == null)
            {
                continue;
            }
            // If a combination key repeats, the first remaining time received is kept.
            if (!fcSingleton<fcPlayerInfo>.Instance.p_combination_remain_time.ContainsKey(packet.combination_info_list[i].combination_key))
            {
                fcSingleton<fcPlayerInfo>.Instance.p_combination_remain_time.Add(packet.combination_info_list[i].combination_key, packet.combination_info_list[i].remain_time);
            }
        }
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_EnterTrainingzoneAck : fcGameMessage
{
    private int _result;

    public fcGM_Packet_EnterTrainingzoneAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_EnterTrainingzoneAck packet = new fcPacket_EnterTrainingzoneAck();
        packet.ByteToPacket(pData);
        // Only the raw result is kept; Update interprets it.
        _result = packet.result;
    }

    public override bool Update()
    {
        // Only the two listed results show a message, and any other result shows nothing. The text
        // key is built by appending the enum name, so MaxPlayerCount looks up
        // "GT_TrainingZone_Error_MaxPlayerCount".
        switch ((fcE_ENTER_TRAININGZONE_RESULT)_result)
        {
            case fcE_ENTER_TRAININGZONE_RESULT.NotFoundPlayer:
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_TrainingZone_Error_" + fcE_ENTER_TRAININGZONE_RESULT.NotFoundPlayer.ToString(), fcE_MESSAGE_BOX_TYPE.OK, null);
                break;
            case fcE_ENTER_TRAININGZONE_RESULT.MaxPlayerCount:
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_TrainingZone_Error_" + fcE_ENTER_TRAININGZONE_RESULT.MaxPlayerCount.ToString(), fcE_MESSAGE_BOX_TYPE.OK, null);
                break;
        }
        return false;
    }
}

public class fcGM_Packet_SetTrainingzoneHostUidAck : fcGameMessage
{
    public fcGM_Packet_SetTrainingzoneHostUidAck()
    {
    }

    /// <summary>
    /// Overrides the base property to return true. The two training-zone battle handlers below are
    /// the only classes here that do so.
    /// </summary>
    public override bool p_is_battle_message
    {
        get { return true; }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_SetTrainingzoneHostUidAck packet = new fcPacket_SetTrainingzoneHostUidAck();
        packet.ByteToPacket(pData);
        // The host uid is stored as soon as the packet is decoded. Update only refreshes the
        // training-zone button, and only if the battle UI exists.
        fcSingleton<fcTrainingzoneManager>.Instance.p_host_uid = packet.host_uid;
    }

    public override bool Update()
    {
        if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_battle_ui.UpdateTrainingZoneButton();
        }
        return false;
    }
}

public class fcGM_Packet_SetTrainingzoneHeroInfoAck : fcGameMessage
{
    /// <summary>
    /// Filled by the list constructor, by SetData, or by both. SetData appends rather than
    /// replaces, so entries from both sources are applied.
    /// </summary>
    private List<TrainingzoneHeroInfoData> _hero_info_list = new List<TrainingzoneHeroInfoData>();

    public fcGM_Packet_SetTrainingzoneHeroInfoAck()
    {
    }

    /// <summary>
    /// Copies the given entries into the message's own list, so later changes to the caller's list
    /// do not affect it.
    /// </summary>
    public fcGM_Packet_SetTrainingzoneHeroInfoAck(List<TrainingzoneHeroInfoData> info_list)
    {
        _hero_info_list.AddRange(info_list);
    }

    public override bool p_is_battle_message
    {
        get { return true; }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_SetTrainingzoneHeroInfoAck packet = new fcPacket_SetTrainingzoneHeroInfoAck();
        packet.ByteToPacket(pData);
        int count = packet.info_count;
        for (int i = 0; i < count; i++)
        {
            _hero_info_list.Add(packet.info_list[i]);
        }
    }

    public override bool Update()
    {
        // The first pass gives every listed character its new team before any UI is rebuilt. Each
        // rebuilt entry in the second pass then sees the final teams of all characters. Battle
        // uids with no character are skipped.
        foreach (TrainingzoneHeroInfoData info in _hero_info_list)
        {
            fcCharacter character = fcSingleton<fcBattleManager>.Instance.GetCharacter((int)info.battle_uid);
            if (character != null)
            {
                character.p_team_id = info.team_id;
            }
        }
        foreach (TrainingzoneHeroInfoData info in _hero_info_list)
        {
            fcCharacter character = fcSingleton<fcBattleManager>.Instance.GetCharacter((int)info.battle_uid);
            if (character != null && fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
            {
                // Each gauge and radar entry is deleted and added again, so it is recreated from
                // the character's current team rather than left from its old one.
                fcSingleton<fcUIManager>.Instance.p_battle_ui.p_gageUIMgr.Delete(character);
                fcSingleton<fcUIManager>.Instance.p_battle_ui.p_gageUIMgr.Add(character);
                fcSingleton<fcUIManager>.Instance.p_battle_ui.p_radar.DeleteData(character);
                fcSingleton<fcUIManager>.Instance.p_battle_ui.p_radar.AddData(character);
                // The team score display refreshes only when the changed character is the local
                // player's hero.
                if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid == character.p_battle_uid)
                {
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.SetUITeamScore();
                }
            }
        }
        if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
        {
            // The radar hero icon is shown unless the player's hero is an observer. Skill button
            // layout and event messages are reset once, after all characters are processed.
            fcSingleton<fcUIManager>.Instance.p_battle_ui.p_radar.ShowHeroIcon(!fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer);
            fcSingleton<fcUIManager>.Instance.p_battle_ui.SetUIType(fcSingleton<fcUserConfig>.Instance.p_skill_button_right_pos);
            fcSingleton<fcUIManager>.Instance.p_battle_ui.ResetEventMessage();
        }
        // Kill counts are reset even when no battle UI exists.
        fcSingleton<fcKillNotifyManager>.Instance.ResetKillCount();
        return false;
    }
}

public class fcGM_Packet_GetWorldBossInfoAck : fcGameMessage
{
    public fcGM_Packet_GetWorldBossInfoAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_GetWorldBossInfoAck packet = new fcPacket_GetWorldBossInfoAck();
        packet.ByteToPacket(pData);
        // Copies world_boss_count entries by index into the existing boss array without clearing
        // it. Slots beyond the count keep whatever they held before.
        for (int i = 0; i < packet.world_boss_count; i++)
        {
            fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._boss_info[i] = packet.world_boss_info[i];
        }
        // Current and previous overall rank and participant counts are narrowed to int from the
        // packet's fields.
        fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._all_rank = (int)packet.all_rank;
        fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._all_participant = (int)packet.all_participant;
        fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._before_all_participant = (int)packet.before_all_participant;
        fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._before_all_rank = (int)packet.before_all_rank;
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_GetPlayerWorldBossInfoAck : fcGameMessage
{
    public fcGM_Packet_GetPlayerWorldBossInfoAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_GetPlayerWorldBossInfoAck packet = new fcPacket_GetPlayerWorldBossInfoAck();
        packet.ByteToPacket(pData);
        fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._player_worldboss_info = packet.info;
        // The reward flag and remaining reward time are also copied out of the same info object
        // into their own fields.
        fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._is_get_rank_reward = packet.info.is_rewarded;
        fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._worldboss_remain_time = packet.info.reward_time_sec;
        // Sums the point of the first five entries in the info array. For example, points of 100,
        // 0, 250, 0 and 50 give 400. The total is stored as _all_point and reported through
        // Unity's Social.ReportScore under the score id from the data tables. The callback ignores
        // whether the report succeeded.
        int totalPoint = 0;
        for (int i = 0; i < 5; i++)
        {
            totalPoint += (int)packet.info._info[i].point;
        }
        fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._all_point = totalPoint;
        Social.ReportScore(totalPoint, fcSingleton<fcDataManager>.Instance._other_data._score_googlegameplay, (bool success) => { });
    }

    public override bool Update()
    {
        // The quick notice refreshes only while UI type 46 is current and the main UI exists.
        if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == 46 && fcSingleton<fcUIManager>.Instance.p_main_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_main_ui.SetQuickNotice();
        }
        return false;
    }
}

public class fcGM_Packet_RequestWorldBossRewardAck : fcGameMessage
{
    private int _result;
    private int _rank_point;
    private int _rank_carat;

    public fcGM_Packet_RequestWorldBossRewardAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RequestWorldBossRewardAck packet = new fcPacket_RequestWorldBossRewardAck();
        packet.ByteToPacket(pData);
        // All three values are kept for Update, but only the result gates anything.
        _result = packet.result;
        _rank_point = packet.rank_point;
        _rank_carat = packet.rank_carat;
        // A result of 0 is the only case that changes the stored world-boss contents point. Update
        // uses the same check to decide whether the reward panel is shown.
        if (_result == 0)
        {
            fcSingleton<fcPlayerInfo>.Instance.SetContentsPoint(fcE_CONTENTS_POINT_TYPE.WorldBossPoint, packet.ret_point);
        }
    }

    public override bool Update()
    {
        // Both the stage UI and its world-boss panel are null-checked here.
        if (_result == 0 && fcSingleton<fcUIManager>.Instance.p_stage_ui != null && fcSingleton<fcUIManager>.Instance.p_stage_ui.p_world_boss != null)
        {
            // The point and carat amounts from the server are passed unchanged to the world-boss
            // panel.
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_world_boss.SetReward(_rank_point, _rank_carat);
        }
        return false;
    }
}
