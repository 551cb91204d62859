/*
 * Drives the world boss screen: on each part change it requests fresh boss info from the server,
 * resets every label to placeholders, then fills boss details, per-boss and overall rank and
 * points, the step-clear reward preview and the reward-claim countdown from cached player and
 * data-manager state. Clicks arrive by button name in Event_Click, which leads to ranking, shop,
 * reward list, angel stone tooltip, reward claim or battle entry. The reward preview in
 * _SetRewardUI sets _data_skill, which the angel stone tooltip later reads. Claiming a reward
 * comes back through SetReward, which flips the claimed flag so that _SetTime starts computing the
 * countdown.
 */
using UnityEngine;


/// <summary>
/// Hosted as a UI part, so ChangePart and ClosePart run when the part is shown or left, and OnBack
/// gets the back key.
/// </summary>
public class fcUIM_Stage_WorldBoss : fcUIPart
{
    /// <summary>
    /// Button object names used both to register clicks in Awake and to dispatch in Event_Click, so
    /// a renamed child object must be renamed here too.
    /// </summary>
    const string _btn_enter = "Btn_Enter";
    const string _btn_rank = "Btn_Ranking";
    const string _btn_get_reward = "Btn_GetReward";
    const string _btn_reward_info = "Btn_RewardInfo";
    const string _btn_shop = "Btn_Shop";
    /// <summary>
    /// Names both the clickable object and its UISprite, whose sprite is swapped when an angel
    /// stone reward is shown.
    /// </summary>
    const string _anjelstone_info = "AngelStone";
    GameObject _left_ui;
    GameObject _go_get_reward;
    fcUITween _tp;
    /// <summary>
    /// Created lazily on the first reward-info click and reused afterwards; it stays null until
    /// then, so every use checks for null first.
    /// </summary>
    fcUIM_WorldBoss_RewardWindow _reward_window;
    GameObject _backBG;

    UISprite _angelstone;
    UISprite _item_sprite;

    /// <summary>
    /// Holds the angel stone skill found by the last _SetRewardUI, and is null for any other reward
    /// type; the angel stone tooltip does nothing while it is null.
    /// </summary>
    fcDataInfoSkill _data_skill = null;
    UITexture _reward_tex_item;
    UITexture _reward_tex_angelstone;
    /// <summary>
    /// One texture per reward layout (item, angel stone, normal), each inside the matching
    /// container object below.
    /// </summary>
    UITexture _reward_tex_normal;

    UITexture _worldboss_tex;

    GameObject _skill;
    GameObject _item;
    GameObject _normal;
    GameObject _reward;
    GameObject _infinity_label;
    GameObject _worldboss_reward_event;


