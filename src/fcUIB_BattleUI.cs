/*
 * Drives the in-battle HUD: six skill buttons, the normal attack and retarget buttons, the potion
 * button with its cooldown, the auto-target, auto-skill and auto-resurrection toggles, the drop
 * reward box and the return gauge. Awake looks up every child widget and registers button events
 * once. Init then takes the parent battle screen and shows or hides widgets by mission type from
 * fcBattleManager's mission data, after which Update polls each frame for the potion cooldown and,
 * in BattleZone and GuildMatch, the return state. Button presses are routed by name through
 * Event_Click, which either acts locally or sends requests through the battle packet handler,
 * while AutoSkillAndResurrection writes the auto flags into fcUserConfig and the toggles. Several
 * steps run later through Invoke with method-name strings, so those names must stay in step with
 * the strings.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcUIB_BattleUI : MonoBehaviour
{
    /// <summary>
    /// Number of skill buttons. Awake finds the children Skill1 through Skill6, and
    /// InitPlayerHeroData and UpdateHotKey index _skill_Buttons from 0 up to this count, so the
    /// list must hold at least this many entries.
    /// </summary>
    private const int _SKILL_COUNT = 6;

    // 스킬이펙트
    private List<fcSkilButtonInfo> _skill_Buttons = new List<fcSkilButtonInfo>();
    /// <summary>
    /// Pairs a skill button with the effects drawn on it. SkillButtonEffect creates and clears eo,
    /// and ConditionSkillEffect does the same for condition_eo. List position i holds the button
    /// whose _index is i + 1.
    /// </summary>
    private class fcSkilButtonInfo
    {
        public fcUIB_SkillButton info;
        public fcEffectObject eo;   // 타겟팅 , 사용가능시 이펙트
        public fcEffectObject condition_eo;   // 콤보스킬 트리거시 이펙트
        /// <summary>
        /// condition_eo is left null here and is only filled in by ConditionSkillEffect.
        /// </summary>
        public fcSkilButtonInfo(fcUIB_SkillButton i, fcEffectObject e)
        {
            info = i;
            eo = e;
        }
    }

    // 이펙트 뎊스
    private const int _EFFECT_DEPTH = 30;

    // 배틀존
    private fcUIB_BattleZone _battle_zone = new fcUIB_BattleZone();
    /// <summary>
    /// Init gives this helper the parent's object for every mission type, but Update ticks it only
    /// in BattleZone and GuildMatch. DropBoxAni also writes its p_backup_box_sprite.
    /// </summary>
    public fcUIB_BattleZone p_battle_zone { get { return _battle_zone; } }

    // 버튼
    private const string _BTN_norma_attack = "NormalAttack";
    /// <summary>
    /// Awake looks up or registers the child with each of these names, and Event_Click branches on
    /// the same constants, so renaming a child object in the scene means changing the constant too.
    /// </summary>
    private const string _BTN_DropItem = "BTN_DropItemBox";
    private const string _BTN_Return = "BTN_Return";
    private const string _btn_potion = "BTN_Buff";
    private const string _btn_auto = "BTN_Auto";
    private const string _btn_battle_state = "BattleStateInfo";
    private const string _btn_auto_skill = "BTN_SkillAuto";
    private const string _btn_invite = "BTN_Invite";
    private const string _reselect_target = "BTN_ReSelect";
    private const string _btn_auto_resurrection = "ResurrectionCheckBox";

    // 미션 정보
    private fcUIB_MissionProgress _mission_progress;
    public fcUIB_MissionProgress p_mission_progress { get { return _mission_progress; } }

    private fcUIB_PartyPlayerInfo_ScrollView _party_player_info;
    public fcUIB_PartyPlayerInfo_ScrollView p_party_player_info { get { return _party_player_info; } }

    private fcUIB_GuildMatch_Progress _tower_info;
    /// <summary>
    /// Filled only in the GuildMatch branch of Init, so it stays null for every other mission type.
    /// </summary>
    public fcUIB_GuildMatch_Progress p_tower_info { get { return _tower_info; } }

    // 버튼
    private GameObject _go_normal_attack;
    private GameObject _go_target_change;
    private GameObject _max_icon;
    private GameObject _reward_box;
    private GameObject _reward_box_dp;
    private GameObject _return_button;
    private GameObject _go_potion;
    private GameObject _go_battle_state;
    private GameObject _go_round;

    // 라벨
    private UILabel _return_label;
    private UISprite _return_sprite;

    private UILabel _lbl_potion_cooltime;
    private UISprite _potion_cooltime;
    /// <summary>
    /// Set once the potion becomes usable and cleared while a cooldown is counting down, so
    /// UpdatePotionCooltime plays the ready effect once per cooldown instead of every frame.
    /// </summary>
    private bool _cooltime_done = false;

    // 리턴슬라이더
    private UISlider _return_slider;
    private UILabel _return_slider_label;
    private GameObject _return_slider_obj;

    // 획득정보
    private UILabel _item_count;
    private UILabel _gold_mount;

    // 토글
    private UIToggle _toggle_auto;
    private UIToggle _toggle_auto_skill;

    // 드랍박스
    private UISprite _drop_box;
    private TweenScale _drop_box_scale;
    private fcEffectObject _eo_drop_box_aura;
    private fcEffectObject _eo_potion_alarm;
    /// <summary>
    /// Highest item grade seen in the drop list, and it picks which RewardBox sprite is shown.
    /// Delay_UpdateDropBox recomputes it from scratch, while DropBoxAni can only raise it.
    /// </summary>
    private fcE_ITEM_GRADE _max_grade = fcE_ITEM_GRADE.Common;
    public fcE_ITEM_GRADE p_max_grade { get { return _max_grade; } }

    /// <summary>
    /// Gates for NormalAttack and ChangeTarget. Each is cleared when a request is sent and set back
    /// 0.3 seconds later by an Invoke, which limits each request to one per 0.3 seconds while the
    /// button effect still plays on every press.
    /// </summary>
    private bool _enable_normal_attack = true;
    private bool _enable_change_target = true;

    // 귀환 관련
    private bool _is_return_progress = false;
    /// <summary>
    /// Holds the value of p_ai_param1 captured on the first frame of the Return AI state, and the
    /// gauge in Update measures progress against it. _is_return_progress marks that the capture has
    /// happened and is reset whenever the hero is not returning.
    /// </summary>
    private float _return_total_value;

    private fcUIB_Battle _parent;

    /// <summary>
    /// The return-button alarm is created at most once while its condition holds, and it is removed
    /// through fcEffectManager.DestroyEffect when the condition no longer holds.
    /// </summary>
    private fcEffectObject _return_alarm_effect;

    // 콤보스킬
    public const string _complete_condition_skill_prefab = "SkillCombo_Ani";
    /// <summary>
    /// Animator of the combo-complete banner. Init takes it from an existing child if there is one,
    /// and ConditionSkillComplete replaces it with a fresh instance on each completion.
    /// </summary>
    private Animator _complete_condition_skill;
    private GameObject _complete_condition_skill_position;
    // 초대버튼
    GameObject _invite_object;

    // 체크박스
    UIToggle _replay_checkbox;
    public UIToggle p_replay_checkbox { get { return _replay_checkbox; } }
    UIToggle _resurrection_checkbox;

    // ---------------------------------------------------
    void Awake()
    {
        // Buttons are numbered from 1 to match the child names Skill1 to Skill6, so list position
        // i holds _index i + 1. RunSkill and GetSkill search by _index, while InitPlayerHeroData
        // and UpdateHotKey use list positions.
        for (int i = 1; i <= _SKILL_COUNT; i++)
        {
            GameObject btn = fcGameObject.FindChild(gameObject, "Skill" + i.ToString());
            fcUIB_SkillButton script = btn.AddComponent<fcUIB_SkillButton>();
            script._index = i;
            _skill_Buttons.Add(new fcSkilButtonInfo(script, null));
        }

        fcGameObject.FindComponent(gameObject, "MissionProgress", ref _mission_progress);
        fcGameObject.FindComponent(gameObject, "PartyPlayerInfo_ScrollView", ref _party_player_info);

        // Order matters below, because later lookups read children of _return_button,
        // _reward_box_dp and _go_potion, so those objects must be assigned first.
        _go_normal_attack = fcUIEventButton.EventClick(gameObject, _BTN_norma_attack, fcE_SOUND_TYPE.Button);
        _reward_box = fcUIEventButton.EventClick(gameObject, _BTN_DropItem, fcE_SOUND_TYPE.Button);
        _return_button = fcUIEventButton.EventClick(gameObject, _BTN_Return, fcE_SOUND_TYPE.Button);
        _go_potion = fcUIEventButton.EventClick(gameObject, _btn_potion, fcE_SOUND_TYPE.Button);
        _go_battle_state = fcUIEventButton.EventPressUp(gameObject, _btn_battle_state, fcE_SOUND_TYPE.Button);

        // The auto-target and auto-skill buttons carry a UIToggle whose value is also set from
        // code in Init, AutoSkillAndResurrection and _AutoMove. Each button also gets a 0.5 second
        // fcUIButtonDelay.
        GameObject auto_obj = fcUIEventButton.EventClick(gameObject, _btn_auto, fcE_SOUND_TYPE.Button);
        _toggle_auto = auto_obj.GetComponent<UIToggle>();
        fcUIButtonDelay button_delay_1 = auto_obj.AddComponent<fcUIButtonDelay>();
        button_delay_1.p_delay = 0.5f;

        auto_obj = fcUIEventButton.EventClick(gameObject, _btn_auto_skill, fcE_SOUND_TYPE.Button);
        _toggle_auto_skill = auto_obj.GetComponent<UIToggle>();
        button_delay_1 = auto_obj.AddComponent<fcUIButtonDelay>();
        button_delay_1.p_delay = 0.5f;


        // The retarget button gets the same 0.5 second delay component, which is separate from the
        // 0.3 second gate inside ChangeTarget.
        _go_target_change = fcUIEventButton.EventClick(gameObject, _reselect_target, fcE_SOUND_TYPE.Button);
        fcUIButtonDelay button_delay = _go_target_change.AddComponent<fcUIButtonDelay>();
        if(button_delay != null)
        {
            button_delay.p_delay = 0.5f;
        }

        // Stays hidden until DropItemUpdateList sees 20 or more drop entries.
        _max_icon = fcGameObject.FindChild(gameObject, "MaxIcon");
        _max_icon.SetActive(false);

        _reward_box_dp = fcGameObject.FindChild(gameObject, "DropItemInfoDP");

        fcGameObject.FindComponent(_return_button, "LabelReturn", ref _return_label);
        fcGameObject.FindComponent(_return_button, "Background", ref _return_sprite);


        // The item count and gold labels sit beside DropItemInfoDP under its parent, not inside
        // it.
        fcGameObject.FindComponent(_reward_box_dp.transform.parent.gameObject, "ItemCount", ref _item_count);
        fcGameObject.FindComponent(_reward_box_dp.transform.parent.gameObject, "GoldMount", ref _gold_mount);

        GameObject drop_item_box = fcGameObject.FindChild(gameObject, "DropItemBox");
        _drop_box_scale = drop_item_box.GetComponent<TweenScale>();
        if (_drop_box_scale == null)
        {
            _drop_box_scale = drop_item_box.AddComponent<TweenScale>();
        }
        // Sets up a one-shot bounce from 110% down to normal size over half a second. DropBoxAni
        // resets and replays it on each drop.
        _drop_box_scale.from = new Vector3(1.1f, 1.1f, 1.0f);
        _drop_box_scale.to = new Vector3(1, 1, 1);
        _drop_box_scale.duration = 0.5f;
        _drop_box_scale.method = UITweener.Method.BounceIn;
        _drop_box_scale.style = UITweener.Style.Once;

        // drop_item_box is reused to step down to the button child, whose Background sprite is
        // switched between the RewardBox sprites and BoxDisable.
        drop_item_box = fcGameObject.FindChild(drop_item_box, _BTN_DropItem);
        fcGameObject.FindComponent(drop_item_box, "Background", ref _drop_box);

        // The return gauge starts hidden, and only the Return AI state branch in Update shows it.
        _return_slider_obj = fcGameObject.FindChild(gameObject, "ReturnGaugeInfo");
        fcGameObject.FindComponent(_return_slider_obj, "ReturnLabel", ref _return_slider_label);
        fcGameObject.FindComponent(_return_slider_obj, "ReturnBar", ref _return_slider);
        _return_slider_obj.SetActive(false);

        fcGameObject.FindComponent(_go_potion, "Cooltime", ref _potion_cooltime);
        fcGameObject.FindComponent(_go_potion, "LabelCooltime", ref _lbl_potion_cooltime);

        _go_round = fcGameObject.FindChild(gameObject, "Round");

        // The invite button starts hidden and is shown only through ShowInviteButton.
        _invite_object = fcUIEventButton.EventClick(gameObject, _btn_invite, fcE_SOUND_TYPE.Button);
        if (_invite_object != null)
        {
            _invite_object.SetActive(false);
        }

        // The replay checkbox value comes from the saved auto-restart setting for the selected
        // mission's sub type. Init decides whether the checkbox is visible.
        fcGameObject.FindComponent(gameObject, "ReplayCheckBox", ref _replay_checkbox);
        _replay_checkbox.value = fcSingleton<fcUserConfig>.Instance.GetMissionAutoRestart(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._sub_mission_type);
        _replay_checkbox.gameObject.SetActive(false);

        // The resurrection checkbox is also registered for clicks under its own name, and those
        // clicks take the _btn_auto_resurrection branch of Event_Click.
        fcGameObject.FindComponent(gameObject, _btn_auto_resurrection, ref _resurrection_checkbox);
        fcUIEventButton.EventClick(gameObject, _btn_auto_resurrection, fcE_SOUND_TYPE.Button);
        _resurrection_checkbox.gameObject.SetActive(false);

        // Must run last in Awake, because it reads the potion, normal attack, retarget and battle
        // state buttons and every skill button found above.
        UpdateHotKey();
    }
    // ---------------------------------------------------
    public void Init(fcUIB_Battle parant)
    {
        // The mission progress, round label and per-mission layout all depend on
        // fcBattleManager._mission_data. With no mission data, only the common refreshes after the
        // switch run.
        _parent = parant;

        if (p_mission_progress != null)
        {
            p_mission_progress.SetMissionRewardInfo();
        }

        // UpdateRound reads _mission_data without a null check, so it is called here only when
        // mission data is set.
        if (fcSingleton<fcBattleManager>.Instance._mission_data != null)
        {
            UpdateRound();
        }

        // Runs for every mission type, although Update only ticks the battle zone in BattleZone
        // and GuildMatch.
        _battle_zone.Init(parant.gameObject);

        if (_return_slider_obj != null)
        {
            _return_slider_obj.SetActive(false);
        }

        // Everything mission-specific starts hidden here, and each case below turns back on only
        // what that mission type uses. A type with no case, and GuildRaid, keep this hidden
        // baseline; the auto-skill toggle is the exception and is handled just below.
        if (fcSingleton<fcBattleManager>.Instance._mission_data != null)
        {
            if (_return_button != null)
            {
                _return_button.SetActive(false);
            }

            _go_potion.SetActive(false);
            _go_battle_state.SetActive(false);

            _drop_box_scale.gameObject.SetActive(false);
            _go_round.SetActive(false);

            // The auto-target toggle mirrors the saved p_auto_target_battle setting.
            _toggle_auto.value = fcSingleton<fcUserConfig>.Instance.p_auto_target_battle;
            _toggle_auto_skill.gameObject.SetActive(false);

            // The auto-skill toggle appears only when the AutoSkill content is on and the player
            // may use it. Its value is forced off below the required hero level or when
            // CheckAutoSkill fails, and otherwise mirrors the saved setting for this sub mission
            // type.
            if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.AutoSkill) &&
                fcSingleton<fcPlayerInfo>.Instance.IsUseAutoSkill())
            {
                _toggle_auto_skill.gameObject.SetActive(true);

                if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._use_auto_skill_level)
                {
                    _toggle_auto_skill.value = false;
                }
                else if (fcSingleton<fcPlayerInfo>.Instance.CheckAutoSkill())
                {
                    _toggle_auto_skill.value = fcSingleton<fcUserConfig>.Instance.GetAutoSkill(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type);
                }
                else
                {
                    _toggle_auto_skill.value = false;
                }
            }

            switch (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type)
            {
                case fcE_MISSION_TYPE.Normal:
                case fcE_MISSION_TYPE.Treasure:
                case fcE_MISSION_TYPE.DailyDungeon:
                    _drop_box_scale.gameObject.SetActive(true);
                    _go_potion.SetActive(true);
                    // The replay checkbox needs both the mission allowing auto restart and
                    // tutorial step 11 being complete. The same test is repeated in the Raid,
                    // BattleZone and EndlessDungeon cases.
                    if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data.IsMissionAutoRestart() &&
                        fcSingleton<fcTutorialManager>.Instance.IsComplete(11))
                    {
                        _replay_checkbox.gameObject.SetActive(true);
                    }
                    break;

                case fcE_MISSION_TYPE.Raid:
                    _drop_box_scale.gameObject.SetActive(true);
                    _go_potion.SetActive(true);
                    _go_battle_state.SetActive(true);
                    if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data.IsMissionAutoRestart() &&
                        fcSingleton<fcTutorialManager>.Instance.IsComplete(11))
                    {
                        _replay_checkbox.gameObject.SetActive(true);
                    }
                    if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data.MissionAutoResurrection())
                    {
                        _resurrection_checkbox.gameObject.SetActive(true);
                    }
                    break;

                case fcE_MISSION_TYPE.BattleZone:
                    // The return button starts enabled and white here, and Update recolours it and
                    // tracks return progress on each frame.
                    _return_sprite.color = Color.white;
                    _return_button.SetActive(true);
                    _go_battle_state.SetActive(true);
                    _drop_box_scale.gameObject.SetActive(true);
                    _is_return_progress = false;
                    if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data.IsMissionAutoRestart() &&
                        fcSingleton<fcTutorialManager>.Instance.IsComplete(11))
                    {
                        _replay_checkbox.gameObject.SetActive(true);
                    }
                    if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data.MissionAutoResurrection())
                    {
                        _resurrection_checkbox.gameObject.SetActive(true);
                    }
                    break;

                case fcE_MISSION_TYPE.WorldBoss:
                    {
                        _reward_box_dp.SetActive(false);

                        // The parent's world boss UI is moved to the local position of the
                        // WorldbossUIPos marker child.
                        GameObject ui_pos = fcGameObject.FindChild(gameObject, "WorldbossUIPos");
                        parant.p_go_worldboss_ui.transform.localPosition = ui_pos.transform.localPosition;
                    }
                    break;

                case fcE_MISSION_TYPE.DeathMatch:
                    _reward_box_dp.SetActive(false);
                    _go_battle_state.SetActive(true);
                    break;

                case fcE_MISSION_TYPE.TrainingZone:
                    _reward_box_dp.SetActive(false);
                    _go_battle_state.SetActive(true);
                    // Setting up a training zone also registers the player's hero with
                    // fcTrainingzoneManager.
                    fcSingleton<fcTrainingzoneManager>.Instance.EnterHero(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero);
                    break;

                case fcE_MISSION_TYPE.EndlessDungeon:
                    _go_round.SetActive(true);
                    _drop_box_scale.gameObject.SetActive(true);
                    if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data.IsMissionAutoRestart() &&
                        fcSingleton<fcTutorialManager>.Instance.IsComplete(11))
                    {
                        _replay_checkbox.gameObject.SetActive(true);
                    }
                    break;

                case fcE_MISSION_TYPE.GuildMatch:
                    _return_sprite.color = Color.white;
                    _return_button.SetActive(true);
                    _go_battle_state.SetActive(true);
                    _is_return_progress = false;

                    // The tower list is looked up only here. It is then built and filled with each
                    // floor value from the guild's tower info.
                    fcGameObject.FindComponent(gameObject, "TowerInfo_ScrollView", ref _tower_info);
                    _tower_info.CreateTower();
                    foreach (int floor in fcSingleton<fcPlayerInfo>.Instance.p_guild_info._tower_info.Values)
                    {
                        _tower_info.SetTowerInfo(floor);
                    }

                    break;

                case fcE_MISSION_TYPE.GuildRaid:
                    break;
            }
        }

        // These refreshes run for every mission type. UpdateDropBox only schedules its work 0.2
        // seconds later.
        ResetUILabel();
        InitPlayerHeroData();
        UpdateList();
        UpdatePotion();
        UpdateDropBox();

        // If the scene already holds a combo banner under SkillCombo_Position, its Animator is
        // kept and the banner stays hidden until ConditionSkillComplete shows it.
        _complete_condition_skill_position = fcGameObject.FindChild(parant.gameObject, "SkillCombo_Position");
        if (_complete_condition_skill_position != null)
        {
           
            GameObject go = fcGameObject.FindChild(_complete_condition_skill_position, _complete_condition_skill_prefab);
            if (go != null)
            {
                _complete_condition_skill = go.GetComponentInChildren<Animator>();
                _complete_condition_skill.gameObject.SetActive(false);
            }
        }

        // Creates one party entry for each member in the battle UI's party dictionary.
        foreach (fcCharacter character in fcSingleton<fcUIManager>.Instance.p_battle_ui.p_party_member.Values)
        {
            _party_player_info.CreatePartyPlayerInfo(character);
        }

        // Repeats the level check after the switch so the auto-skill toggle is off below the
        // required level, even when the mission data block did not run.
        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._use_auto_skill_level)
        {
            _toggle_auto_skill.value = false;
        }
    }
    // 영웅 데이터 초기화
    public void InitPlayerHeroData()
    {
        // Clears every button's skill and targeting effect, then assigns the hero's battle skills.
        // The skill at position 9 goes to the last button (list position 5), and any other
        // non-passive skill goes to the list position equal to its skill_position, which therefore
        // has to be 0 to 5. The method finishes by scheduling a drop box refresh.
        fcCharacter character = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero;

        for (int i = 0; i < _SKILL_COUNT; i++)
        {
            _skill_Buttons[i].info.SetData(null);
            if (_skill_Buttons[i].eo != null)
            {
                Destroy(_skill_Buttons[i].eo.gameObject);
                _skill_Buttons[i].eo = null;
            }
        }

        int idx = 0;
        foreach (fcSkill skilinfo in character.p_battle_skill_list.Values)
        {
            // 무기스킬
            if (skilinfo.skill_position == 9)
            {
                // Assigned whether or not the skill is passive.
                _skill_Buttons[5].info.SetData(skilinfo);
            }

            // For example, a non-passive skill with skill_position 2 lands in list position 2,
            // which is the button named Skill3 with _index 3.
            if (skilinfo.p_skill_type != fcE_SKILL_TYPE.Passive && idx < 6 &&
                skilinfo.skill_position != 9)
            {
                _skill_Buttons[skilinfo.skill_position].info.SetData(skilinfo);
            }
        }

        UpdateDropBox();
    }
    // 캐릭터 정보 업데이트
    public void UpdatePlayerInfo(fcCharacter info)
    {
        // Only the player's own hero, matched by uid, affects the potion alarm. The alarm appears
        // while the hero is alive, HP is below 20% of max and at least one potion remains; with
        // max HP 500, for instance, it shows below 100 HP. In every other case an existing alarm
        // effect is destroyed.
        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Uid == info.p_Uid)
        {
            if (info.p_hp < info.p_max_hp * 0.2f && info.p_live)
            {
                if (_eo_potion_alarm == null && fcSingleton<fcBattleManager>.Instance.p_potion_count > 0)
                {
                    _eo_potion_alarm = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.PotionAlarm,
                        _go_potion,
                        _EFFECT_DEPTH,
                        1.0f);
                }
            }
            else
            {
                if (_eo_potion_alarm != null)
                {
                    Destroy(_eo_potion_alarm.gameObject);
                }
            }
        }
    }
    // 출정 화면 UI 숨기기
    public void HideUI()
    {
        // Hides each skill button and destroys its effects, then hides the mission progress,
        // attack, reward, return, potion, battle state, auto toggle and retarget widgets. The
        // round label, invite button and checkboxes are not touched here.
        foreach(fcSkilButtonInfo btn in _skill_Buttons)
        {
            btn.info.gameObject.SetActive(false);

            if(btn.eo != null)
            {
                Destroy(btn.eo.gameObject);
            }

            if(btn.condition_eo != null)
            {
                Destroy(btn.condition_eo.gameObject);
            }
        }

        p_mission_progress.gameObject.SetActive(false);
        _go_normal_attack.SetActive(false);
        _reward_box_dp.SetActive(false);
        _drop_box_scale.gameObject.SetActive(false);
        _return_button.SetActive(false);
        _go_potion.SetActive(false);
        _go_battle_state.SetActive(false);
        _toggle_auto.gameObject.SetActive(false);
        _toggle_auto_skill.gameObject.SetActive(false);
        _go_target_change.SetActive(false);
    }
    // 내 스킬버튼 이펙트
    public void SkillButtonEffect(fcSkill skill)
    {
        // Clears the highlight on every button, then highlights only the button holding skill.
        // Passing null, as NormalAttack and OnGameResultShow do, just clears them all.
        foreach(fcSkilButtonInfo btn in _skill_Buttons)
        {
            if(btn.eo != null)
            {
                Destroy(btn.eo.gameObject);
                btn.eo = null;
            }

            if(skill != null && btn.info.p_skill_info == skill)
            {
                btn.eo = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.UISkillButton,
                    btn.info.gameObject, _EFFECT_DEPTH, 1.0f);
            }
        }
    }
    // 조건부 스킬 사용 가능 여부 체크
    public void ConditionSkillEffect()
    {
        foreach (fcSkilButtonInfo btn in _skill_Buttons)
        {
            // A button keeps its combo effect while it holds a condition skill that
            // IsUsefulSkillToTarget accepts. The effect is created only when absent, so repeated
            // calls do not stack effects, and it is destroyed as soon as the test fails.
            if (btn.info.p_skill_info != null && btn.info.p_is_condition_skill && btn.info.p_skill_info.IsUsefulSkillToTarget())
            {
                if(btn.condition_eo == null)
                {
                    btn.condition_eo = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.ConditionSkill,
                        btn.info.gameObject, _EFFECT_DEPTH, 1.0f);
                }
            }
            else
            {
                if (btn.condition_eo != null)
                {
                    Destroy(btn.condition_eo.gameObject);
                    btn.condition_eo = null;
                }
            }
        }
    }
    // 콤보스킬 시전 완료
    public void ConditionSkillComplete(fcSkill used_skill)
    {
        // Shows the combo-complete banner for each button holding used_skill, so a skill that is
        // on no button shows nothing.
        foreach(fcSkilButtonInfo btn in _skill_Buttons)
        {
            if(btn.info.p_skill_info == used_skill)
            {
                if(_complete_condition_skill != null)
                {
                    // DestroyImmediate is needed here because Unity then reports the destroyed
                    // component as null straight away, so the next check rebuilds the banner in
                    // this same call. With a deferred Destroy the reference would still compare
                    // non-null and the rebuild would be skipped.
                    DestroyImmediate(_complete_condition_skill.gameObject);
                }

                if (_complete_condition_skill == null && _complete_condition_skill_position != null)
                {
                    // Creates a new instance of the banner prefab under the position marker, with
                    // the ComboSkill effect on it at depth 20 instead of _EFFECT_DEPTH.
                    GameObject i = fcSingleton<fcUIManager>.Instance.CreateUI(_complete_condition_skill_position.transform, _complete_condition_skill_prefab);

                    fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.ComboSkill, i, 20);

                    _complete_condition_skill = i.GetComponentInChildren<Animator>();
                }

                if (_complete_condition_skill != null)
                {
                    fcSingleton<fcUIManager>.Instance.SetUILabel(_complete_condition_skill.gameObject, "Title", "GT_Complete_Condition_Skill", true);

                    // 애니메이션 한번만 동작되도록 처리
                    AnimatorStateInfo stateInfo = _complete_condition_skill.GetCurrentAnimatorStateInfo(0);
                    // Rebind resets the animator, and Play restarts its current state from
                    // normalized time 0, so the banner animation plays once from its start on
                    // every completion.
                    _complete_condition_skill.Rebind();
                    _complete_condition_skill.Play(stateInfo.shortNameHash, -1, 0.0f);

                    _complete_condition_skill.gameObject.SetActive(true);
                }
            }
        }
    }
    // 스킬 실행
    public void RunSkill(int index)
    {
        // Searches by the 1-based _index, not by list position. An index with no matching button
        // does nothing.
        fcSkilButtonInfo Btn = _skill_Buttons.Find(item => item.info._index == index);
        if(Btn == null || Btn.info == null)
        {
            return;
        }

        Btn.info.Run();
    }
    // 스킬 정보 반환
    public fcSkill GetSkill(int index)
    {
        // Uses the same lookup as RunSkill and returns null for an unknown index.
        fcSkilButtonInfo btn = _skill_Buttons.Find(item => item.info._index == index);
        if(btn == null)
        {
            return null;
        }

        return btn.info.p_skill_info;
    }
    // 클릭이벤트
    void Event_Click(string strName)
    {
        // Dispatches on the button name. AutoMove, UsePotion and ReturnHome also call it directly
        // so that they reuse the same checks as a tap.
        if (strName == _BTN_norma_attack)
        {
            NormalAttack();
        }
        else if (strName == _BTN_DropItem)
        {
            _parent.p_drop_item_info.Show(true, true);
        }
        else if (strName == _BTN_Return)
        {
            // The return request is sent only while the hero reports IsReturnEnable; otherwise the
            // tap is ignored.
            if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.IsReturnEnable())
                fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_BattleZoneReturnReq();
        }
        else if (strName == _btn_potion)
        {
            // Potion taps do nothing in BattleZone. The press effect plays before the count check,
            // so a tap with no potions still animates, and a count of zero shows the empty-potion
            // notice instead of sending a request.
            if (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.BattleZone)
            {
                return;
            }

            fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.NormalAttackButton,
                _go_potion,
                _EFFECT_DEPTH);

            if (fcSingleton<fcBattleManager>.Instance.p_potion_count == 0)
            {
                fcGameText.SetText("GT_Empty_Potion");
                fcSingleton<fcUIManager>.Instance.p_Notify.AddMessage(fcGameText.p_temp_text, fcColor._color_Battle_message, 5, 0);
                return;
            }

            fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_UsePotionReq();
        }
        else if (strName == _btn_auto)
        {
            // _AutoMove flips and saves the auto-target setting first, so the request carries the
            // new value.
            _AutoMove();
            fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_AutoTargetReq(fcSingleton<fcUserConfig>.Instance.p_auto_target_battle);
        }
        else if (strName == _btn_auto_skill)
        {
            // The auto-skill checks run in this order: hero level, content switch, a positive
            // auto-battle point on the mission, the player's battle point for the mission deck,
            // then CheckAutoSkill. Only the level and battle-point failures reset the toggle and
            // show a message.
            if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._use_auto_skill_level)
            {
                _toggle_auto_skill.value = false;
   
                string msg = fcSingleton<fcGameText>.Instance.GetText("GT_Not_Use_Auto_Skill_Level");
                // The {Level} placeholder is replaced with the required hero level.
                msg = msg.Replace("{Level}", fcSingleton<fcDataManager>.Instance._other_data._use_auto_skill_level.ToString());
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(msg, fcE_MESSAGE_BOX_TYPE.OK);

                return;
            }

            if (!fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.AutoSkill))
            {
                return;
            }

            // 최소 재공방지
            if (fcSingleton<fcBattleManager>.Instance._mission_data._auto_battle_point <= 0)
            {
                return;
            }

            int div = fcSingleton<fcPlayerInfo>.Instance.GetBattlePoint(fcSingleton<fcBattleManager>.Instance._mission_data._deck_type);

            // For example, with an auto-battle point of 50000 and a deck battle point of 42000,
            // the toggle is turned off and the message shows both figures formatted by
            // GetNumberComma.
            if (div < fcSingleton<fcBattleManager>.Instance._mission_data._auto_battle_point)
            {
                _toggle_auto_skill.value = false;

                string msg = fcSingleton<fcGameText>.Instance.GetText("GT_Not_Use_Auto_Skill");
                msg = msg + "\n(" + fcSingleton<fcGameText>.Instance.GetText("GT_MyBattlePoint") + ")";
                msg = msg.Replace("{Point}", fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcBattleManager>.Instance._mission_data._auto_battle_point));
                msg = msg.Replace("{MyPoint}", fcSingleton<fcGameText>.Instance.GetNumberComma(div));

                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(msg, fcE_MESSAGE_BOX_TYPE.OK);

                return;
            }

            if (!fcSingleton<fcPlayerInfo>.Instance.CheckAutoSkill())
            {
                return;
            }

            // The request asks for the opposite of the saved auto-skill state and always sends
            // false for resurrection. The saved state is written by AutoSkillAndResurrection and
            // _AutoMove, not here.
            if (!fcSingleton<fcUserConfig>.Instance.GetAutoSkill(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type))
            {
                fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_AutoSkillReq(true, false);
            }
            else
            {
                fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_AutoSkillReq(false, false);
            }
        }
        else if(strName == _btn_invite)
        {
            _parent.ShowTrainingZoneInvite();
        }
        else if(strName == _reselect_target)
        {
            ChangeTarget();
        }
        else if(strName == _btn_auto_resurrection)
        {
            // Turning resurrection on also requests auto skill on, while turning it off keeps the
            // saved auto-skill value. Saved resurrection false with auto skill false sends (true,
            // true); saved resurrection true with auto skill true sends (true, false).
            bool is_auto_resurrection = !fcSingleton<fcUserConfig>.Instance.GetAutoResurrection(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type);
            bool is_auto_skill = fcSingleton<fcUserConfig>.Instance.GetAutoSkill(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type);
            fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_AutoSkillReq(is_auto_resurrection ? is_auto_resurrection : is_auto_skill, is_auto_resurrection);
        }
    }
    /// <summary>
    /// Writes the auto-resurrection and auto-skill flags to fcUserConfig for the current sub
    /// mission type and mirrors them on the toggles. Resurrection on forces the saved auto skill
    /// on, but the auto-skill toggle only shows on if the hero meets the level. Auto skill on in
    /// turn forces and saves auto-target. When auto skill is off, neither the auto-skill toggle nor
    /// auto-target is changed here.
    /// </summary>
    public void AutoSkillAndResurrection(bool is_auto_skill, bool is_auto_resurrection)
    {
        _resurrection_checkbox.value = is_auto_resurrection;

        fcSingleton<fcUserConfig>.Instance.SaveAutoResurrection(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type, is_auto_resurrection);
        if (is_auto_resurrection)
        {
            if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level >= fcSingleton<fcDataManager>.Instance._other_data._use_auto_skill_level)
            {
                _toggle_auto_skill.value = true;
            }
            else
            {
                _toggle_auto_skill.value = false;
            }

            is_auto_skill = true;
        }

        fcSingleton<fcUserConfig>.Instance.SaveAutoSkill(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type, is_auto_skill);
        if (is_auto_skill)
        {
            fcSingleton<fcUserConfig>.Instance.p_auto_target_battle = true;
            _toggle_auto.value = true;
            fcSingleton<fcUserConfig>.Instance.SaveAutoTargetBattle();
        }
    }
    // 오토 이동
    private void _AutoMove()
    {
        // Flips auto-target, then switches auto skill and auto resurrection off, both in config
        // and on their toggles, if they were on. This happens whichever way auto-target was
        // flipped, and the auto-target value is saved last.
        fcSingleton<fcUserConfig>.Instance.p_auto_target_battle = !fcSingleton<fcUserConfig>.Instance.p_auto_target_battle;

        if (fcSingleton<fcUserConfig>.Instance.GetAutoSkill(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type))
        {
            fcSingleton<fcUserConfig>.Instance.SaveAutoSkill(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type, false);
            _toggle_auto_skill.value = false;
        }

        if(fcSingleton<fcUserConfig>.Instance.GetAutoResurrection(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type))
        {
            fcSingleton<fcUserConfig>.Instance.SaveAutoResurrection(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type, false);
            _resurrection_checkbox.value = false;
        }

        fcSingleton<fcUserConfig>.Instance.SaveAutoTargetBattle();
    }
    // Press 이벤트
    private void Event_Press(string name)
    {
        // Shows the battle score while the battle state button is held, and Event_Up hides it
        // again. Neither method uses the name argument.
        _parent.ShowBattleScore(true);
    }
    // PressUp 이벤트
    private void Event_Up(string name)
    {
        _parent.ShowBattleScore(false);
    }
    // 기본 공격
    public void NormalAttack()
    {
        // Cancels any readied skill and its guide line and clears the skill highlights first. A
        // tap on attack therefore always drops a pending skill choice, even while the 0.3 second
        // gate blocks the request.
        SkillButtonEffect(null);
        fcSingleton<fcPlayerInfo>.Instance.p_ready_skill = null;
        fcSingleton<fcSkillGuideLine>.Instance.Hide(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero);
        fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.NormalAttackButton,
            _go_normal_attack,
            _EFFECT_DEPTH);

        if (_enable_normal_attack)
        {
            fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_NormalAttackTargetReq();
            // Invoke looks the method up by its string name, so renaming EnableNormalAttack
            // without changing this string stops the gate from reopening.
            Invoke("EnableNormalAttack", 0.3f);
            _enable_normal_attack = false;
        }
    }

    private void EnableNormalAttack()
    {
        _enable_normal_attack = true;
    }
    // 타겟 변경
    public void ChangeTarget()
    {
        fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.NormalAttackButton,
            _go_target_change,
            _EFFECT_DEPTH);

        if(_enable_change_target)
        {
            fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_SetNextTargetReq(fcSingleton<fcUIManager>.Instance.IsVirtualMove());
            // The string must match the method name EanbleChangeTarget exactly, spelling included.
            Invoke("EanbleChangeTarget", 0.3f);
            _enable_change_target = false;
        }
    }

    private void EanbleChangeTarget()
    {
        _enable_change_target = true;
    }
    // 오토이동
    public void AutoMove()
    {
        // Flips the toggle from code before reusing the click path, so a call here behaves like a
        // tap on the auto button.
        _toggle_auto.value = !_toggle_auto.value;

        Event_Click(_btn_auto);
    }
    // 드랍아이템 갱신
    public void DropItemUpdateList()
    {
        UpdateList();
        // The MAX icon counts list entries, not summed item counts, so 20 entries show it no
        // matter how large the total from UpdateList is.
        _max_icon.SetActive(fcSingleton<fcPlayerInfo>.Instance.p_drop_item_list.Count >= 20);
    }
    // 드랍 박스 이펙트
    public void DropBoxAni(fcE_ITEM_GRADE grade)
    {
        // The bounce plays on every drop, but the sprite, hit effect and aura change only when
        // grade beats the current maximum. Grades below Epic map to RewardBox followed by
        // (int)grade + 1, so an int value of 2 gives RewardBox3, and Epic or higher gives
        // RewardBox4.
        _drop_box_scale.ResetToBeginning();
        _drop_box_scale.Play(true);

        if (_max_grade < grade)
        {
            _max_grade = grade;
            int sprite_idx = 1;
            if (grade >= fcE_ITEM_GRADE.Epic)
            {
                sprite_idx = 4;
            }
            else
            {
                sprite_idx = (int)grade + 1;
            }
            _drop_box.spriteName = "RewardBox" + sprite_idx;
            // The battle zone keeps the normal sprite name even when the box is switched to
            // BoxDisable below.
            p_battle_zone.p_backup_box_sprite = "RewardBox" + sprite_idx;

            // 최대 이윤 도달해도 빈박스로 표시하도록 처리
            if (fcSingleton<fcBattleManager>.Instance._mission_data != null)
            {
                if (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.BattleZone &&
                    !fcSingleton<fcBattleManager>.Instance.p_is_able_reward_battle_zone)
                {
                    _drop_box.spriteName = "BoxDisable";
                }
            }

            fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.UIGetItemHit,
                _reward_box,
                _EFFECT_DEPTH);

            // An Epic-or-better drop destroys any existing aura before creating a new one, so this
            // field tracks a single aura.
            if (grade >= fcE_ITEM_GRADE.Epic)
            {
                if (_eo_drop_box_aura != null)
                {
                    Destroy(_eo_drop_box_aura.gameObject);
                }
                _eo_drop_box_aura = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.UIGetItemAura,
                    _reward_box,
                    _EFFECT_DEPTH);
            }
        }
    }
    // 드랍 박스 갱신
    public void UpdateDropBox()
    {
        // 바로 호출하면 에러
        Invoke("Delay_UpdateDropBox", 0.2f);
        return;
    }
    /// <summary>
    /// Runs 0.2 seconds after UpdateDropBox through an Invoke by name. It rebuilds _max_grade from
    /// Common using only the Item-type entries of the drop list, so it can also lower the grade
    /// after the list shrinks. It then picks the sprite and aura by the same rules as DropBoxAni.
    /// </summary>
    private void Delay_UpdateDropBox()
    {
        _max_grade = fcE_ITEM_GRADE.Common;
        foreach (fcRewardData reward_data in fcSingleton<fcPlayerInfo>.Instance.p_drop_item_list)
        {
            if (reward_data.type != fcE_REWARD_TYPE.Item)
            {
                continue;
            }

            fcDataInfoItem info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(reward_data.value, fcE_DATAINFO_TYPE.Item);
            // If an item id has no data entry, the method returns at once and leaves the sprite
            // and aura as they were.
            if (info == null)
            {
                return;
            }

            if (info.p_item_grade > _max_grade)
            {
                _max_grade = info.p_item_grade;
            }
        }
       
        int sprite_idx = 1;
        if (_max_grade >= fcE_ITEM_GRADE.Epic)
        {
            sprite_idx = 4;
        }
        else
        {
            sprite_idx = (int)_max_grade + 1;
        }

        _drop_box.spriteName = "RewardBox" + sprite_idx;

        // 최대 이윤 도달해도 빈박스로 표시하도록 처리
        if (fcSingleton<fcBattleManager>.Instance._mission_data != null)
        {
            // In BattleZone, once p_is_able_reward_battle_zone is false, the box shows BoxDisable
            // regardless of grade.
            if (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.BattleZone &&
                !fcSingleton<fcBattleManager>.Instance.p_is_able_reward_battle_zone)
            {
                _drop_box.spriteName = "BoxDisable";
            }
        }

        if (_max_grade >= fcE_ITEM_GRADE.Epic)
        {
            if(_eo_drop_box_aura != null)
            {
                Destroy(_eo_drop_box_aura.gameObject);
            }
            _eo_drop_box_aura = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.UIGetItemAura,
                _reward_box,
                _EFFECT_DEPTH);
        }
    }
    // ---------------------------------------------------
    void Update()
    {
        // Nothing runs until mission data exists. The potion cooldown refreshes only while the
        // potion button is active, and the return logic runs only in BattleZone and GuildMatch.
        if (fcSingleton<fcBattleManager>.Instance._mission_data != null)
        {
            if(_go_potion != null && _go_potion.activeSelf)
            {
                UpdatePotionCooltime();
            }

            switch (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type)
            {
                case fcE_MISSION_TYPE.BattleZone:
                case fcE_MISSION_TYPE.GuildMatch:
                    {
                        _battle_zone.Update();

                        // With no hero, the frame ends here, after the battle zone tick.
                        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero == null)
                        {
                            return;
                        }

                        // The gauge is hidden on every frame and shown again only in the Return
                        // state branch, so it disappears on the first frame after that state ends.
                        _return_slider_obj.SetActive(false);
                        // There are three states: return allowed (button white), returning (gauge
                        // shown), and neither (button grey).
                        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.IsReturnEnable())
                        {
                            _return_sprite.color = Color.white;
                            _return_label.color = Color.white;

                            _is_return_progress = false;

                            // 체력이 25퍼 미만일때
                            int hp = 0;
                            // The alarm threshold is a quarter of max HP, truncated; max HP 1000
                            // gives 250, so the alarm shows at 249 HP. It also shows when rewards
                            // are no longer available in the zone, but never in GuildMatch.
                            if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_max_hp > 0)
                            {
                                hp = (int)(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_max_hp * 0.25f);
                            }

                            if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_hp < hp ||
                                !fcSingleton<fcBattleManager>.Instance.p_is_able_reward_battle_zone)
                            {
                                if (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type != fcE_MISSION_TYPE.GuildMatch)
                                {
                                    if (_return_alarm_effect == null)
                                    {
                                        _return_alarm_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(
                                            fcE_EFFECT_TYPE.ReturnAlarm,
                                            _return_button,
                                            20);
                                    }
                                }
                            }
                            else
                            {
                                if (_return_alarm_effect != null)
                                {
                                    fcSingleton<fcEffectManager>.Instance.DestroyEffect(_return_alarm_effect);
                                    _return_alarm_effect = null;
                                }
                            }

                        }
                        else if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_current_ai_state == fcE_AI_STATE.Return)
                        {
                            if (!_is_return_progress)
                            {
                                _is_return_progress = true;
                                // The first Return frame stores p_ai_param1 as the total, and
                                // later frames compare against that value.
                                _return_total_value = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_ai_param1;
                            }

                            _return_slider_obj.SetActive(true);
                            // For example, a total of 10 with p_ai_param1 now at 4 gives a value
                            // of 0.6 and the label 60 %. The percentage is truncated, not rounded.
                            _return_slider.value = (_return_total_value - fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_ai_param1) / _return_total_value;
                            _return_slider_label.text = ((int)(_return_slider.value * 100)).ToString() + " %";

                            if (_return_alarm_effect != null)
                            {
                                fcSingleton<fcEffectManager>.Instance.DestroyEffect(_return_alarm_effect);
                                _return_alarm_effect = null;
                            }
                        }
                        else
                        {
                            if (_return_alarm_effect != null)
                            {
                                fcSingleton<fcEffectManager>.Instance.DestroyEffect(_return_alarm_effect);
                                _return_alarm_effect = null;
                            }

                            _return_label.color = Color.gray;
                            _return_sprite.color = Color.gray;

                            _is_return_progress = false;
                        }
                    } 
                    break;
            }
        }
    }
    // 언어 변경시에 대응
    public void ResetUILabel()
    {
        // Rewrites every fixed text label from fcGameText. Init calls it once, and calling it
        // again refreshes the texts in place.
        if (_return_label != null)
        {
            _return_label.text = fcSingleton<fcGameText>.Instance.GetText("GT_Battle_Return", true);
        }

        // The battle state button reuses a child named LabelReturn for its score title.
        fcSingleton<fcUIManager>.Instance.SetUILabel(_go_battle_state, "LabelReturn", "GT_Battle_Zone_Score_Title", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(_invite_object, "InviteLabel", "GT_TrainingZone_Management", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Replay", "GT_Mission_Restart", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Resurrection", "GT_Mission_Resurrection", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_auto_skill, "GT_Battle_UI_AutoSkill", true);
        
    }
    // 아이템 획득정보 UI 갱신
    public void UpdateList()
    {
        // Sums count over every non-null drop entry, whatever its reward type; entries of 2 and 3,
        // for example, show 5. Gold is shown separately from p_drop_gold.
        int item_count = 0;
        foreach (fcRewardData reward in fcSingleton<fcPlayerInfo>.Instance.p_drop_item_list)
        {
            if (reward == null)
            {
                continue;
            }

            item_count += reward.count;
        }
        _item_count.text = item_count.ToString();
        _gold_mount.text = fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.p_drop_gold);
    }
    // 포션 개수 갱신
    public void UpdatePotion()
    {
        // Writes the current potion count into the potion button's LabelReturn child.
        fcSingleton<fcUIManager>.Instance.SetUILabel(_go_potion, "LabelReturn", fcSingleton<fcBattleManager>.Instance.p_potion_count.ToString(), false);
    }
    // 포션 사용 
    public void UsePotion()
    {
        // Goes through Event_Click so that the BattleZone and empty-stock checks apply just as
        // they do for a tap.
        Event_Click(_btn_potion);
    }
    // 포션 쿨타임
    private void UpdatePotionCooltime()
    {
        // The cooldown display updates only while the battle room is in the Run state.
        if (fcSingleton<fcBattleManager>.Instance.p_battle_room_state != fcE_BATTLEROOM_STATE.Run)
        {
            return;
        }

        int potion_cooltime = 0;

        fcCharacter potion_user = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero;
        bool use_potion_time = potion_user.IsUsePotionTime();
        if (!use_potion_time)
        {
            // Remaining seconds are rounded up; a max of 30 and a current value of 12.3 give
            // Ceil(17.7) = 18, with a fill of 1 - 12.3 / 30 = 0.59.
            potion_cooltime = (int)Mathf.Ceil(potion_user.p_max_potion_cooltime - potion_user.p_current_potion_cooltime);
        }

        if (potion_cooltime > 0)
        {
            _potion_cooltime.fillAmount = (1.0f - (potion_user.p_current_potion_cooltime / potion_user.p_max_potion_cooltime));
            _lbl_potion_cooltime.text = potion_cooltime.ToString();
            _cooltime_done = false;
        }
        else
        {
            _potion_cooltime.fillAmount = 0.0f;
            _lbl_potion_cooltime.text = string.Empty;
        }

        // The ready effect fires on the first frame the potion is usable after a visible cooldown.
        // It also fires once at the start, since _cooltime_done begins as false.
        if(use_potion_time == true && _cooltime_done == false)
        {
            _cooltime_done = true;
            fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.UISkillMaxCooltime, _go_potion, _EFFECT_DEPTH);
        }
    }
    // 미션 클리어 이벤트
    public void OnGameResultShow()
    {
        // Clears the skill highlights and re-evaluates the combo effects, then removes the potion
        // alarm.
        SkillButtonEffect(null);
        ConditionSkillEffect();

        if (_eo_potion_alarm != null)
        {
            Destroy(_eo_potion_alarm.gameObject);
        }
    }
    // 마을귀환
    public void ReturnHome()
    {
        if(fcSingleton<fcBattleManager>.Instance._mission_data == null)
        {
            return;
        }

        // Only BattleZone and GuildMatch have a return. It goes through Event_Click so the
        // IsReturnEnable check still applies.
        if (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.BattleZone ||
            fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.GuildMatch)
        {
            Event_Click(_BTN_Return);
        }
    }
    // 파티원 초대버튼 보이기 처리
    public void ShowInviteButton( bool is_show)
    {
        if(_invite_object != null)
        {
            _invite_object.SetActive(is_show);
        }
    }
    // 자동 전투 버튼 On/Off
    public void ShowAutoSkillButton(bool show)
    {
        _toggle_auto_skill.gameObject.SetActive(show);
    }
    // 라운드 정보 업데이트
    public void UpdateRound()
    {
        // Only EndlessDungeon shows rounds. The label is the current sector index minus one
        // followed by the round text, so a sector index of 3 shows 2 and then the text.
        if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type != fcE_MISSION_TYPE.EndlessDungeon)
        {
            return;
        }

        fcSingleton<fcUIManager>.Instance.SetUILabel(_go_round, "RoundLabel", (fcSingleton<fcBattleManager>.Instance.p_current_sector_index - 1).ToString() + " " + fcSingleton<fcGameText>.Instance.GetText("GT_Round", true), false);
    }
    // 단축키 정보 갱신
    public void UpdateHotKey()
    {
        GameObject obj;
        // Uses the mission selected in fcPlayerInfo rather than fcBattleManager's mission data. In
        // the Tutorial mission the potion and attack key hints stay hidden; elsewhere they follow
        // p_enable_hot_key.
        if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type != fcE_MISSION_TYPE.Tutorial)
        {
            obj = fcGameObject.FindChild(_go_potion, "Direction");
            obj.SetActive(fcSingleton<fcUserConfig>.Instance.p_enable_hot_key);
            obj = fcGameObject.FindChild(_go_normal_attack, "Direction");
            obj.SetActive(fcSingleton<fcUserConfig>.Instance.p_enable_hot_key);
        }
        else
        {
            obj = fcGameObject.FindChild(_go_potion, "Direction");
            obj.SetActive(false);
            obj = fcGameObject.FindChild(_go_normal_attack, "Direction");
            obj.SetActive(false);
        }

        // The retarget and battle state hints follow the setting even in the tutorial.
        obj = fcGameObject.FindChild(_go_target_change, "Direction");
        obj.SetActive(fcSingleton<fcUserConfig>.Instance.p_enable_hot_key);
        obj = fcGameObject.FindChild(_go_battle_state, "Direction");
        obj.SetActive(fcSingleton<fcUserConfig>.Instance.p_enable_hot_key);

        // Each skill button refreshes its own key hint.
        for (int i = 0; i<_SKILL_COUNT; i++)
        {
            _skill_Buttons[i].info.UpdateHotKey();
        }
    }
}
