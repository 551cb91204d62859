/*
 * A confirmation popup for the currently selected mission (p_select_mission_data) that the player
 * passes through before a battle starts. Show(true) fills the popup from that mission: the stamina
 * cost, the stamina icon, the message, where the OK button sits, whether the skip panel shows, and
 * a sale badge. It then plays the popup tween, and OnFinish sets the object's active state from
 * _show when the tween ends. Show also caches the mission's sub mission type, and Event_Click
 * later uses it to pick a per-mode handler. So Show(true) with a selected mission must come before
 * a click is routed correctly. Each handler checks things such as item slots, battle points,
 * stamina and play limits, then opens skill selection with a callback that starts the battle.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class fcUIM_Stage_Confirm : MonoBehaviour
{
    #region membervariable
    /// <summary>
    /// Child name of the OK button: Awake registers it, Show writes labels on it, and every mode
    /// handler compares the clicked name against it.
    /// </summary>
    private const string _btn_ok = "OKButton";
    private GameObject _go_ok_button;

    private GameObject _go_center_pos;
    private GameObject _go_right_pos;

    /// <summary>
    /// Popup tween: Forward on show and Reverse on hide, both finishing in OnFinish.
    /// </summary>
    private fcUITween _tp;

    /// <summary>
    /// Visibility requested by the last Show or ImmediatelyHide call; OnFinish copies it onto the
    /// GameObject when a tween ends.
    /// </summary>
    private bool _show = false;
    private UISprite _icon;
    /// <summary>
    /// Copied from the selected mission in Show and read by Event_Click; before any Show with data
    /// it stays Normal, so clicks go to NormalMode.
    /// </summary>
    private fcE_SUB_MISSION_TYPE _sub_mission_type = fcE_SUB_MISSION_TYPE.Normal; 
    private fcUIM_Stage_Confirm_Skip _skip;
    private GameObject _go_sale;

    #endregion

    public bool p_show { get { return _show; } }

    public fcUIM_Stage_Confirm_Skip p_skip { get { return _skip; } }
    /// <summary>
    /// A missing skip component counts as not shown.
    /// </summary>
    public bool p_skip_show { get { return (_skip == null) ? false : _skip.p_show; } }
    #region base
    private void Awake()
    {
        fcGameObject.FindComponent<fcUITween>(this.gameObject, "PopupAni", ref _tp);
        fcGameObject.FindComponent<UISprite>(this.gameObject, "Icon", ref _icon, false);
        fcGameObject.FindComponent<fcUIM_Stage_Confirm_Skip>(this.gameObject, "Skip", ref _skip, false);

        _go_center_pos = fcGameObject.FindChild(this.gameObject, "CenterPos");
        _go_right_pos = fcGameObject.FindChild(this.gameObject, "RightPos");

        // The sale badge starts hidden; Show turns it on only while an ActivityMinus event applies
        // to the mission's stamina type.
        _go_sale = fcGameObject.FindChild(this.gameObject, "Sale");
        _go_sale.SetActive(false);

        _go_ok_button = fcUIEventButton.EventClick(this.gameObject, _btn_ok, fcE_SOUND_TYPE.Button);
        ResetUILabel();
    }

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "RewardLabel", "GT_Reward_Items");
    }

    /// <summary>
    /// Passes a back press to the skip panel only while it is visible and returns that panel's
    /// answer; otherwise it returns false.
    /// </summary>
    public bool OnBack()
    {
        if (_skip != null && _skip.p_show)
        {
            return _skip.OnBack();
        }
        
        return false;
    }

    /// <summary>
    /// Showing activates the object before the tween runs. Hiding plays the reverse tween and
    /// leaves deactivation to OnFinish.
    /// </summary>
    public void Show(bool show)
    {
        if (show)
        {
            gameObject.SetActive(true);

            // The OK button is re-enabled on every show, because the endless dungeon check below
            // may have greyed it during an earlier show.
            fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_ok_button, true);

            fcDataInfoMission data = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;
            // With no mission selected, the object is left active, no tween plays and _show keeps
            // its old value.
            if (data == null)
            {
                return;
            }

            // _show is assigned only at the end of this method, so OnFinish reads the new value
            // once the tween completes.
            _tp.Forward(OnFinish);


            // Set Label
            fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_ok, "StaminaLabel", data.p_stamina_value.ToString(), false);
            // Set Texture
            if (data._stamina_type == fcE_STAMINA_TYPE.Raid)
            {
                _icon.spriteName = "RaidStamina";
            }
            else if (data._stamina_type == fcE_STAMINA_TYPE.BattleZone || data._stamina_type == fcE_STAMINA_TYPE.DeathMatch)
            {
                _icon.spriteName = "PvpStamina";
            }
            else if (data._stamina_type == fcE_STAMINA_TYPE.NonePVPZone)
            {
                _icon.spriteName = "PvpStamina2";
            }
            else if (data._stamina_type == fcE_STAMINA_TYPE.EndlessDungeon)
            {
                _icon.spriteName = "DungeonStamina";
            }
            else if (data._stamina_type == fcE_STAMINA_TYPE.GuildMatch)
            {
                // GuildMatch stamina shares the NonePVPZone icon.
                _icon.spriteName = "PvpStamina2";
            } 
            else
            {
                // Any stamina type not matched above, Normal included, falls back to this icon.
                _icon.spriteName = "Icon_06";
            }   

            // Cached so that Event_Click can route the next OK press without reading the mission
            // again.
            _sub_mission_type = data._sub_mission_type;
            // The OK button moves to the right position whenever the skip panel is shown and to
            // the centre when it is hidden. Normal and MaxLevelMission always show the panel;
            // other sub types show it only for Raid or EndlessDungeon mission types.
            if (_sub_mission_type == fcE_SUB_MISSION_TYPE.Normal ||
                _sub_mission_type == fcE_SUB_MISSION_TYPE.MaxLevelMission)
            {
                fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Message", "GT_Enter_Mission_Message");
                fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_ok, "GT_Enter", true);
                _go_ok_button.transform.localPosition = _go_right_pos.transform.localPosition;

                _skip.ShowUI(true);
            }
            else
            {
                fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Message", string.Empty, false);
                fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_ok, "GT_Enter", true);

            
                if (data._mission_type == fcE_MISSION_TYPE.Raid ||
                    data._mission_type == fcE_MISSION_TYPE.EndlessDungeon)
                {
                    _go_ok_button.transform.localPosition = _go_right_pos.transform.localPosition;
                    _skip.ShowUI(true);
                }
                else
                {
                    _go_ok_button.transform.localPosition = _go_center_pos.transform.localPosition;
                    _skip.ShowUI(false);
                }
            }


            // A locked endless dungeon floor keeps the popup open but greys the button. Example:
            // with p_endless_dungeon_step 4, indexes up to 5 are enterable, while index 6 disables
            // the button and calls the skip panel's ShowUI(true, false).
            if (data._mission_type == fcE_MISSION_TYPE.EndlessDungeon)
            {
                if (data._mission_index > fcSingleton<fcPlayerInfo>.Instance.p_endless_dungeon_step + 1)
                {
                    fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_go_ok_button, false);
                    _skip.ShowUI(true, false);
                }
            }



            // Event Check
            int value = 0;
            // GetEvent fills value with the event amount. The badge shows only if the event is
            // active and the mission's event stamina type equals its stamina type. A positive
            // amount is negated for display, so 10 shows as "-10"; zero or negative amounts show
            // unchanged.
            if (fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.ActivityMinus, ref value) && 
                data._event_stamina_type == data._stamina_type)
            {
                _go_sale.SetActive(true);
                if (value > 0)
                {
                    value *= -1;
                }
                fcSingleton<fcUIManager>.Instance.SetUILabel(_go_sale, "Label", value.ToString(), false);
            }
            else
            {
                _go_sale.SetActive(false);
            }
        }
        else
        {
            // Hiding an already hidden popup returns early, so the reverse tween is not replayed.
            if (_show == show)
            {
                return;
            }
       
            _tp.Reverse(OnFinish);
        }

        _show = show;
    }

    /// <summary>
    /// Hides without a tween or OnFinish and leaves the skip panel untouched.
    /// </summary>
    public void ImmediatelyHide()
    {
        _show = false;
        gameObject.SetActive(false);
    }

    private void OnEnable()
    {

    }

    /// <summary>
    /// Shared end-of-tween callback: after Forward it keeps the object active, and after Reverse it
    /// deactivates it.
    /// </summary>
    public void OnFinish()
    {
        gameObject.SetActive(_show);
    }

    /// <summary>
    /// Skill selection callback for Normal and MaxLevelMission missions; it hands the start to the
    /// stage UI's normal mission.
    /// </summary>
    private void StartBattle()
    {
        fcSingleton<fcUIManager>.Instance.p_stage_ui.p_normal_mission.StartBattle();
    }

    /// <summary>
    /// Normal mission entry checks, in order: a selected mission, item slots (only when the mission
    /// asks for it), battle points, Normal stamina, and the clear-count limit. The first failure
    /// returns false; the reload check only shows a message and does not stop the sequence.
    /// </summary>
    public bool CheckStartSingle()
    {
        fcDataInfoMission data = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;
        if (data == null)
        {
            return false;
        }
       
        if (data._is_check_inventory == true)
        {
            if (fcSingleton<fcPlayerInfo>.Instance.CheckItemSlot() == false)
            {
                return false;
            }
        }

        if (fcSingleton<fcPlayerInfo>.Instance.CheckBattlePoint() == false)
        {
            return false;
        }

        if(fcSingleton<fcPlayerInfo>.Instance.ReLoadContents())
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ReLoading_Message");
        }

        // This always checks the Normal stamina pool, whatever the mission's own stamina type is.
        // When stamina is short, the OK callback opens the purchase UI for Normal stamina.
        if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.Normal] < data.p_stamina_value)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Start_Mission_Error_1", fcE_MESSAGE_BOX_TYPE.OK, (type) =>
            {
                fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcE_STAMINA_TYPE.Normal, false);

                

            });
            return false;
        }
        

        // When no record exists, the limit check passes. Once play_count reaches _max_clear_count,
        // the player either gets the max-count message or is offered a count reset, and both paths
        // return false.
        BattleRecordInfo recode = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo(data._stage_level, data._mission_index);
        if (recode != null && recode.play_count >= data._max_clear_count)
        {
            // The VIP level comes from the VIP point truncated to int, and the allowance is the
            // number of resets that level permits.
            int currentLevel = fcSingleton<fcDataManager>.Instance.GetVipLevel((int)fcSingleton<fcPlayerInfo>.Instance.p_base_info._vip_point);
            int contentValue = fcSingleton<fcDataManager>.Instance.GetVipContentsValue(currentLevel, fcE_VIP_CONTENTS_TYPE.NormalMissionInitRight);

            // Example: an allowance of 2 with init_count 1 offers InitMissionCount, while
            // init_count 2 shows the max-count message.
            if (recode.init_count >= contentValue)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Max_Over_Play_Count");
            }
            else
            {
                fcSingleton<fcUIManager>.Instance.p_stage_ui.InitMissionCount();
            }
            
            
            return false;
        }

        return true;
    }

    /// <summary>
    /// While MatchGameMode content is on, only DeathMatch and TrainingZone get past this gate. The
    /// ifs below are independent, but one sub type can match only one of them, so at most one
    /// handler runs; sub types not listed do nothing.
    /// </summary>
    public void Event_Click(string name)
    {
        if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.MatchGameMode) &&
            _sub_mission_type != fcE_SUB_MISSION_TYPE.DeathMatch &&
            _sub_mission_type != fcE_SUB_MISSION_TYPE.TrainingZone)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Public_Contents_2");
            return;
        }

        // NormalMission
        if (_sub_mission_type == fcE_SUB_MISSION_TYPE.Normal || 
            _sub_mission_type == fcE_SUB_MISSION_TYPE.MaxLevelMission)
        {
            NormalMode(name);
        }

        // BattleZone
        if (_sub_mission_type == fcE_SUB_MISSION_TYPE.BattleZone || 
            _sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone)
        {
            BattleZoneMode(name);
        }

        // TrainginZone
        if (_sub_mission_type == fcE_SUB_MISSION_TYPE.TrainingZone)
        {
            TrainingZoneMode(name);
        }

        // Raid
        if (_sub_mission_type == fcE_SUB_MISSION_TYPE.PartyMission ||
            _sub_mission_type == fcE_SUB_MISSION_TYPE.Raid)
        {
            RaidMode(name);
        }

        // DailyDungeon
        if (_sub_mission_type == fcE_SUB_MISSION_TYPE.DailyDungeon ||
            _sub_mission_type == fcE_SUB_MISSION_TYPE.DailyDungeonReset)
        {
            DailyDungeonMode(name);
        }

        // EndlessDungeon
        if (_sub_mission_type == fcE_SUB_MISSION_TYPE.EndlessDungeon)
        {
            EndlessDungeonMode(name);
        }
    }
    #endregion

    #region Sub Mission
    /// <summary>
    /// Enters through CheckStartSingle, then skill selection with the Normal deck, ending in
    /// StartBattle.
    /// </summary>
    private void NormalMode(string name)
    {
        if (_btn_ok == name)
        {
            if (CheckStartSingle())
            {
                fcSingleton<fcUIManager>.Instance.p_select_skill.Show(true, fcE_DECK_TYPE.Normal, StartBattle);
            }          
        }
    }

    /// <summary>
    /// Raid entry goes through no skill selection: after slot and Raid stamina checks it reserves
    /// the scene, switches to the raid UI and loads its data. Short stamina opens the Raid stamina
    /// purchase instead.
    /// </summary>
    private void RaidMode(string name)
    {
        if (_btn_ok == name)
        {
            if (fcSingleton<fcPlayerInfo>.Instance.CheckItemSlot() == false)
            {
                return;
            }
           

            if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.Raid] < fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data.p_stamina_value)
            {
                fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcE_STAMINA_TYPE.Raid, false);
                return;
            }

            fcSingleton<fcUIManager>.Instance.SetReservationScene();
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Raid);

            fcSingleton<fcUIManager>.Instance.p_raid_ui.SetData();
        }
    }

    private void BattleZoneMode(string name)
    {
        if (name == _btn_ok)
        {
            if (fcSingleton<fcPlayerInfo>.Instance.CheckItemSlot() == false)
            {
                return;
            }

            if (fcSingleton<fcPlayerInfo>.Instance.CheckBattlePoint() == false)
            {
                return;
            }

            // The stamina pool depends on the sub type. BattleZone and GuildBattleZone have their
            // own pools, and any other sub type uses NonePVPZone; short stamina opens purchase for
            // that pool.
            if (_sub_mission_type == fcE_SUB_MISSION_TYPE.BattleZone)
            {
                if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.BattleZone] < fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data.p_stamina_value)
                {
                    fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcE_STAMINA_TYPE.BattleZone, false);
                    return;
                }
            }
            else if (_sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone)
            {
                if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.GuildMatch] <
                    fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data.p_stamina_value)
                {
                    fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcE_STAMINA_TYPE.GuildMatch, false);
                    return;
                }
            }
            else
            {
                if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.NonePVPZone] <
                    fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data.p_stamina_value)
                {
                    fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcE_STAMINA_TYPE.NonePVPZone, false);
                    return;
                }
            }

            // The deck type comes from the mission, and the battle start is deferred to
            // CheckBattleStart once skills are chosen.
            fcSingleton<fcUIManager>.Instance.p_select_skill.Show(true, fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._deck_type, CheckBattleStart);
        }
    }

    /// <summary>
    /// Reads the selection again at callback time and sends the start request with its key; it does
    /// nothing if the selection has been cleared.
    /// </summary>
    private void CheckBattleStart()
    {
        fcDataInfoMission data = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;
        if (data == null)
        {
            return;
        }

        fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_StartBattleReq(data._key);
    }

    /// <summary>
    /// Called only as DailyDungeonMode's skill callback, after that method has already read the
    /// selected mission.
    /// </summary>
    private void _StartDailyDungeon()
    {
        fcDataInfoMission data = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;
        fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_StartBattleReq(data._key);
    }

    /// <summary>
    /// Daily dungeon entry checks, in order: slots, battle points, Normal stamina, daily play
    /// count, then the weekday unless an open-all event runs.
    /// </summary>
    private void DailyDungeonMode(string name)
    {
        if (name == _btn_ok)
        {
            if (fcSingleton<fcPlayerInfo>.Instance.CheckItemSlot() == false)
            {
                return;
            }

            if (fcSingleton<fcPlayerInfo>.Instance.CheckBattlePoint() == false)
            {
                return;
            }

            if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.Normal] < fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data.p_stamina_value)
            {
                fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcE_STAMINA_TYPE.Normal, false);
                return;
            }

            fcE_DAILY_ACTIVITY_TYPE type = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data.GetDailyActivityType();
            // DAT_MAX means the mission maps to no daily activity, so entry is aborted silently.
            if (type == fcE_DAILY_ACTIVITY_TYPE.DAT_MAX)
            {
                return;
            }
            // With no daily entries left, the reset variant offers a purchase for the mission's
            // stamina type, and the plain variant shows the max-count message.
            if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[(int)type] <= 0)
            {
                if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.DailyDungeonReset)
                {
                    fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._stamina_type, false);
                }
                else
                {
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Max_Over_Play_Count");
                }

                return;
            }


            EventComposition value = null;
            // The weekday rule applies only when the DailyDungeonOpenAll event is not active.
            if (fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.DailyDungeonOpenAll, ref value) == false)
            {
                // Server time is the local clock converted to UTC and shifted by p_server_utc
                // seconds.
                DateTime serverTime = DateTime.Now.ToUniversalTime().AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_server_utc);

                int day = (int)serverTime.DayOfWeek;
                List<int> weeks = new List<int>();

                fcSingleton<fcDataManager>.Instance._other_data.GetDailyDungeonWeek(
                    fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._stamina_type, ref weeks);

                // -1 marks "not found"; DayOfWeek values run from 0 to 6, so a real match never
                // equals it.
                int isFind = -1;
                foreach (int e in weeks)
                {
                    if (e == day)
                    {
                        isFind = e;
                        break;
                    }
                }

                // Example: with open days {1, 3} on a Tuesday (2), the message text is followed by
                // the texts for GT_Monday and GT_Wednesday, separated by ", ".
                if (isFind == -1)
                {
                    string msg = fcSingleton<fcGameText>.Instance.GetText("GT_Daily_Dungeon_Cannot_Enter");

                    for (int i = 0; i < weeks.Count; ++i)
                    {
                        if (i != 0)
                        {
                            msg += ", ";
                        }

                        msg += fcSingleton<fcGameText>.Instance.GetText("GT_" + ((DayOfWeek)weeks[i]));
                    }
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(msg);
                    return;
                }
            }

            fcSingleton<fcUIManager>.Instance.p_select_skill.Show(true, fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._deck_type, _StartDailyDungeon);
        }
    }

    /// <summary>
    /// Ignores the selected mission and looks up the training zone mission directly; no slot,
    /// battle point or stamina checks happen here. The lambda captures that looked-up mission for
    /// the start request.
    /// </summary>
    private void TrainingZoneMode(string name)
    {
        if (name == _btn_ok)
        {
            fcDataInfoMission data = fcSingleton<fcDataManager>.Instance._other_data.
                GetMapKeyByHeroLevelOne(fcE_MISSION_TYPE.TrainingZone, 0, fcE_SUB_MISSION_TYPE.None);

            fcSingleton<fcUIManager>.Instance.p_select_skill.Show(true, data._deck_type, () =>
            {
                fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.
                    Packet_StartBattleReq(data._key);
            });
        }
    }

    /// <summary>
    /// Repeats Show's lock rule, so a greyed button for a floor beyond step + 1 does nothing. After
    /// the slot and EndlessDungeon stamina checks, a score below the recommended angel stone point
    /// asks OK or Cancel, and only OK continues to skill selection.
    /// </summary>
    private void EndlessDungeonMode(string name)
    {
        if (name == _btn_ok)
        {
            fcDataInfoMission data = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;
            if (data == null ||
                data._mission_index > fcSingleton<fcPlayerInfo>.Instance.p_endless_dungeon_step + 1)
            {
                return;
            }

            if (fcSingleton<fcPlayerInfo>.Instance.CheckItemSlot() == false)
            {
                return;
            }

            if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.EndlessDungeon] < fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data.p_stamina_value)
            {
                fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcE_STAMINA_TYPE.EndlessDungeon, false);
                return;
            }
            
            if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.GetAngleStoneScore() < fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._recommend_angelstone_point)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Recommend_AngelStone_Point", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (type) =>
                {
                    if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                    {
                        fcSingleton<fcUIManager>.Instance.p_select_skill.Show(true, fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._deck_type, StartEndlessDungeon);
                    }
                });
            }
            else
            {
                fcSingleton<fcUIManager>.Instance.p_select_skill.Show(true, fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._deck_type, StartEndlessDungeon);
            }
        }
    }
    /// <summary>
    /// Uses the mission key selected at the moment the callback fires.
    /// </summary>
    private void StartEndlessDungeon()
    {
        fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_StartBattleReq(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._key);
    }
    #endregion
}
