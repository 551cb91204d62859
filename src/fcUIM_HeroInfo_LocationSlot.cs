/*
 * Shows one location entry, either a mission or a shop, with an icon and a label, works out
 * whether it is locked for the player, and on click either explains the lock or moves to that
 * mission stage or shop. SetLocationInfo must run before a click: it resets _is_lock to true, and
 * each case clears the flag only when its unlock rule passes. OnClick reads that flag both to
 * reserve the scene and inside the per-type click handlers. Mission locks depend on stage
 * progress, hero level, a party grade name or the day's raid rotation.
 */
using UnityEngine;

public class fcUIM_HeroInfo_LocationSlot : MonoBehaviour
{
    private UISprite _location_icon;
    private UILabel _location_label;
    private fcUIM_HeroInfo_Scene_SkillPopup.fcLocation_info _location_data;
    /// <summary>
    /// Starts locked, and types or branches that never assign it stay locked.
    /// </summary>
    bool _is_lock = true;

    private void Awake()
    {
        fcGameObject.FindComponent(gameObject, "LocationIcon", ref _location_icon);
        fcGameObject.FindComponent(gameObject, "LocationLabel", ref _location_label);
    }

    public void SetLocationInfo(fcUIM_HeroInfo_Scene_SkillPopup.fcLocation_info location_data)
    {
        _location_data = location_data;
        _is_lock = true;
        string location_label = string.Empty;
        // For Mission the stored object is cast with as, giving null if it is not mission data;
        // for Shop it is unboxed as a buy type. Types with no case leave the label empty.
        switch (_location_data._location_type)
        {
            case fcUIM_HeroInfo_Scene_SkillPopup.fcE_Location_Type.Mission: location_label = _SetMissionType(_location_data._location_data as fcDataInfoMission); break;
            case fcUIM_HeroInfo_Scene_SkillPopup.fcE_Location_Type.Shop: location_label = _SetShopType((fcE_RANDOMSHOP_BUY_TYPE)_location_data._location_data); break;
        }
        _location_label.text = location_label;
    }

    private string _SetMissionType(fcDataInfoMission mission_data)
    {
        // Null data gives an empty label and leaves the entry locked.
        if (mission_data == null)
            return string.Empty;

        string location_label = string.Empty;
        string extraText = string.Empty;

        switch (mission_data._sub_mission_type)
        {
            case fcE_SUB_MISSION_TYPE.Normal:
                {
                    _location_icon.spriteName = fcUIManager.GetMissionIconName(mission_data._sub_mission_type) + mission_data._stage_level;

                    int enable_stage = fcSingleton<fcBattleManager>.Instance.GetEnableStage();
                    int enable_mission = fcSingleton<fcBattleManager>.Instance.GetEnableMission(enable_stage);

                    // Unlocked when the stage is below the enabled stage, or on the enabled stage
                    // with a mission index not above the enabled mission. With enabled stage 5 and
                    // mission 3, stage 4 is open, stage 5 mission 3 is open, and stage 5 mission 4
                    // and stage 6 are locked.
                    _is_lock = mission_data._stage_level >= enable_stage;
                    if (_is_lock)
                    {
                        if (mission_data._stage_level == enable_stage)
                            _is_lock = mission_data._mission_index > enable_mission;
                    }

                    if (_is_lock)
                        extraText = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Lock");
                    else
                    {
                        int play_count = 0;
                        BattleRecordInfo recordInfo = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo(mission_data._stage_level, mission_data._mission_index);
                        if (null != recordInfo)
                            play_count = recordInfo.play_count;

                        // Remaining clears are clamped at zero, so a maximum of 5 with 7 plays
                        // shows "0/5".
                        int remain_count = mission_data._max_clear_count - play_count;
                        if (remain_count < 0) remain_count = 0;

                        extraText = string.Format("{0}/{1}", remain_count, mission_data._max_clear_count);
                    }
                }
                break;
            case fcE_SUB_MISSION_TYPE.MaxLevelMission:
                {
                    _location_icon.spriteName = fcUIManager.GetMissionIconName(mission_data._sub_mission_type);

                    // Locked below the entry level; otherwise it shows remaining clears as in the
                    // Normal case.
                    if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < mission_data._start_enter_level)
                        extraText = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Lock");

                    else
                    {
                        int play_count = 0;
                        BattleRecordInfo recordInfo = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo(mission_data._stage_level, mission_data._mission_index);
                        if (null != recordInfo)
                            play_count = recordInfo.play_count;

                        int remain_count = mission_data._max_clear_count - play_count;
                        if (remain_count < 0) remain_count = 0;

                        extraText = string.Format("{0}/{1}", remain_count, mission_data._max_clear_count);

                        _is_lock = false;
                    }
                }
                break;
            case fcE_SUB_MISSION_TYPE.PartyMission:
                {
                    _location_icon.spriteName = fcUIManager.GetMissionIconName(mission_data._sub_mission_type) + mission_data._stage_level;

                    // Party missions unlock whenever a grade name exists for the stage level; an
                    // empty name means locked.
                    string name = fcSingleton<fcUIManager>.Instance.GetGradeName(mission_data._stage_level);
                    if (name.Length == 0)
                    {
                        extraText = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Lock");
                    }
                    else
                    {
                        _is_lock = false;
                    }
                }
                break;
            case fcE_SUB_MISSION_TYPE.BattleZone:
            case fcE_SUB_MISSION_TYPE.WorldBoss:
            case fcE_SUB_MISSION_TYPE.DailyDungeon:
            case fcE_SUB_MISSION_TYPE.DeathMatch:
            case fcE_SUB_MISSION_TYPE.TrainingZone:
            case fcE_SUB_MISSION_TYPE.NonePVPZone:
            case fcE_SUB_MISSION_TYPE.DailyDungeonReset:
                {
                    _location_icon.spriteName = fcUIManager.GetMissionIconName(mission_data._sub_mission_type);

                    // These modes only check the hero level against the entry level and show no
                    // count.
                    if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < mission_data._start_enter_level)
                        extraText = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Lock");
                    else
                    {
                        _is_lock = false;
                    }
                }
                break;
            case fcE_SUB_MISSION_TYPE.Raid:
                {
                    _location_icon.spriteName = fcUIManager.GetMissionIconName(mission_data._sub_mission_type);

                    if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < mission_data._start_enter_level)
                        extraText = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Lock");