    /// <summary>
    /// Registers all six click targets, caches child objects and components, hides every optional
    /// reward layout and then writes placeholder labels. The FindChild results are used without
    /// null checks later, so these child names must exist in the prefab.
    /// </summary>
    void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _btn_enter, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_rank, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_get_reward, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_reward_info, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_shop, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _anjelstone_info, fcE_SOUND_TYPE.Button);

        _left_ui = gameObject.FindChild("UI_Left");
        _go_get_reward = gameObject.FindChild("Is_GetReward");
        _backBG = gameObject.FindChild("BlackBG");

        // The tween lives under the "Ani" child of the left panel; OnEnable and CloseSceneMove
        // both depend on it being found here.
        _left_ui.FindComponent<fcUITween>("Ani", ref _tp, true);
        
        gameObject.FindComponent<UISprite>(_anjelstone_info, ref _angelstone, false);

        gameObject.FindComponent<UITexture>("WorldBossIcon", ref _worldboss_tex, false);

        gameObject.FindComponent<UITexture>("Reward_Texture_Item", ref _reward_tex_item, false);
        gameObject.FindComponent<UITexture>("Reward_Texture_Skill", ref _reward_tex_angelstone, false);
        gameObject.FindComponent<UITexture>("Reward_Texture_Normal", ref _reward_tex_normal, false);

        _skill = gameObject.FindChild("Skill");
        _item = gameObject.FindChild("Item");
        _normal = gameObject.FindChild("Normal");
        _reward = gameObject.FindChild("Reward");
        _infinity_label = gameObject.FindChild("InfinityMode_Label");
        _worldboss_reward_event = gameObject.FindChild("WorldbossRewardEvent");

        // The reward layouts, infinity label and event banner all start hidden; _SetRewardUI and
        // SetEvent turn on only the ones that apply.
        _skill.SetActive(false);
        _item.SetActive(false);
        _normal.SetActive(false);
        _infinity_label.SetActive(false);
        _worldboss_reward_event.SetActive(false);

        ResetUILabel();
    }

    /// <summary>
    /// Unity runs Awake before the first OnEnable, so _tp is set by the time the forward tween
    /// plays on each activation.
    /// </summary>
    void OnEnable()
    {
        _tp.Forward();
    }

    /// <summary>
    /// Handles back in priority order: an open reward window is closed first, then the mission info
    /// panel gets a chance, and only then is the whole part closed with an animation. Returning
    /// true consumes the back key; false lets the caller handle it.
    /// </summary>
    public override bool OnBack()
    {
        if(_reward_window != null && _reward_window.gameObject.activeSelf)
        {
            _reward_window.Close();
            return true;
        }

        if (fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission_info.Onback())
        {
            return true;
        }

        // Only closes when world boss is the current part and this object is active, so a stale
        // instance does not swallow back presses.
        if (p_scene.p_cur_part == (int)fcE_UI_PART.WorldBoss && this.gameObject.activeSelf)
        {
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission.CloseAni();

            return true;
        }

        return false;
    }

    /// <summary>
    /// Sends the world boss info request, resets labels, then fills everything from the values
    /// cached at this moment. The black background is shown and any leftover reward window is
    /// hidden, so re-entry starts from a clean state.
    /// </summary>
    public override void ChangePart()
    {
        fcSingleton<fcNetManager>.Instance.m_packetHandler_WorldBoss.Packet_GetWorldBossInfoReq();
        ResetUILabel();

        _backBG.SetActive(true);

        if (_reward_window != null)
        {
            _reward_window.gameObject.SetActive(false);
        }

        _SetBossInfo();
        // The "Is_GetReward" marker is visible only while the rank reward is still unclaimed.
        _go_get_reward.SetActive(fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._is_get_rank_reward == true ? false : true);

        string count_str = fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.WorldBossPoint));

        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "ConquestPoint_Label", count_str, false);
        
        _SetTime();
        SetEvent();
    }

    /// <summary>
    /// Closes an open reward window and zeros the cached countdown, so no stale remaining time is
    /// carried past leaving the part.
    /// </summary>
    public override void ClosePart()
    {
        if (_reward_window != null && _reward_window.gameObject.activeSelf)
        {
            _reward_window.Close();
        }

        fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._remain_time_second = 0;
    }

    /// <summary>
    /// Click dispatcher for the names registered in Awake; each branch compares against those
    /// names, and an unmatched name does nothing.
    /// </summary>
    void Event_Click(string strName)
    {
        if(strName == _btn_rank)
        {
            // Saves the current UI type and part as the reservation before switching to ranking;
            // the shop branch does the same.
            fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Ranking);
            fcSingleton<fcUIManager>.Instance.p_ranking_ui.SelectRanking(fcE_RANKING_TYPE.WorldBossTotal);
        }
        else if (strName == _btn_get_reward)
        {
            // Sends the claim request only while unclaimed; the result reaches SetReward, which
            // sets the flag so later clicks show the already-claimed message.
            if(fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._is_get_rank_reward == false)
            {
                fcSingleton<fcNetManager>.Instance.m_packetHandler_WorldBoss.Packet_RequestWorldBossRewardReq();
            }
            else
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Get_Message", fcE_MESSAGE_BOX_TYPE.OK);
            }
        }
        else if (strName == _btn_reward_info)
        {
            if (_reward_window == null)
            {
                _reward_window = _CreateObject<fcUIM_WorldBoss_RewardWindow>("UIM_WorldBoss_RewardWindow");
            }

            // Refreshes the window data on every open, not only when it is first created, and
            // turns off the title bar asset colliders while it is shown.
            _reward_window.gameObject.SetActive(true);

            _reward_window.SetData();

            fcSingleton<fcUIManager>.Instance.p_titlebar.AssetCollider(false);
        }
        else if(strName == _btn_shop)
        {
            fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);

            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop);

            fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.WorldBoss));
        }
        else if (strName == _btn_enter)
        {
            // Entry passes three gates in order: the match game mode content switch blocks entry,
            // a failed item slot check stops silently, and zero or negative daily world boss
            // stamina opens the stamina purchase popup instead of continuing.
            if(fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.MatchGameMode) == true)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Public_Contents_2", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            if (!fcSingleton<fcPlayerInfo>.Instance.CheckItemSlot())
                return;

            if(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[(int)fcE_DAILY_ACTIVITY_TYPE.DAT_WORLD_BOSS] <= 0)
            {
                fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcE_STAMINA_TYPE.WorldBoss,false);
                return;
            }

            // Battle starts only through the skill selection popup, which gets _CheckStartBattle
            // as its confirm callback.
            fcSingleton<fcUIManager>.Instance.p_select_skill.Show(true, fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._deck_type, _CheckStartBattle);
        }

        else if(_anjelstone_info == strName)
        {
            // _data_skill is set only when the shown step reward is an angel stone, so this
            // tooltip works only for that reward type.
            if(_data_skill == null)
            {
                return;
            }

            // Looks up the hero's own copy of the skill so the tooltip text can reflect its
            // current level; the level-up text output is not used.
            fcSkill skill_data = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(_data_skill._key);

            string msg = string.Empty;
            msg = fcSingleton<fcGameText>.Instance.GetAngelStoneNameCount(_data_skill, true, null) + "\n";

            string _level_up_text = string.Empty;
            string skill_info = _data_skill.ToGameText_Skill(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, skill_data, out _level_up_text);
            msg += skill_info;

            fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(msg, string.Empty);
        }
    }

    /// <summary>
    /// Puts the static button and title texts back and sets placeholders ("-" or empty) for every
    /// value label _SetBossInfo fills. Across these calls the true flag goes with game text keys
    /// and false with literal strings. Anything _SetBossInfo skips by returning early keeps these
    /// placeholders.
    /// </summary>
    void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_shop, "GT_Shop_Name_WorldBoss", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_rank, "GT_Ranking", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_enter, "GT_Enter", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_get_reward, "GT_GetReward", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_reward_info, "GT_RewardList", true);

        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Total_Label", "GT_MyInfo", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "BossInfo_Label", "GT_Boss_Info", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Conquest_Label", "GT_Conquest_Point", true);
        string count_str = fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.WorldBossPoint));
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "ConquestPoint_Label", count_str, false);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "StepClearReward_Value", string.Empty, false);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "InfinityMode_Label", "GT_Worldboss_InfinityMode", true);

        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Step_Label", string.Empty, false);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Rank_Label", "-", false);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Point_Label", "-", false);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "WorldBossRank_Label", "-", false);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "WorldBossPoint_Label", "-", false);
    }

    /// <summary>
    /// Fills the boss panel from the selected mission, then the per-boss rank and point, the
    /// overall rank and point, and finally the reward preview. With no selected mission nothing
    /// changes; with no boss info or detail for this boss, only the name, icon and description are
    /// set.
    /// </summary>
    void _SetBossInfo()
    {
        fcDataInfoMission data = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;

        if (data == null)
            return;

        fcSingleton<fcUIManager>.Instance.CreateTexture(_worldboss_tex, data._boss_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);

        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "bossCount_Label", data.p_stamina_value.ToString(), false);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Title_Label", data._name, false);

        // Index into the world boss info tables, the last-step map and the player detail list: the
        // stage level modulo 200; for example, stage level 203 gives index 3.
        int stage_level_to_100 = data._stage_level % 200;

        WorldBossInfo boss_info = fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._boss_info[stage_level_to_100];
        PlayerWorldBossDetail boss_detail = fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._player_worldboss_info._info[stage_level_to_100];

        fcGameText.Reset();
        fcGameText.Append(data._name + " ");
        fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Boss_Info"));
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "BossName_Label", fcGameText.p_temp_text, false);

        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "BossInfo_Label", data._desc, false);

        if (boss_detail == null || boss_info == null)
            return;

        int my_rank = (int)boss_info.player_rank;
        // A max step of zero or less is shown as step 1, so a player who has cleared nothing sees
        // the first step's reward.
        int step = (boss_detail.max_step <= 0) ? 1 : boss_detail.max_step;

        string point_str = (boss_detail.point <= 0) ? "-" : fcSingleton<fcGameText>.Instance.GetNumberComma((int)boss_detail.point);

        bool is_last_reward = false;

        // The reward counts as the last one only when this boss has a configured last step and the
        // shown step has reached it; a boss missing from the map never reaches it.
        if(fcSingleton<fcDataManager>.Instance._other_data.p_worldboss_last_step.ContainsKey(stage_level_to_100) == true)
        {
            is_last_reward = (step >= fcSingleton<fcDataManager>.Instance._other_data.p_worldboss_last_step[stage_level_to_100]) ? true : false;
        }

        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Step_Label", step.ToString(), false);

        fcGameText.Reset();

        // Once the last step is reached, the step-clear text stays empty and _SetRewardUI shows
        // the infinity mode label instead.
        if (is_last_reward == false)
        {
            fcGameText.Append(step.ToString() + " " + fcSingleton<fcGameText>.Instance.GetText("GT_Worldboss_Step_Clear_Info"));
        }

        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "StepClearReward_Label", fcGameText.p_temp_text, false);

        // Ranks up to the configured threshold are shown as an absolute position, with zero or
        // less shown as "-"; above it, as a rounded-up percentile. For example, rank 151 of 1000
        // participants gives 15.1, shown as 16.
        if (my_rank <= fcSingleton<fcDataManager>.Instance._other_data._ranking_persent_value)
        {
            fcGameText.SetText("GT_Th");
            fcGameText.Replace("{Value}", (my_rank <= 0) ? "-" : fcSingleton<fcGameText>.Instance.GetNumberComma(my_rank));
        }
        else
        {
            fcGameText.SetText("GT_Rank");
            float per = ((float)my_rank / (float)boss_info.total_participant) * 100f;
            fcGameText.Replace("{Value}", Mathf.Ceil(per).ToString());
        }

        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "WorldBossRank_Label", fcGameText.p_temp_text, false);

        fcGameText.SetText("GT_Point");
        fcGameText.Replace("{Value}", point_str);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "WorldBossPoint_Label", fcGameText.p_temp_text, false);

        //===========전체 순위===============//
        my_rank = fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._all_rank;
        point_str = (fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._all_point <= 0) ? "-" : fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._all_point);

        if (my_rank <= fcSingleton<fcDataManager>.Instance._other_data._ranking_persent_value)
        {
            fcGameText.SetText("GT_Th");
            fcGameText.Replace("{Value}", (my_rank <= 0) ? "-" : fcSingleton<fcGameText>.Instance.GetNumberComma(my_rank));
        }
        else
        {
            fcGameText.SetText("GT_Rank");
            float per = ((float)my_rank / (float)fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._all_participant) * 100f;
            fcGameText.Replace("{Value}", Mathf.Ceil(per).ToString());
        }

        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Rank_Label", fcGameText.p_temp_text, false);

        fcGameText.SetText("GT_Point");
        fcGameText.Replace("{Value}", point_str);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Point_Label", fcGameText.p_temp_text, false);

        _SetRewardUI(step, is_last_reward);
    }

    /// <summary>
    /// Clears the auto-next flag before asking the server to start the battle for the selected
    /// mission key.
    /// </summary>
    void _CheckStartBattle()
    {
        fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._auto_next = false;
        fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_StartBattleReq(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._key);
    }

    /// <summary>
    /// Called with the claimed reward amounts: it marks the rank reward as claimed, hides the
    /// unclaimed marker, shows the result window, refreshes the point total and the mission notify
    /// UI, and starts the countdown through _SetTime, which now passes its claimed check.
    /// </summary>
    public void SetReward(int rank_point, int carat)
    {
        fcSingleton<fcUIManager>.Instance.p_titlebar.AssetCollider(false);

        fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._is_get_rank_reward = true;
        _go_get_reward.SetActive(fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._is_get_rank_reward == true ? false : true);

        fcUIM_WorldBoss_GetRewardWindow reward_window = _CreateObject<fcUIM_WorldBoss_GetRewardWindow>("UIM_WorldBoss_GetRewardWindow");
        reward_window.SetData(rank_point, carat);

        string count_str = fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.WorldBossPoint));

        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "ConquestPoint_Label", count_str, false);

        fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission.p_sv.UpdateNotifyUI();

        _SetTime();
    }

    /// <summary>
    /// Plays the tween in reverse, and only when it finishes changes to the stage mission part,
    /// unless the close came from the mission side.
    /// </summary>
    void CloseSceneMove(bool close_by_mission = false)
    {
        _tp.Reverse(delegate ()
        {
            if (close_by_mission == false)
            {
                fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.Mission);
            }
        });
    }

    /// <summary>
    /// Passes true so only the close animation plays and no scene change happens, since the mission
    /// side drives this close.
    /// </summary>
    public void CloseAni()
    {
        fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission_info.Onback();

        CloseSceneMove(true);
    }

    /// <summary>
    /// Shows the infinity label instead of the reward box once the last step is reached; otherwise
    /// it hides all three reward layouts and shows only the one matching the step-clear reward for
    /// the hero type, stage and step. If no reward is found, the layouts stay hidden and the value
    /// label keeps its previous text.
    /// </summary>
    void _SetRewardUI(int step, bool is_last = false)
    {
        _reward.SetActive(is_last == true ? false : true);
        _infinity_label.SetActive(is_last);

        if (is_last == true)
            return;

        _skill.SetActive(false);
        _item.SetActive(false);
        _normal.SetActive(false);

        fcRewardData reward = new fcRewardData(fcE_REWARD_TYPE.None, 0, 0);

        int stage_key = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._key;
        fcE_CHARACTER_TYPE my_hero_type = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type;

        // Cleared before the lookup so the angel stone tooltip cannot show a skill from an earlier
        // reward.
        _data_skill = null;
        fcGameText.Reset();

        if (fcSingleton<fcDataManager>.Instance._other_data.GetWorldBossStepClearReward(my_hero_type, stage_key, step, ref reward) == true)
        {
            switch (reward.type)
            {
                // Currency-like rewards share the normal layout; the texture is skipped when no
                // texture name is returned for the type and value.
                case fcE_REWARD_TYPE.Gold:
                case fcE_REWARD_TYPE.CaratPurchase:
                case fcE_REWARD_TYPE.CaratReward:
                case fcE_REWARD_TYPE.Stamina:
                    _normal.SetActive(true);

                    string tex_name = fcSingleton<fcUIManager>.Instance.GetTextureNameRewardType(reward.type, reward.value);

                    if (tex_name != string.Empty)
                    {
                        fcSingleton<fcUIManager>.Instance.CreateTexture(_reward_tex_normal, tex_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                    }
                    break;

                case fcE_REWARD_TYPE.Item:
                    _item.SetActive(true);

                    fcDataInfoItem data_item = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(reward.value, fcE_DATAINFO_TYPE.Item);

                    if (data_item != null)
                    {
                        if(data_item.p_is_artifact == true)
                        {
                            // Artifact texture and text names use the grade plus one; for example,
                            // grade 0 gives "Artifact1" and "GT_Artifact_1".
                            fcSingleton<fcUIManager>.Instance.CreateTexture(_reward_tex_item, "Artifact" + ((int)data_item.p_item_grade+1), fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                            fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Artifact_" + ((int)data_item.p_item_grade + 1)));
                        }
                        else if(data_item.p_is_avatar == true)
                        {
                            string grade_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_GRADE_Avatar_" + data_item.p_item_grade);
                            string item_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_EQUIP_TYPE_" + data_item.p_item_avatar_type); 
                            fcSingleton<fcUIManager>.Instance.CreateTexture(_reward_tex_item, "RewardItem_" + data_item.p_item_avatar_type, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                            fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_BASEVIEW_AVATAR") + " " + grade_name + " " + item_name);
                        }
                        else if(data_item.p_is_equip_item == true)
                        {
                            fcSingleton<fcUIManager>.Instance.CreateTexture(_reward_tex_item, "RewardItem_" + data_item.p_item_equip_type, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                            // Only equipment rewards write the level label inside the item layout.
                            fcSingleton<fcUIManager>.Instance.SetUILabel(_item, "Level_Lavel", "Lv. " + data_item._equip_level, false);
                            fcGameText.Append(data_item._equip_level +"Lv ");
                            fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_EQUIP_TYPE_" + data_item.p_item_equip_type) + " ");                            
                        }
                        else
                        {
                            fcSingleton<fcUIManager>.Instance.CreateTexture(_reward_tex_item, data_item._resouce_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                            // Only plain items append their own count; artifacts, avatars and
                            // equipment show no count, since the shared count suffix below skips
                            // all items.
                            fcGameText.Append(data_item._name + " X" + fcSingleton<fcGameText>.Instance.GetNumberComma(reward.count));
                        }
                    }
                    break;
                case fcE_REWARD_TYPE.AngelStone:
                    _skill.SetActive(true);

                    _data_skill = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(reward.value, fcE_DATAINFO_TYPE.Skill);

                    if (_data_skill != null)
                    {
                        fcSingleton<fcUIManager>.Instance.CreateTexture(_reward_tex_angelstone, _data_skill._icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                        _angelstone.spriteName = fcSingleton<fcUIManager>.Instance.GetAngelStoneSpriteName(_data_skill._item_skillstone_type);
                    }
                    break;

            }

            // Every non-item reward gets an "X count" suffix after whatever text its case
            // appended.
            if(reward.type != fcE_REWARD_TYPE.Item)
            {
                string count_str = fcSingleton<fcGameText>.Instance.GetNumberComma(reward.count);
                fcGameText.Append("X " + count_str);
            }
            
            fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "StepClearReward_Value", fcGameText.p_temp_text, false);
        }
    }

    /// <summary>
    /// Parents created popups under this part's "Ani" child, so they move with its tween.
    /// </summary>
    T _CreateObject<T>(string prefab_name) where T : Component
    {
        return fcSingleton<fcUIManager>.Instance.CreateUI<T>(gameObject.FindChild("Ani").transform, prefab_name, true);
    }

    /// <summary>
    /// Shows the reward event banner whenever the event lookup returns true, and writes the bonus
    /// percentage only when it is nonzero.
    /// </summary>
    public void SetEvent()
    {
        int add_percent = 0;

        _worldboss_reward_event.SetActive(fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.AddWorldBossReward, ref add_percent));

        if (add_percent != 0)
            fcSingleton<fcUIManager>.Instance.SetUILabel(_worldboss_reward_event, "Label", add_percent + "%", false);
    }

    /// <summary>
    /// Works only after the rank reward is claimed and when a reset time is known. Server time is
    /// the local UTC time plus the p_server_utc offset in seconds, reduced to seconds since
    /// midnight. The reset time is treated as a second of the day, and a time already past rolls
    /// over to the next day.
    /// </summary>
    void _SetTime()
    {
        if (fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._is_get_rank_reward == false)
            return;

        if (fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._worldboss_remain_time == 0)
            return;

        //현재시간
        System.DateTime server_time_now = System.DateTime.Now.ToUniversalTime().AddSeconds((double)fcSingleton<fcPlayerInfo>.Instance.p_server_utc);
        int now_second = server_time_now.Hour * 60 * 60 + server_time_now.Minute * 60 + server_time_now.Second;
        int remain_time = fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._worldboss_remain_time;

        // For example, now 23:00:00 is 82800; a reset at 3600 is already past, so the remaining
        // time is 86400 - 82800 + 3600 = 7200 seconds, while a reset at 86000 leaves 3200.
        if (remain_time >= now_second)
        {
            fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._remain_time_second = (ulong)(remain_time - now_second);
        }
        else
        {
            fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._remain_time_second = (ulong)((86400 - now_second) + remain_time);
        }

        SetRemainTime(fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._remain_time_second);
    }

    /// <summary>
    /// At zero the claim button shows its normal label again; otherwise it shows the remaining time
    /// formatted as a short time string.
    /// </summary>
    public void SetRemainTime(ulong second)
    {
        if (second <= 0)
        {
            fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_get_reward, "GT_GetReward", true);
        }
        else
        {
            fcGameText.SetText("GT_Remain_Time");
            fcGameText.Replace("{Time}", fcSingleton<fcGameText>.Instance.GetTimeShortString(second));
            fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_get_reward, fcGameText.p_temp_text, false);
        }        
    }
}
