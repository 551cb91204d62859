/*
 * Drives one entry of the mission list. fcMissionInfo carries the stage, the mission number and
 * the mission data; fcUIM_Mission_Item draws that data and handles taps on it. SetData reads the
 * mission type to pick the background sprite, the type icon and the lock state, and sets _enable.
 * It then fills the label, boss texture, selection mark and reward icon, though some locked
 * branches return before those steps. UpdateInfo shows the Disable overlay when no clears remain.
 * OnClick checks the hero's level against the mission's entry range, then checks _enable, then
 * routes to an Enter method that stores the mission in player info, marks this entry and switches
 * the stage UI to the matching part.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class fcMissionInfo
{
    public int stage;
    public int mission;
    public fcDataInfoMission mi;
}

public class fcUIM_Mission_Item : MonoBehaviour
{
    fcMissionInfo _info;

    UISprite _bg;
    /// <summary>
    /// Whether OnClick goes on to enter the mission once the level check passes. Every SetData
    /// branch that runs sets it, and it can stay true on entries drawn with a lock sprite.
    /// </summary>
    bool _enable;

    UISprite _select;
    UISprite _grade;
    UILabel _world_boss_step;
    UILabel _name_text;
    GameObject _go_normal;
    GameObject _go_disable;
    GameObject _go_event_mark;

    public fcMissionInfo p_info { get { return _info; } }

    void Awake()
    {
        fcGameObject.FindComponent<UISprite>(gameObject, "BG", ref _bg);
        fcGameObject.FindComponent<UISprite>(gameObject, "Select", ref _select);
        fcGameObject.FindComponent<UISprite>(gameObject, "Rank", ref _grade);
        fcGameObject.FindComponent<UILabel>(gameObject, "WorldBossStepLabel", ref _world_boss_step);

        _go_normal = fcGameObject.FindChild(gameObject, "Normal");
        _go_disable = fcGameObject.FindChild(gameObject, "Disable");
        _go_event_mark = fcGameObject.FindChild(gameObject, "EventMark");

        // The overlay, the event mark, the world boss step and Notify all start hidden; SetData
        // and SetNotify turn them on depending on the mission type.
        _go_disable.SetActive(false);
        _go_event_mark.SetActive(false);

        _world_boss_step.gameObject.SetActive(false);

        fcGameObject.FindComponent<UILabel>(_go_normal, "Label", ref _name_text);

        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Notify", false);
    }

    public void UpdateInfo()
    {
        int remain_count = 0;

        if(_info.mi._mission_type == fcE_MISSION_TYPE.Normal)
        {
            // For Normal missions, remaining clears equal the maximum clear count minus the
            // recorded play count, or the full maximum when there is no record. Example: a maximum
            // of 3 with 3 plays gives 0, which shows the overlay.
            BattleRecordInfo record = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo(_info.mi._stage_level, _info.mi._mission_index);

            if(record == null)
            {
                remain_count = _info.mi._max_clear_count;
            }
            if(record != null)
            {
                remain_count = _info.mi._max_clear_count - record.play_count;
            }
        }
        else if(_info.mi._mission_type == fcE_MISSION_TYPE.DailyDungeon)
        {
            fcE_DAILY_ACTIVITY_TYPE daily_type = _info.mi.GetDailyActivityType();

            // Daily dungeons use the player's daily stamina for this activity type, indexed by the
            // enum's integer value.
            remain_count = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[(int)(daily_type)];

            EventComposition ec = null;
            bool suc = fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.DailyDungeonOpenAll, ref ec);

            // When no open-all event is running and the dungeon is not active for the player,
            // remaining falls back to the maximum clear count instead of stamina. SetData greys
            // such entries instead.
            if(suc == false)
            {
                bool active = fcSingleton<fcPlayerInfo>.Instance.IsActiveDailyDungeon(_info.mi);

                if(active == false)
                {
                    remain_count = _info.mi._max_clear_count;
                }
            }
        }

        // Zero or negative remaining shows the overlay. For types other than Normal and
        // DailyDungeon, remaining stays 0.
        _go_disable.SetActive((remain_count <= 0));
    }

    public void SetData(object data)
    {
        // Data that is not an fcMissionInfo, or that lacks mission data, leaves the entry as it
        // was.
        _info = data as fcMissionInfo;

        if (_info == null) return;
        if (_info.mi == null) return;

        SelectMarking(false);

        // Colors, the overlay and the Normal child are reset first, so these are not left over
        // from an earlier SetData.
        _bg.color = Color.white;
        _name_text.color = Color.white;
        _go_disable.SetActive(false);
        _go_normal.SetActive(true);

        if (_info.mi._mission_type == fcE_MISSION_TYPE.Normal)
        {
            // Only Normal-sub-type missions get the lock check. Other sub types of Normal missions
            // fall through as unlocked.
            if(_info.mi._sub_mission_type == fcE_SUB_MISSION_TYPE.Normal)
            {
                int last_clear_stage = fcSingleton<fcBattleManager>.Instance.GetEnableMission(_info.mi._stage_level);

                if(last_clear_stage == 1)
                {
                    if(fcSingleton<fcBattleManager>.Instance.GetEnableStage() == 1)
                    {
                        last_clear_stage = 1;
                    }
                    else
                    {
                        if(_info.mi._stage_level > 0)
                        {
                            int last_clear_mission = fcSingleton<fcBattleManager>.Instance.GetEnableMission(_info.mi._stage_level - 1);
                            if(last_clear_mission == 10)
                            {
                                last_clear_stage = 1;
                            }
                        }
                    }
                }

                // A mission past the enabled index is locked, and the method returns before the
                // label, texture, selection and reward setup. Example: an enabled index of 4 locks
                // mission 5 but not mission 4.
                if (_info.mi._mission_index > last_clear_stage)
                {
                    _bg.spriteName = "BTN_MissionLock";

                    _go_normal.SetActive(false);

                    _enable = false;

                    return;
                }                                
            }

            _bg.spriteName = "BTN_MissionUnlock";

            _enable = true;

            // UpdateInfo runs only once the entry is unlocked, so a locked entry never shows the
            // overlay from here.
            UpdateInfo();

            string grade_sprite_name = fcSingleton<fcUIManager>.Instance.GetGradeName(_info.mi._stage_level, _info.mi._mission_index);

            // An empty grade name hides the grade icon.
            if(grade_sprite_name.Length > 0)
            {
                _grade.gameObject.SetActive(true);
                _grade.spriteName = grade_sprite_name;
                _grade.MakePixelPerfect();
            }
            else
            {
                _grade.gameObject.SetActive(false);
            }
        }
        else if (_info.mi._mission_type == fcE_MISSION_TYPE.WorldBoss)
        {
            fcGameObject.FindChild(_go_normal, "Sprite").SetActive(true);

            _enable = true;

            // An entry level of 1000 or more draws the world boss as locked: no entry, and its
            // step label and icon are hidden.
            if(_info.mi._start_enter_level < 1000)
            {
                _bg.spriteName = "BTN_MissionUnlock";
                _grade.spriteName = "WorldStep";

                _world_boss_step.gameObject.SetActive(true);

                SetNotify();
            }
            else
            {
                _bg.spriteName = "BTN_MissionLock";
                _enable = false;
                _go_normal.SetActive(false);

                _world_boss_step.gameObject.SetActive(false);
                _grade.gameObject.SetActive(false);
            }
        }
        else if (_info.mi._mission_type == fcE_MISSION_TYPE.DailyDungeon)
        {
            _bg.spriteName = "BTN_MissionUnlock";

            // The first three daily stamina types share one icon; every other stamina type gets
            // the second one.
            if (_info.mi._stamina_type == fcE_STAMINA_TYPE.DailyDungeon1 || _info.mi._stamina_type == fcE_STAMINA_TYPE.DailyDungeon2 || _info.mi._stamina_type == fcE_STAMINA_TYPE.DailyDungeon3)
            {
                _grade.spriteName = "DailyIcon";
            }
            else
            {
                _grade.spriteName = "DailyIcon2";
            }

            _grade.MakePixelPerfect();
            
            _enable = true;

            EventComposition ec = null;
            bool suc = fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.DailyDungeonOpenAll, ref ec);

            // Without an open-all event, dungeons not active for the player are greyed, but
            // _enable stays true.
            if (suc == false)
            {
                bool active = fcSingleton<fcPlayerInfo>.Instance.IsActiveDailyDungeon(_info.mi);

                if (active == false)
                {
                    _bg.color = Color.gray;
                    _name_text.color = Color.gray;
                }
            }

            UpdateInfo();
        }
        else if (_info.mi._mission_type == fcE_MISSION_TYPE.BattleZone)
        {
            // A zero or negative key locks the battle zone and hides its Normal child.
            if (_info.mi._key > 0)
            {
                // Non-PvP zones get their own background and no type icon.
                if(_info.mi._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone)
                {
                    _bg.spriteName = "BTN_PartyMission2";
                    _grade.gameObject.SetActive(false);
                }
                else if(_info.mi._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone)
                {
                    _bg.spriteName = "BTN_MissionUnlock";
                    _grade.spriteName = "DailyIcon";
                }
                else
                {
                    _bg.spriteName = "BTN_MissionUnlock";
                    _grade.spriteName = "PVPIcon";
                }                

                _grade.MakePixelPerfect();

                _enable = true;
            }
            else
            {                
                _bg.spriteName = "BTN_MissionLock";
                _enable = false;
                _go_normal.SetActive(false);
            }
        }
        else if (_info.mi._mission_type == fcE_MISSION_TYPE.DeathMatch)
        {
            _bg.spriteName = "BTN_MissionUnlock";
            _grade.spriteName = "DeathMatchIcon";
            _grade.MakePixelPerfect();

            _enable = true;

            SetNotify();

            EventComposition ec = null;
            bool suc = fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.DeathmatchCoinPlus, ref ec);

            // Either DeathMatch bonus event, coin or gold, is enough to show the event mark.
            if(suc == false)
            {
                suc = fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.DeathmatchGoldPlus,ref ec);
            }

            if(suc)
            {
                _go_event_mark.SetActive(true);
            }
            else
            {
                _go_event_mark.SetActive(false);
            }
        }
        else if (_info.mi._mission_type == fcE_MISSION_TYPE.TrainingZone)
        {
            _bg.spriteName = "BTN_MissionUnlock";
            _grade.spriteName = "FriendlyMatchIcon";
            _grade.MakePixelPerfect();

            _enable = true;
        }
        else if (_info.mi._mission_type == fcE_MISSION_TYPE.EndlessDungeon)
        {
            // An entry more than one step past the player's endless dungeon progress gets the lock
            // sprite but keeps _enable true. It returns early with only the name label set.
            // Example: with progress 3, missions up to 4 are drawn open and 5 onward locked.
            if (_info.mi._mission_index > fcSingleton<fcPlayerInfo>.Instance.p_endless_dungeon_step + 1)
            {
                _bg.spriteName = "BTN_SingleDungeonLock";

                fcSingleton<fcUIManager>.Instance.SetUILabel(_go_normal, "Label", _info.mi._name);

                _enable = true;
                
                return;
            }
            else
            {
                _bg.spriteName = "BTN_SingleDungeon";
                _enable = true;
            }
        }
        else if (_info.mi._mission_type == fcE_MISSION_TYPE.GuildMatch)
        {
            _bg.spriteName = "BTN_MissionUnlock";
            _grade.spriteName = "GuildMatchIcon";
            _grade.MakePixelPerfect();

            _enable = true;
        }
        else if (_info.mi._mission_type == fcE_MISSION_TYPE.RankingMatch)
        {
            _bg.spriteName = "BTN_MissionUnlock";
            _grade.spriteName = "RankingMatch";
            _grade.MakePixelPerfect();

            _enable = true;

            SetNotify();
        }
        else if (_info.mi._mission_type == fcE_MISSION_TYPE.GuildRaid)
        {
            _bg.spriteName = "BTN_MissionUnlock";
            _grade.spriteName = "GuildMatchIcon";
            _grade.MakePixelPerfect();

            _enable = true;
        }
        else
        {
            // Remaining types, raids among them, hide the grade icon here.
            _grade.gameObject.SetActive(false);

            _enable = true;

            bool is_raid = _info.mi._mission_type == fcE_MISSION_TYPE.Raid;

            // A grade name for mission 10 of this stage, or a raid type, allows the party
            // background unless the entry level is 1000 or more. Otherwise the party lock sprite
            // is shown while _enable stays true, and EnterPartyMission then shows a message naming
            // the stage.
            string rank_name = fcSingleton<fcUIManager>.Instance.GetGradeName(_info.mi._stage_level,10);

            if (rank_name.Length > 0 || is_raid)
            {
                if (_info.mi._start_enter_level < 1000)
                {
                    _go_normal.SetActive(true);
                    
                    _bg.spriteName = "BTN_PartyMission";
                }
                else
                {
                    _bg.spriteName = "BTN_MissionLock";
                    _enable = false;
                    _go_normal.SetActive(false);
                }
            }
            else
            {
                _go_normal.SetActive(false);
                _bg.spriteName = "BTN_PartyMissionLock";
            }
        }

        UITexture texture = null;

        // If the Normal child has a Sprite texture, it shows the boss icon only for a positive key
        // and a non-empty icon name. In every other case it is cleared, so an earlier icon does
        // not linger.
        fcGameObject.FindComponent<UITexture>(_go_normal, "Sprite", ref texture, false);

        if(texture != null)
        {
            if (_info.mi._key > 0 && _info.mi._boss_icon.Length > 0)
            {
                fcSingleton<fcUIManager>.Instance.CreateTexture(texture, _info.mi._boss_icon, fcE_CREATE_TEXTRUE_OPETION.Transparant_With_Alpha_Texture);
            }
            else
            {
                texture.mainTexture = null;
            }
        }

        ResetUILabel();

        // 선택된 마커마킹
        bool select = _info.mi == fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;

        // While a daily dungeon is selected, each daily entry with the same stamina type is
        // marked, not only the one holding the same data object.
        if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data != null && fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.DailyDungeon)
        {            
            select = _info.mi._stamina_type == fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._stamina_type;
        }

        SelectMarking(select);

        // 보상 아이콘 표시
        SetRewardIcon();
    }

    //------------------------------------------------
    public void ResetUILabel()
    {
        // The same guard as SetData, because this method is public and can run before any data is
        // set.
        if (_info == null) return;
        if (_info.mi == null) return;

        if (_info.mi._mission_type == fcE_MISSION_TYPE.Normal)
        {
            fcSingleton<fcUIManager>.Instance.SetUILabel(_go_normal, "Label", _info.mi._name);
        }
        else if (_info.mi._mission_type == fcE_MISSION_TYPE.WorldBoss)
        {
            if(_info.mi._start_enter_level < 1000)
            {
                fcSingleton<fcUIManager>.Instance.SetUILabel(_go_normal, "Label", _info.mi._name);

                // Stage level modulo 200 gives the index into the player's world boss details.
                // Example: stage level 203 gives index 3.
                int map_id = _info.mi._stage_level % 200;

                PlayerWorldBossDetail pwd = fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._player_worldboss_info._info[map_id];

                if(pwd != null)
                {
                    // A step of 0 or less is displayed as 1.
                    if(pwd.max_step > 0)
                    {
                        _world_boss_step.text = pwd.max_step.ToString();                        
                    }
                    else
                    {
                        _world_boss_step.text = "1";
                    }
                }
            }
        }
        else if (_info.mi._mission_type == fcE_MISSION_TYPE.DailyDungeon)
        {
            fcSingleton<fcUIManager>.Instance.SetUILabel(_go_normal, "Label", _info.mi._name);
        }
        else if (_info.mi._mission_type == fcE_MISSION_TYPE.BattleZone)
        {
            if (_info.mi._key > 0)
            {
                // fcGameText works as a static text buffer: Reset, Append, then read p_temp_text
                // before anything else writes to it.
                fcGameText.Reset();
                fcGameText.Append(_info.mi._name);
                fcGameText.Append("\n");

                // Equal bounds show one level, such as (Lv.10); different bounds show a range,
                // such as (Lv.10~Lv.20).
                if(_info.mi._start_enter_level == _info.mi._end_enter_level)
                {
                    fcGameText.Append("(Lv." + _info.mi._start_enter_level.ToString() + ")");
                }
                else
                {
                    fcGameText.Append("(Lv." + _info.mi._start_enter_level.ToString() + "~Lv." + _info.mi._end_enter_level.ToString() + ")");
                }
                
                fcSingleton<fcUIManager>.Instance.SetUILabel(_go_normal, "Label", fcGameText.p_temp_text);
            }
        }
        else if (_info.mi._mission_type == fcE_MISSION_TYPE.DeathMatch)
        {
            fcGameText.Reset();
            fcGameText.Append(_info.mi._name);
            fcGameText.Append("\n");

            if (_info.mi._start_enter_level == _info.mi._end_enter_level)
            {
                fcGameText.Append("(Lv." + _info.mi._start_enter_level.ToString() + ")");
            }
            else
            {
                fcGameText.Append("(Lv." + _info.mi._start_enter_level.ToString() + "~Lv." + _info.mi._end_enter_level.ToString() + ")");
            }

            fcSingleton<fcUIManager>.Instance.SetUILabel(_go_normal, "Label", fcGameText.p_temp_text);
        }
        else if (_info.mi._mission_type == fcE_MISSION_TYPE.GuildMatch)
        {
            fcGameText.Reset();
            fcGameText.Append(_info.mi._name);

            fcSingleton<fcUIManager>.Instance.SetUILabel(_go_normal, "Label", fcGameText.p_temp_text);
        }
        else if (_info.mi._mission_type == fcE_MISSION_TYPE.RankingMatch)
        {
            fcGameText.Reset();
            fcGameText.Append(_info.mi._name);

            fcSingleton<fcUIManager>.Instance.SetUILabel(_go_normal, "Label", fcGameText.p_temp_text);
        }
        else if (_info.mi._mission_type == fcE_MISSION_TYPE.GuildRaid)
        {
            fcGameText.Reset();
            fcGameText.Append(_info.mi._name);

            fcSingleton<fcUIManager>.Instance.SetUILabel(_go_normal, "Label", fcGameText.p_temp_text);
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.SetUILabel(_go_normal, "Label", _info.mi._name);
        }
    }

    //------------------------------------------------
    public void SelectMarking(bool select)
    {
        _select.gameObject.SetActive(select);
    }

    //------------------------------------------------
    public void OnClick()
    {
        // The click sound plays even when the entry has no data.
        fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.Button, true);

        if (_info == null || _info.mi == null) return;

        // The title bar's stamina display follows the tapped entry before any check, so it changes
        // even when entry is refused.
        fcSingleton<fcUIManager>.Instance.p_titlebar.SetStaminaInfo(_info.mi._stamina_type, _info.mi);

        // 입장 레벨 체크
        if(_info.mi.CheckMissionEnterLevel(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level) == false)
        {
            // For an entry level of 1000 or more, the message is the mission's name, or a
            // not-public text when the name is empty. Otherwise it is a level message with {Value}
            // replaced by the entry level.
            if(_info.mi._start_enter_level >= 1000)
            {
                if(_info.mi._name.Length > 0)
                {
                    fcGameText.Reset();
                    fcGameText.Append(_info.mi._name);
                }
                else
                {
                    fcGameText.SetText("GT_Not_Public_Contents");
                }
            }
            else
            {
                fcGameText.SetText("GT_Mission_Message_01");
                fcGameText.Append("\n" + fcSingleton<fcGameText>.Instance.GetText("GT_Mission_Enter"));
                fcGameText.Replace( "{Value}", _info.mi._start_enter_level.ToString());
            }            

            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK, null);            

            return;
        }

        // Because the level check comes first, locked entries still report their level
        // requirement.
        if (_enable == false) return;

        // Mission types without a branch below do nothing on tap.
        if(_info.mi._mission_type == fcE_MISSION_TYPE.Normal)
        {
            EnterNormal();
        }
        else if(_info.mi._mission_type == fcE_MISSION_TYPE.Raid)
        {
            EnterPartyMission();
        }
        else if(_info.mi._mission_type == fcE_MISSION_TYPE.WorldBoss)
        {
            EnterWorldboss();
        }
        else if(_info.mi._mission_type == fcE_MISSION_TYPE.DailyDungeon)
        {
            EnterMission(fcE_UI_PART.DailyDungeon);
        }
        else if (_info.mi._mission_type == fcE_MISSION_TYPE.BattleZone)
        {
            EnterBattleZone();
        }
        else if(_info.mi._mission_type == fcE_MISSION_TYPE.DeathMatch)
        {
            EnterMission(fcE_UI_PART.DeathMatch);
        }
        else if(_info.mi._mission_type == fcE_MISSION_TYPE.TrainingZone)
        {
            EnterMission(fcE_UI_PART.TrainingZone);
        }
        else if(_info.mi._mission_type == fcE_MISSION_TYPE.EndlessDungeon)
        {
            EnterMission(fcE_UI_PART.EndlessDungeon);
        }
        else if(_info.mi._mission_type == fcE_MISSION_TYPE.GuildMatch)
        {
            EnterMission(fcE_UI_PART.GuildMatch);
        }
        else if(_info.mi._mission_type == fcE_MISSION_TYPE.GuildRaid)
        {
            // Guild raids open the same GuildMatch part as guild matches.
            EnterMission(fcE_UI_PART.GuildMatch);
        }
        else if(_info.mi._mission_type == fcE_MISSION_TYPE.RankingMatch)
        {
            EnterMission(fcE_UI_PART.RankingMatch);
        }
    }

    //--------------------------------------
    void EnterNormal()
    {
        EnterMission();
    }

    //--------------------------------------
    void EnterPartyMission()
    {
        if (_info.mi._sub_mission_type == fcE_SUB_MISSION_TYPE.PartyMission)
        {
            string rank_name = fcSingleton<fcUIManager>.Instance.GetGradeName(_info.mi._stage_level, 10);

            // For party missions, a missing grade name for mission 10 of this stage shows the
            // stage-name message and blocks entry; raids of other sub types go straight to
            // EnterMission.
            if (rank_name.Length == 0)
            {
                string stage_name = fcSingleton<fcGameText>.Instance.GetText("GT_Stage_" + _info.mi._stage_level.ToString());

                fcGameText.Replace("GT_Party_Mission_Checking", "{n}" , stage_name);

                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK, null);

                return;
            }
        }

        EnterMission();        
    }

    //--------------------------------------
    void EnterWorldboss()
    {
        fcSingleton<fcPlayerInfo>.Instance.SetMissionInfo(_info.mi);
        fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.WorldBoss);
    }

    //--------------------------------------
    public void EnterMission()
    {
        // Tapping the mission that is already selected while the normal mission panel is active
        // returns before re-selecting or changing the scene.
        if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data == _info.mi)
        {
            if(fcSingleton<fcUIManager>.Instance.p_stage_ui.p_normal_mission.gameObject.activeSelf == true)
            {
                return;
            }
        }

        fcSingleton<fcPlayerInfo>.Instance.SetMissionInfo(_info.mi);

        // The list's selection is reset before this entry is marked, so the mark is set last.
        fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission.ResetSelect();
        SelectMarking(true);

        fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.Normal);
    }

    //-------------------------------------
    void EnterBattleZone()
    {
        fcSingleton<fcPlayerInfo>.Instance.SetMissionInfo(_info.mi);

        fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission.ResetSelect();
        SelectMarking(true);

        // Non-PvP battle zones open the Normal part of the stage UI, and every other battle zone
        // opens the BattleZone part.
        if(_info.mi._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.Normal);
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.BattleZone);
        }        
    }

    //--------------------------------------
    void EnterMission(fcE_UI_PART ui_part)
    {
        fcSingleton<fcPlayerInfo>.Instance.SetMissionInfo(_info.mi);

        fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission.ResetSelect();
        SelectMarking(true);

        fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)ui_part);
    }

    //--------------------------------------
    public void SetNotify()
    {
        if (_info == null) return;

        // Only DeathMatch entries change Notify here; for other types the call has no effect.
        // Notify follows the death match notice flag, and the rank-open sprite takes priority over
        // the plain notice.
        if(_info.mi._mission_type == fcE_MISSION_TYPE.DeathMatch)
        {
            GameObject go = fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Notify", fcSingleton<fcPlayerInfo>.Instance.p_notify_death_match);

            if(fcSingleton<fcPlayerInfo>.Instance.p_notify_death_match == true)
            {
                string sprite_name = "Icon_Notify";

                if(fcSingleton<fcPlayerInfo>.Instance.p_is_deathmatch_rank_open == true)
                {
                    sprite_name = "Icon_RankOpen";
                }
                
                fcSingleton<fcUIManager>.Instance.SetSprite(go, sprite_name);
            }
        }
    }

    //-------------------------------------
    void SetRewardIcon()
    {
        // 보상 아이콘 표시
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Reward", true);

        fcRewardData rd = _info.mi._main_reward_info;

        UISprite frame_icon = null;
        UITexture icon = null;        

        // Only angel stone rewards keep the Reward object shown; each other reward type hides it
        // again below.
        if (rd.type == fcE_REWARD_TYPE.AngelStone)
        {
            fcGameObject.FindComponent<UISprite>(gameObject, "FrameIcon", ref frame_icon);
            fcGameObject.FindComponent<UITexture>(gameObject, "AngelStoneIcon", ref icon);
            
            var _list = _info.mi.GetRewardAngelStoneList();

            // Angel stone rewards are grouped by character type, and only the first entry for the
            // hero's type is shown. Its frame sprite name is built from the skill stone type
            // between "BTN_" and "SkillStoneBG".
            if(_list.ContainsKey(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_character_type) == true)
            {
                //--------------------------------------------
                // 주인공 직업과 일치하는 스킬 정보만 표시
                var val = _list[fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_character_type][0];

                frame_icon.spriteName = "BTN_" + val._skill_data._item_skillstone_type.ToString() + "SkillStoneBG";

                fcSingleton<fcUIManager>.Instance.CreateTexture(icon, val._skill_data._icon_name);
            }
            else
            {
                // No entry for the hero's character type hides the Reward object shown at the
                // start.
                fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Reward", false);
            }
            
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Reward", false);
        }                
    }
}