                    else
                    {
                        // Current time in UTC, shifted by p_server_utc seconds.
                        System.DateTime utc_now = System.DateTime.Now.ToUniversalTime().AddSeconds((double)fcSingleton<fcPlayerInfo>.Instance.p_server_utc);
                        System.TimeSpan raid_time_span = utc_now - fcSingleton<fcDataManager>.Instance._other_data._dt_raid_start_date;
                        int raid_index = fcSingleton<fcPlayerInfo>.Instance.p_raid_index;
                        // The rotation index is the days since raid start, modulo the number of
                        // open entries, truncated, plus one. For example, 10.5 days with 7 entries
                        // gives 10.5 % 7 = 3.5, truncated to 3, so index 4. Before the start date,
                        // or with no entries, the player's stored raid index is used.
                        if (raid_time_span.TotalDays > 0 && fcSingleton<fcDataManager>.Instance._other_data._raid_open_info.Count > 0)
                            raid_index = (int)(raid_time_span.TotalDays % fcSingleton<fcDataManager>.Instance._other_data._raid_open_info.Count) + 1;

                        fcIntParams raid_open_indexInfo = fcSingleton<fcDataManager>.Instance._other_data.GetRaidOpenIndexInfo(raid_index);

                        // The raid is open only if its key equals one of the five params for that
                        // index.
                        if (mission_data._key != raid_open_indexInfo._param1 && mission_data._key != raid_open_indexInfo._param2 &&
                            mission_data._key != raid_open_indexInfo._param3 && mission_data._key != raid_open_indexInfo._param4 &&
                            mission_data._key != raid_open_indexInfo._param5)
                        {
                            extraText = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Lock");
                        }
                        else
                        {
                            _is_lock = false;
                        }
                    }
                }
                break;
        }

        // Any lock or count text is appended in parentheses after the mission name.
        if (extraText.Length > 0)
            location_label = string.Format("{0} ({1})", mission_data._name, extraText);
        else
            location_label = mission_data._name;

        return location_label;
    }

    private string _SetShopType(fcE_RANDOMSHOP_BUY_TYPE random_shop)
    {
        string location_label = string.Empty;
        string extraText = string.Empty;
        string name = string.Empty;
        // Only WorldBossPoint is handled; other buy types get an empty label, stay locked and
        // leave the icon unchanged.
        switch (random_shop)
        {
            case fcE_RANDOMSHOP_BUY_TYPE.WorldBossPoint:
                {
                    _location_icon.spriteName = fcUIManager.GetMissionIconName(fcE_SUB_MISSION_TYPE.WorldBoss);
                    name = fcSingleton<fcGameText>.Instance.GetText("GT_Shop_Name_WorldBoss");

                    if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._worldboss_restriction_level)
                        extraText = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Lock");
                    else
                    {
                        _is_lock = false;
                    }
                }
                break;
        }
        if (extraText.Length > 0)
            location_label = string.Format("{0} ({1})", name, extraText);
        else
            location_label = name;
        return location_label;
    }

    void OnClick()
    {
        // Being in a party (non-null info with a non-zero _no) blocks every click before the lock
        // is looked at.
        if (fcSingleton<fcPartyManager>.Instance.p_party_info != null && fcSingleton<fcPartyManager>.Instance.p_party_info._no != 0)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Unable_During_Party", fcE_MESSAGE_BOX_TYPE.OK);
            return;
        }

        // SetReservationScene is called only for unlocked entries, and before the per-type handler
        // changes scene.
        if (_is_lock == false)
        {
            fcSingleton<fcUIManager>.Instance.SetReservationScene();
        }

        switch (_location_data._location_type)
        {
            case fcUIM_HeroInfo_Scene_SkillPopup.fcE_Location_Type.Mission: _ClickMissionType(_location_data._location_data as fcDataInfoMission); break;
            case fcUIM_HeroInfo_Scene_SkillPopup.fcE_Location_Type.Shop: _ClickShopType((fcE_RANDOMSHOP_BUY_TYPE)_location_data._location_data); break;
        }
    }

    private bool _ClickMissionType(fcDataInfoMission mission_data)
    {
        if (mission_data == null)
            return false;

        fcE_UI_PART part_type = fcE_UI_PART.Normal;
        string message = string.Empty;

        // The default lock message shows the entry level; the switch below replaces it for some
        // types.
        if (_is_lock)
        {
            message = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Restriction_Level");
            message = message.Replace("{Value}", mission_data._start_enter_level.ToString());
        }

        switch (mission_data._sub_mission_type)
        {
            case fcE_SUB_MISSION_TYPE.Normal:
            case fcE_SUB_MISSION_TYPE.PartyMission:
                // Normal and party missions are locked by progress rather than level, so they use
                // the cannot-enter text instead.
                if (_is_lock)
                    message = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Cannot_Enter");
                break;
            case fcE_SUB_MISSION_TYPE.BattleZone:
                part_type = fcE_UI_PART.BattleZone;
                break;
            case fcE_SUB_MISSION_TYPE.WorldBoss:
                part_type = fcE_UI_PART.WorldBoss;
                break;
            case fcE_SUB_MISSION_TYPE.DeathMatch:
                part_type = fcE_UI_PART.DeathMatch;
                break;
            case fcE_SUB_MISSION_TYPE.TrainingZone:
                part_type = fcE_UI_PART.TrainingZone;
                break;
            case fcE_SUB_MISSION_TYPE.MaxLevelMission:
                break;
            case fcE_SUB_MISSION_TYPE.Raid:
                // A locked raid with enough hero level can only have failed the rotation check, so
                // it gets a different message.
                if (_is_lock && fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level >= mission_data._start_enter_level)
                {
                    message = fcSingleton<fcGameText>.Instance.GetText("GT_DeathMatch_Diabel_Time");
                }
                break;
            case fcE_SUB_MISSION_TYPE.DailyDungeon:
            case fcE_SUB_MISSION_TYPE.DailyDungeonReset:
                part_type = fcE_UI_PART.DailyDungeon;
                break;
        }

        // Locked entries stop here and return false after an optional message; part_type is used
        // only for unlocked ones.
        if (_is_lock)
        {
            if (message.Length > 0)
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(message, fcE_MESSAGE_BOX_TYPE.OK);

            return false;
        }

        // Mission info is stored before the scene change, and part_type is passed as an int;
        // Normal, party, max-level and raid missions all keep Normal.
        fcSingleton<fcPlayerInfo>.Instance.SetMissionInfo(mission_data);
        fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)part_type);
        return true;
    }

    private bool _ClickShopType(fcE_RANDOMSHOP_BUY_TYPE random_shop)
    {
        switch (random_shop)
        {
            case fcE_RANDOMSHOP_BUY_TYPE.WorldBossPoint:
                {
                    // The message shows the same world boss restriction level that set the lock.
                    if (_is_lock)
                    {
                        string message = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Restriction_Level");
                        message = message.Replace("{Value}", fcSingleton<fcDataManager>.Instance._other_data._worldboss_restriction_level.ToString());
                        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(message, fcE_MESSAGE_BOX_TYPE.OK);
                        return false;
                    }
                    // Switches to the shop scene first, then selects the world boss shop part
                    // within it.
                    fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop, 0);
                    fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.WorldBoss));
                }
                break;
        }
        // Unhandled buy types do nothing and still return true.
        return true;
    }
}
