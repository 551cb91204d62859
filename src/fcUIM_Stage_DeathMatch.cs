/*
 * Drives the death match stage panel: Awake wires the buttons, finds child objects and sets fixed
 * labels, and ChangePart requests fresh season info and refreshes the counters shown from cached
 * player data. UpdateLabel fills season end time, win rate, open hours, placement progress and
 * rank from a server ack, and it also sets the get-reward indicator, so whichever of ChangePart or
 * UpdateLabel runs last decides that indicator. Button clicks go through Event_Click to ranking,
 * shop, reward claim, reward list, entry and the help tooltip. Several steps build text in the
 * shared fcGameText buffer and read it back through p_temp_text before the next step reuses it.
 */
using System;
using System.Text;
using UnityEngine;

public class fcUIM_Stage_DeathMatch : fcUIPart
{
    private const string _btn_enter = "Btn_Enter";
    private const string _btn_rank = "Btn_Ranking";
    private const string _btn_get_reward = "Btn_GetReward";
    private const string _btn_reward_info = "Btn_RewardInfo";
    private const string _btn_shop = "Btn_Shop";
    private const string _btn_tip = "Btn_Tip";

    /// <summary>
    /// Marker shown while a rank reward is still unclaimed; Awake hides it until ChangePart or
    /// UpdateLabel decides.
    /// </summary>
    private GameObject _go_get_reward;

    fcUITween _tp;
    /// <summary>
    /// Created on the first reward list click and reused afterwards; null until then, which is why
    /// every use checks it first.
    /// </summary>
    private fcUIM_WorldBoss_RewardWindow _reward_window;

    int _prev_rank;

    public int p_prev_rank { get { return _prev_rank; } }

