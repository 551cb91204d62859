/*
 * Drives the endless dungeon stage panel: Awake caches the reward widgets, the completion marker
 * and the left side tween, adding the tween if it is missing. ChangePart plays that tween, shows
 * the shared confirm panel and refreshes labels, completion marker, clear reward and reward list
 * from the selected mission. The enter button forwards to the confirm panel's OK handling, and
 * back or close first closes an open reward list.
 */
using System;
using UnityEngine;

public class fcUIM_Stage_EndlessDungeon : fcUIPart
{
    private const string _btn_enter = "Btn_Enter";
    private const string _btn_tip = "Btn_Tip";
    private const string _btn_reward_info = "Btn_RewardInfo";
    private const string _btn_ranking = "Btn_Ranking";

    GameObject _complete;

    fcUITween _tween_left;
    private fcUIM_EndlessDungeon_RewardWindow _reward_window;

    private fcUIM_Reward_UI _reward;

    private void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _btn_enter, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_tip, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_reward_info, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_ranking, fcE_SOUND_TYPE.Button);

        fcGameObject.FindComponent<fcUIM_Reward_UI>(gameObject, "RewardUI", ref _reward);
        fcGameObject.FindComponent<fcUIM_EndlessDungeon_RewardWindow>(gameObject, "RewardListWindow", ref _reward_window);
        // The reward list is a child found once and hidden here, unlike the death match panel,
        // which creates its list when needed.
        _reward_window.gameObject.SetActive(false);

        _complete = fcGameObject.FindChild(gameObject, "Complete");

        GameObject go_left = fcGameObject.FindChild(gameObject, "UI_Left");
        GameObject go_left_ani = fcGameObject.FindChild(go_left, "Ani");
        _tween_left = go_left_ani.GetComponent<fcUITween>();
        if (null == _tween_left)
        {
            _tween_left = go_left_ani.AddComponent<fcUITween>();
        }
    }

    /// <summary>
    /// Fills labels from the selected mission and the player's angel stone score; ChangePart calls
    /// it each time, so the selected mission must be set first.
    /// </summary>
    void ResetUILabel()
    {
        fcUIManager.Instance.SetUILabel(gameObject, "Count_Label", fcPlayerInfo.Instance.p_select_mission_data.p_stamina_value.ToString());
        fcUIManager.Instance.SetUILabel(gameObject, "Title_Label", fcPlayerInfo.Instance.p_select_mission_data._name);
        fcUIManager.Instance.SetUILabel(gameObject, "SubTitle_Label", "GT_EndlessDungeon_Desc");
        fcUIManager.Instance.SetUILabel(gameObject, "MyReward_Label", "GT_Mission_Step_First_Clear_Info");
        fcUIManager.Instance.SetUILabel(gameObject, "Reward_Label", "GT_Reward_Items");
        fcUIManager.Instance.SetUILabelButton(gameObject, _btn_reward_info, "GT_StepClearReward");
        fcUIManager.Instance.SetUILabelButton(gameObject, _btn_enter, "GT_Enter");


        int my_score = fcPlayerInfo.Instance.m_PlayerHero.GetAngleStoneScore();

        fcGameText.Reset();
        fcGameText.Append(fcGameText.Instance.GetText("GT_AngelStone_Score") + " : ");
        // The recommendation is wrapped in a red color tag when the player's score is at or below
        // the recommended value; a score of 5000 against 5000 is shown red.
        if (my_score <= fcPlayerInfo.Instance.p_select_mission_data._recommend_angelstone_point)
        {
            fcGameText.Append("[ff0000]");
        }
        fcGameText.Append(fcGameText.Instance.GetText("GT_EndlessDungeonTip_Recommend"));
        if (my_score <= fcPlayerInfo.Instance.p_select_mission_data._recommend_angelstone_point)
        {
            fcGameText.Append("[-]");
        }
        fcGameText.Replace("{AngleStonePoint}", fcGameText.Instance.GetNumberComma(fcPlayerInfo.Instance.p_select_mission_data._recommend_angelstone_point));
        fcUIManager.Instance.SetUILabel(gameObject, "RecommendRating_Label", fcGameText.p_temp_text);

        fcGameText.Reset();
        fcGameText.Append(fcGameText.Instance.GetText("GT_EndlessDungeonTip_My") + " : " + fcGameText.Instance.GetText("GT_EndlessDungeonTip_Recommend"));
        fcGameText.Replace("{AngleStonePoint}", fcGameText.Instance.GetNumberComma(my_score));
        fcUIManager.Instance.SetUILabel(gameObject, "MyASScore_Label", fcGameText.p_temp_text);

        string temp_s = string.Empty;

        // Best step and clear time appear only once a step has been cleared; otherwise the label
        // is cleared with an empty string.
        if (fcPlayerInfo.Instance.p_endless_dungeon_step > 0)
        {
            temp_s += "[00ff00]" + fcGameText.Instance.GetText("GT_High_Step") + ": " + fcPlayerInfo.Instance.p_endless_dungeon_step;
            temp_s += "\n" + fcGameText.Instance.GetText("GT_ClearTime") + ": " + fcGameText.Instance.GetTimeString(fcPlayerInfo.Instance.p_endless_dungeon_clear_time);
        }
        
        fcUIManager.Instance.SetUILabel(gameObject, "ClearTime_Label", temp_s);
    }

    public override void ChangePart()
    {
        _tween_left.Forward();

        fcUIManager.Instance.p_stage_ui.p_confirm.Show(true);
        ResetUILabel();
        
        // Marks the mission complete when its index is at most the best step; with best step 3,
        // index 3 is shown complete and index 4 is not.
        _complete.SetActive(fcPlayerInfo.Instance.p_select_mission_data._mission_index < fcPlayerInfo.Instance.p_endless_dungeon_step + 1);

        fcRewardData rewarddata = new fcRewardData(fcE_REWARD_TYPE.None, 0, 0);
        // The clear reward label is set only when the data has a reward for this character type
        // and mission key; otherwise it keeps its previous text.
        if (fcDataManager.Instance._other_data.GetEndlessDungeonClearReward(fcPlayerInfo.Instance.m_PlayerHero.p_data_character._character_type, fcPlayerInfo.Instance.p_select_mission_data._key, ref rewarddata))
        {
            fcUIManager.Instance.SetUILabel(gameObject, "ClearReward_Value", fcUIManager.Instance.SetRewardItemUI(rewarddata, fcGameObject.FindChild(gameObject, "Reward")));
        }

        _reward.Init(fcPlayerInfo.Instance.p_select_mission_data._sub_mission_type, fcPlayerInfo.Instance.p_select_mission_data);
    }

    public override void ClosePart()
    {
        if (null != _reward_window && _reward_window.gameObject.activeSelf)
        {
            _reward_window.Close();
        }
    }

    /// <summary>
    /// Same back priority as the death match panel: reward list, then mission info, then closing
    /// the stage when this part is current and visible.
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

        if (p_scene.p_cur_part == (int)fcE_UI_PART.EndlessDungeon && gameObject.activeSelf)
        {
            fcUIManager.Instance.p_stage_ui.p_mission.CloseAni();
            return true;
        }
        return false;
    }

    private void Event_Click(string strName)
    {
        if (_btn_tip == strName)
        {
            fcUIManager.Instance.p_tooltip.ShowToolTip(fcGameText.Instance.GetText("GT_Help_Tip_AngelStone"));
        }
        else if (strName == _btn_reward_info)
        {
            _reward_window.gameObject.SetActive(true);
            _reward_window.Show();
        }
        else if (strName == _btn_ranking)
        {

        }
        else if (strName == _btn_enter)
        {
            // Entry goes through the confirm panel's own OK path, so pressing this button has the
            // same effect as its OK button.
            fcUIManager.Instance.p_stage_ui.p_confirm.Event_Click("OKButton");
        }
    }

    /// <summary>
    /// Reverses the left tween with nothing to do on finish, hides the confirm panel and lets the
    /// mission info panel handle back.
    /// </summary>
    public void CloseAni()
    {
        _tween_left.Reverse(delegate ()
        {

        });
        fcUIManager.Instance.p_stage_ui.p_confirm.Show(false);
        fcUIManager.Instance.p_stage_ui.p_mission_info.Onback();
    }
}