    private void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _btn_enter, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_rank, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_reward_info, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_shop, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_get_reward, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_tip, fcE_SOUND_TYPE.Button);

        // Found once here; later methods call SetActive on it without a null check, so the child
        // must exist.
        _go_get_reward = fcGameObject.FindChild(gameObject, "Is_GetReward");
        _go_get_reward.SetActive(false);

        // OnEnable calls Forward on this tween, and Unity runs Awake before the first OnEnable, so
        // it is set by then.
        fcGameObject.FindComponent<fcUITween>(gameObject, "Ani", ref _tp);

        fcUIManager.Instance.SetUILabel(gameObject, "lbl_Tip", "GT_DeathMatch_Desc");
        ResetUILabel();
    }

    void OnEnable()
    {
        _tp.Forward();
    }

    /// <summary>
    /// Back is handled in priority order: an open reward list closes first, then the mission info
    /// panel gets a chance, and only then does the stage close when this part is current and
    /// visible. Returning true stops further back handling; false lets the caller carry on.
    /// </summary>
    public override bool OnBack()
    {
        if (null != _reward_window && _reward_window.gameObject.activeSelf)
        {
            _reward_window.Close();
            return true;
        }

        if (fcUIManager.Instance.p_stage_ui.p_mission_info.Onback())
        {
            return true;
        }

        if (p_scene.p_cur_part == (int)fcE_UI_PART.DeathMatch && gameObject.activeSelf)
        {
            fcUIManager.Instance.p_stage_ui.p_mission.CloseAni();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Requests fresh death match info from the server, hides any leftover reward list, and fills
    /// the counters that come from cached player data.
    /// </summary>
    public override void ChangePart()
    {
        fcNetManager.Instance.m_packetHandler_Party.DeathMatchInfoReq();

        if (null != _reward_window)
        {
            _reward_window.gameObject.SetActive(false);
        }

        // Shown while the cached world boss rank reward flag is false; UpdateLabel later
        // overwrites this from ack.rewarded.
        _go_get_reward.SetActive(fcPlayerInfo.Instance.p_worldboss_info._is_get_rank_reward ? false : true);
        fcUIManager.Instance.SetUILabel(gameObject, "Count_Label", fcPlayerInfo.Instance.p_select_mission_data.p_stamina_value.ToString());
        fcUIManager.Instance.SetUILabel(gameObject, "lbl_Point", fcGameText.Instance.GetNumberComma(fcPlayerInfo.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.DeathMatchPoint)).ToString() + " Point");
    }

    public override void ClosePart()
    {
        if (null != _reward_window && _reward_window.gameObject.activeSelf)
        {
            _reward_window.Close();
        }
    }

    /// <summary>
    /// Button names come from the constants above, matched against the children that Awake
    /// registered with fcUIEventButton.
    /// </summary>
    private void Event_Click(string strName)
    {
        if (strName == _btn_rank)
        {
            // Ranking and shop both reserve the current scene before switching, so leaving them
            // can return here.
            fcUIManager.Instance.SetReservationScene();
            fcUIManager.Instance.ChangeScene(fcE_UI_TYPE.M_Ranking);
            fcUIManager.Instance.p_ranking_ui.SelectRanking(fcE_RANKING_TYPE.DeathMatchTotal);
        }
        else if (strName == _btn_get_reward)
        {
            // Reward type 0 asks for confirmation, naming the hero's level and character type in
            // the message, and sends the claim request only on OK; type 2 reports too few matches;
            // any other value shows the generic message that the reward can't be taken.
            if (fcPlayerInfo.Instance.p_death_match_reward_type == 0)
            {
                string ln = fcGameText.Instance.GetText("GT_ITEM_SMITHING_REINFORCE_LEVEL");
                ln = ln.Replace("{level}", fcPlayerInfo.Instance.m_PlayerHero.p_level.ToString());
                string st = fcGameText.Instance.GetText("GT_CHARACTER_TYPE_" + fcPlayerInfo.Instance.m_PlayerHero.p_character_type.ToString());

                fcGameText.Replace("GT_DeathMatch_Check_Reward", "{name}", ln + " " + st);

                fcUIManager.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate (fcE_MESSAGE_BOX_CONFIRM_TYPE type)
                {
                    if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                    {
                        fcNetManager.Instance.m_packetHandler_Party.GetDeathMatchRewardReq();
                    }
                });
            }
            else if (fcPlayerInfo.Instance.p_death_match_reward_type == 2)
            {
                fcGameText.SetText("GT_DeathMatch_Reward_Not_Enough_Match_Count");
                fcUIManager.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);
            }
            else
            {
                fcUIManager.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Get_Message", fcE_MESSAGE_BOX_TYPE.OK);
            }
        }
        else if (strName == _btn_reward_info)
        {
            if (null == _reward_window)
            {
                // Parented under the tween's object, so the list moves with the panel's animation.
                _reward_window = fcUIManager.Instance.CreateUI<fcUIM_WorldBoss_RewardWindow>(_tp.gameObject.transform, "UIM_WorldBoss_RewardWindow");
            }
            _reward_window.gameObject.SetActive(true);
            _reward_window.SetData();

            // Turns off the title bar's asset colliders while the list is open.
            fcUIManager.Instance.p_titlebar.AssetCollider(false);
        }
        else if (strName == _btn_shop)
        {
            fcUIManager.Instance.SetReservationScene(fcUIManager.Instance.m_iCurUIType, fcUIManager.Instance.m_iCurPart);
            fcUIManager.Instance.ChangeScene(fcE_UI_TYPE.M_Shop);
            fcUIManager.Instance.p_shop_ui.ChangeScene(fcDataManager.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.DeathMatch));
        }
        else if (strName == _btn_enter)
        {
            // Entry stops silently when no mission matches, then checks in order that ranked death
            // match is open and that today's count covers the mission's stamina cost. Only then is
            // the mission stored and the skill deck screen shown; its callback checks battle power
            // before closing the screen and sending the party creation request.
            fcDataInfoMission data_mission = fcDataManager.Instance._other_data.GetMapKeyByHeroLevelOne(fcE_MISSION_TYPE.DeathMatch, 0, fcE_SUB_MISSION_TYPE.None);
            if (null == data_mission)
            {
                return;
            }

            if (fcPlayerInfo.Instance.p_is_deathmatch_rank_open == false)
            {
                fcUIManager.Instance.p_message_box.ShowMessageFromGameText("GT_Deathmatch_Enter_Rank_Message", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            // Example: 1 entry left against a cost of 2 shows the empty count message and returns
            // before any state changes.
            if (fcPlayerInfo.Instance.p_base_info.m_daily_stamina[(int)fcE_DAILY_ACTIVITY_TYPE.DAT_DEATHMATCH] < data_mission.p_stamina_value)//데스매치 Enter
            {
                fcUIManager.Instance.p_message_box.ShowMessageFromGameText("GT_Empty_Count_Enter_DeathMatch_Rank", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            fcPlayerInfo.Instance.SetMissionInfo(data_mission);
            fcUIManager.Instance.p_select_skill.Show(true, data_mission._deck_type, delegate ()
            {
                if (fcPlayerInfo.Instance.CheckBattlePoint(data_mission))
                {
                    fcUIManager.Instance.p_select_skill.Show(false);
                    fcPartyManager.Instance.p_party_info._mission = fcPlayerInfo.Instance.p_select_mission_data;
                    fcNetManager.Instance.m_packetHandler_Party.Packet_CreateDeathMatchPartyReq();
                }
            });
        }
        else if (strName == _btn_tip)
        {
            // Builds the help text in order: general tip, point title, the win and lose point
            // line, then one line per run of kill counts that give the same bonus.
            StringBuilder temp_string = new StringBuilder();

            fcGameText.SetText("GT_Help_Tip_Contents_DeathMatch");
            fcGameText.Append("\n");
            fcGameText.Append(fcGameText.Instance.GetText("GT_DeathMatch_Help_GetPoint_Title"));

            string_Expension.Set(temp_string, fcGameText.Instance.GetText("GT_DeathMatch_Help_GetPoint_Win_Lose"));
            temp_string.Replace("{win_value}", fcDataManager.Instance._other_data._deathmatch_apply_point.ToString());
            temp_string.Replace("{lose_value}", fcDataManager.Instance._other_data._deathmatch_lose_apply_point.ToString());

            fcGameText.Append("\n");
            fcGameText.Append(temp_string.ToString());

            int start_value = 0;
            int now_value = 0;
            int kill_count = fcDataManager.Instance._other_data._deathmatch_kill_count;
            // Walks kill counts from 1 up, skipping counts with no bonus; a run is written when
            // its bonus changes, as a range or as a single count, and the last count closes the
            // list. Example with kill count 5 and bonuses 10,10,20,20,30: the range 1 to 2 for 10,
            // the range 3 to 4 for 20, then count 5 alone for 30.
            for (int ii = 1; ii <= fcDataManager.Instance._other_data._deathmatch_kill_count; ++ii)
            {
                int point = fcDataManager.Instance._other_data.GetDeathMatchAddPoint(ii);
                if (point <= 0)
                    continue;

                if (now_value != point)
                {
                    if (now_value != 0)
                    {
                        // A run that began on the previous count holds a single value, so it uses
                        // the single value form.
                        if (start_value == ii - 1)
                        {
                            fcGameText.Append("\n");
                            fcGameText.Append(_GetDeathMatchAddPointString2(start_value, now_value));
                        }
                        else
                        {
                            fcGameText.Append("\n");
                            fcGameText.Append(_GetDeathMatchAddPointString1(start_value, ii - 1, now_value));
                        }

                        // The changed bonus falls on the last count, so it is written on its own
                        // before the loop ends.
                        if (ii == kill_count)
                        {
                            fcGameText.Append("\n");
                            fcGameText.Append(_GetDeathMatchAddPointString2(ii, point));
                            break;
                        }
                    }
                    // 갱신
                    start_value = ii;
                    now_value = point;
                }
                else
                {
                    // The last count extends the current run, so the run is written up to and
                    // including it.
                    if (ii == kill_count)
                    {
                        fcGameText.Append("\n");
                        fcGameText.Append(_GetDeathMatchAddPointString1(start_value, ii, now_value));
                        break;
                    }
                }
            }
            fcUIManager.Instance.p_tooltip.ShowToolTip(fcGameText.p_temp_text);
        }
    }

    /// <summary>
    /// Fills the range template with its start, end and point placeholders and returns a new
    /// string, leaving the shared fcGameText buffer untouched.
    /// </summary>
    string _GetDeathMatchAddPointString1(int start_value, int end_value, int point)
    {
        StringBuilder temp_string = new StringBuilder();
        string_Expension.Set(temp_string, fcGameText.Instance.GetText("GT_DeathMatch_Help_GetPoint_Add_1"));
        temp_string.Replace("{start_value}", start_value.ToString());
        temp_string.Replace("{end_value}", end_value.ToString());
        temp_string.Replace("{point}", point.ToString());
        return temp_string.ToString();
    }
    /// <summary>
    /// Same as above for a single kill count, filling the value and point placeholders.
    /// </summary>
    string _GetDeathMatchAddPointString2(int value, int point)
    {
        StringBuilder temp_string = new StringBuilder();
        string_Expension.Set(temp_string, fcGameText.Instance.GetText("GT_DeathMatch_Help_GetPoint_Add_2"));
        temp_string.Replace("{value}", value.ToString());
        temp_string.Replace("{point}", point.ToString());
        return temp_string.ToString();
    }

    /// <summary>
    /// Sets the fixed button and header texts once from Awake; the values that change are filled by
    /// ChangePart and UpdateLabel.
    /// </summary>
    void ResetUILabel()
    {
        fcUIManager.Instance.SetUILabelButton(gameObject, _btn_shop, "GT_Shop_Name_DeathMatch");
        fcUIManager.Instance.SetUILabelButton(gameObject, _btn_rank, "GT_Ranking");
        fcUIManager.Instance.SetUILabelButton(gameObject, _btn_get_reward, "GT_GetReward");
        fcUIManager.Instance.SetUILabelButton(gameObject, _btn_reward_info, "GT_RewardList");

        GameObject label_rank = fcGameObject.FindChild(gameObject, "Labels");
        fcUIManager.Instance.SetUILabel(label_rank, "lbl_Title", "GT_DeathMatch_Title");
        fcUIManager.Instance.SetUILabel(label_rank, "lbl_RankingInfo", "GT_DeathMatch_Reader_Ranking_Info");

        fcUIManager.Instance.SetUILabelButton(gameObject, _btn_enter, "GT_Enter");
    }

    /// <summary>
    /// Fills the ranking labels from a death match info ack and stores the daily point on the
    /// player.
    /// </summary>
    public void UpdateLabel(fcPacket_DeathMatchInfoAck ack)
    {
        GameObject label_rank = fcGameObject.FindChild(gameObject, "Labels");

        if (ack.remain_seconds > 0)
        {
            // Drops leftover seconds so whole minutes are shown; 3725 seconds become 3720.
            string temp_str = fcGameText.Instance.GetOnePartTimeString(ack.remain_seconds - ack.remain_seconds % 60);
            fcGameText.Replace("GT_DeathMatch_Season_End_Time", "{n}", temp_str);
            fcUIManager.Instance.SetUILabel(label_rank, "lbl_SeasonEnd", fcGameText.p_temp_text);
        }
        else
        {
            fcGameText.Replace("GT_DeathMatch_Season_End_Time", "{n}", "0");
            fcUIManager.Instance.SetUILabel(label_rank, "lbl_SeasonEnd", fcGameText.p_temp_text);
        }

        fcGameText.Replace("GT_DeathMatch_Win_Rate", "{n}", ack.win_count.ToString());

        // Guarded so zero matches show 0 instead of dividing by zero; 7 wins out of 10 gives 0.7,
        // shown as 70 after the int cast cuts off the fraction.
        float of = 0.0f;
        if (ack.total_match_count > 0)
            of = (float)ack.win_count/(float)ack.total_match_count;

        // Fills the second placeholder in the same win rate text before it is read from
        // p_temp_text.
        fcGameText.Replace("{r}", ((int)(of * 100)).ToString());
        fcUIManager.Instance.SetUILabel(label_rank, "lbl_WinRate", fcGameText.p_temp_text);

        fcUIManager.Instance.SetUILabel(label_rank, "lbl_OpenTime", GetTime(ack.open_time_index));

        _go_get_reward.SetActive(ack.rewarded == 0 ? true : false);

        // During placement the rating label shows matches played against the total instead of a
        // rating; with 10 placement games and 3 left, {n} is 7 and {max} is 10.
        if (ack.remain_placement_match_count > 0)
        {
            int ii = fcDataManager.Instance._other_data._deathmacth_placement_game_count - ack.remain_placement_match_count;
            fcGameText.Replace("GT_DeathMatch_Placement_Game", "{n}", ii.ToString());

            fcGameText.Replace("{max}", fcDataManager.Instance._other_data._deathmacth_placement_game_count.ToString());

            fcUIManager.Instance.SetUILabel(label_rank, "lbl_Rating", fcGameText.p_temp_text);
            fcUIManager.Instance.SetGameObjectActive(label_rank, "lbl_Tip", true);
        }
        else
        {
            fcUIManager.Instance.SetGameObjectActive(label_rank, "lbl_Tip", false);
            fcUIManager.Instance.SetUILabel(label_rank, "lbl_Rating", ack.rating.ToString());
        }

        // A rank of 0 or less shows a dash.
        if (ack.rank > 0)
        {
            fcGameText.Replace("GT_DeathMatch_Rank", "{n}", ack.rank.ToString());
            fcUIManager.Instance.SetUILabel(label_rank, "lbl_Rank", fcGameText.p_temp_text);
        }
        else
            fcUIManager.Instance.SetUILabel(label_rank, "lbl_Rank", "-");

        fcPlayerInfo.Instance.p_daily_deathmatch_point = ack.daily_point;
    }

    /// <summary>
    /// Gets the open window for the given index from the server time and formats both ends with the
    /// same minute value.
    /// </summary>
    string GetTime(int data_index)
    {
        int start_hour = 0;
        int end_hour = 0;
        int minute = 0;
        fcDataManager.Instance._other_data.GetDeathmactOpenTime(fcPlayerInfo.Instance.p_server_utc, data_index,
                                                                out start_hour, out end_hour, out minute);

        fcGameText.Replace("GT_DeathMatch_Rank_OpenTime", "{t1}", GetTimeString(start_hour, minute));
        fcGameText.Replace("{t2}", GetTimeString(end_hour, minute));

        return fcGameText.p_temp_text;
    }

    /// <summary>
    /// Formats an hour of 0 to 24 as AM or PM text, a space and a zero padded 12 hour clock: 18 and
    /// 30 give PM 06 : 30, 12 stays 12 with PM, and 24 becomes 00 yet still gets PM because the PM
    /// check runs before the conversion.
    /// </summary>
    string GetTimeString(int hour, int minute)
    {
        string ap = string.Empty;
        if (hour >= 12)
        {
            ap = fcGameText.Instance.GetText("GT_PM");
        }
        else
        {
            ap = fcGameText.Instance.GetText("GT_AM");
        }

        ap += " ";

        if (hour > 12 && hour < 24)
        {
            hour -= 12;
        }
        else if (hour == 24)
        {
            hour = 0;
        }

        ap += hour.ToString("D2") + " : " + minute.ToString("D2");

        return ap;
    }

    /// <summary>
    /// Marks the rank reward as taken so the indicator hides, then opens a new reward result window
    /// under the tween object on each call and refreshes the point label.
    /// </summary>
    public void SetReward(int rank_point, int key, int count, int carat, int rank, int participant)
    {
        fcUIManager.Instance.p_titlebar.AssetCollider(false);

        fcPlayerInfo.Instance.p_worldboss_info._is_get_rank_reward = true;
        _go_get_reward.SetActive(fcPlayerInfo.Instance.p_worldboss_info._is_get_rank_reward ? false : true);

        fcUIM_WorldBoss_GetRewardWindow window = fcUIManager.Instance.CreateUI<fcUIM_WorldBoss_GetRewardWindow>(_tp.gameObject.transform, "UIM_WorldBoss_GetRewardWindow");
        window.SetDataDeathMatch(rank_point, key, count, carat, rank, participant);

        string of = fcGameText.Instance.GetNumberComma(fcPlayerInfo.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.WorldBossPoint));

        fcUIManager.Instance.SetUILabel(gameObject, "ConquestPoint_Label", of);
    }

    /// <summary>
    /// Plays the panel's tween backwards and, unless the close came from the mission side, switches
    /// to the stage mission part only when the tween finishes.
    /// </summary>
    void CloseSceneMove(bool close_by_mission = false)
    {
        _tp.Reverse(delegate ()
        {
            if (close_by_mission == false)
                fcUIManager.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.Mission);
        });
    }

    /// <summary>
    /// Lets the mission info panel handle back first, then reverses the tween without a scene
    /// change.
    /// </summary>
    public void CloseAni()
    {
        fcUIManager.Instance.p_stage_ui.p_mission_info.Onback();
        CloseSceneMove(true);
    }
}
