/*
 * Runs the in-battle HUD scene. Awake finds child widgets by name, builds the managers for damage
 * text, gauges and skill notices, and sets the countdown length from the mission data held by
 * fcBattleManager. The battle control panel is built lazily through p_battle_ui and SetUIType, and
 * many public methods here only forward to that panel. Each frame Update advances the damage and
 * notice managers, the timed event message and, depending on mission type, the countdown label.
 * Other entry points, called by the battle flow, show boss gauges, start and result animations,
 * cut-scene camera masks, PvP and guild team scores, world-boss points and the training-zone
 * observer camera.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class fcUIB_Battle : fcUIScene
{
	/// <summary>
	/// Used both as a child object name for button lookup in Awake and HideUI and as the name
	/// compared in Event_Click, so the prefab child must carry exactly this name.
	/// </summary>
	const string _BTN_Pause 	= "BTN_Pause";
	const string _BTN_Chat		= "BTN_Chat";

	/// <summary>
	/// Created in Awake and ticked from Update; _CloseScene clears it.
	/// </summary>
	fcDamageUIManager 		_damageUIMgr;
	public fcDamageUIManager 	p_damageUIMgr{get{return _damageUIMgr;}}
	
	/// <summary>
	/// Gauge manager for player heroes; UpdateCharacterInfo sends a character here when its data
	/// marks it as a player hero.
	/// </summary>
	fcGageUIManager 		_gageUIMgr;
	public fcGageUIManager		p_gageUIMgr{get{return _gageUIMgr;}}
	
	/// <summary>
	/// Gauge manager for every other character, which UpdateCharacterInfo sends to the else branch.
	/// </summary>
	fcGageUIManager 		_mob_gageUIMgr;
	public fcGageUIManager		p_mob_gageUIMgr{get{return _mob_gageUIMgr;}}

	fcUIInstantManager 			_skill_notify_mgr;
	public fcUIInstantManager		p_skill_notify_mgr{get{return _skill_notify_mgr;}}

	/// <summary>
	/// Local player's info panel, refreshed only when UpdateCharacterInfo receives the local hero.
	/// </summary>
	fcUIB_HeroInfo				_hero_info;
	fcUIB_BuffInfo				_buff_info;
	fcUIB_GameMenu 				_game_menu;
	public fcUIB_GameMenu		p_game_menu{get{return _game_menu;}}

	fcUIB_DropItemInfo 			_drop_item_info;
	public fcUIB_DropItemInfo	p_drop_item_info{get{return _drop_item_info;}}

	fcUIB_Result				_result;
	public fcUIB_Result			p_result{get{return _result;}}

	/// <summary>
	/// Not stored here; reading it goes through p_battle_ui, so it can build the battle panel on
	/// first use.
	/// </summary>
	public fcUIB_MissionProgress p_mission_progress
	{
		get{ return p_battle_ui.p_mission_progress; }
	}

	fcUIB_DropItemMessage		_drop_item_message;
	public fcUIB_DropItemMessage		p_drop_item_message{get{return _drop_item_message;}}

	fcUIB_Worldboss				_worldboss_window;

	public fcUIB_PartyPlayerInfo_ScrollView p_party_player_info
	{
		get{ return p_battle_ui.p_party_player_info; }
	}

	fcUIB_AbnormalInfo 			_abnormal_info;
	public fcUIB_AbnormalInfo	p_abnormal_info{get{return _abnormal_info;}}

	/// <summary>
	/// Full-screen low-HP overlay, toggled by UpdateCharacterInfo and hidden again by HideUI.
	/// </summary>
	UITexture					_damage_effect;

	/// <summary>
	/// Null until ShowBossHP first runs, so every use outside that method checks for null.
	/// </summary>
	fcUIB_BossGageInfo			_boss_hp;
	public fcUIB_BossGageInfo	p_boss_hp{get{return _boss_hp;}}

	/// <summary>
	/// Placeholder child whose parent and local position ShowBossHP copies when it builds the boss
	/// gauge.
	/// </summary>
	GameObject					_boss_hp_ui_pos;
	GameObject					_game_result_ani;
	GameObject 					_go_game_menu;
	GameObject					_go_chat_btn;
	GameObject					_go_chat_notify;

	/// <summary>
	/// Holds whichever start animation StartUI or ReadyUI last built; each of them destroys the
	/// previous one before replacing it.
	/// </summary>
	Animator 					_start_ani;
	public Animator p_start_ani
	{
		get { return _start_ani; }
		set { _start_ani = value; }
	}

	public fcUIB_BattleZone p_battle_zone
	{
		get{ return p_battle_ui.p_battle_zone; }
	}

	fcUIB_CutScene 				_ui_cut_scene;
	
	fcUIG_FadeInOut				_cut_scene_fade;

	UITexture					_time_grade;

	/// <summary>
	/// Elapsed seconds of the current countdown; the timer methods clamp it so it never rises above
	/// _total_play_time.
	/// </summary>
	float 						_normal_play_time = 0f;
	/// <summary>
	/// Countdown limit in seconds, set in Awake from the mission data and replaceable through
	/// SetTotalPlayTime.
	/// </summary>
	float						_total_play_time=0f;

	fcUIB_BattleUI _battle_ui = null;
	/// <summary>
	/// Lazy getter: on first read it calls SetUIType with the stored layout. SetUIType assigns
	/// _battle_ui before it reads p_battle_ui again, so the getter does not recurse.
	/// </summary>
	public fcUIB_BattleUI p_battle_ui
	{
		get{
			if(_battle_ui == null)
			{
				SetUIType(fcSingleton<fcUserConfig>.Instance.p_skill_button_right_pos);
			}
			return _battle_ui;
		}
		set{ _battle_ui = value; }
	}

	/// <summary>
	/// Reports whether the panel exists without creating it, unlike p_battle_ui.
	/// </summary>
	public bool p_battle_ui_active
	{
		get{
			if(_battle_ui == null)
				return false;
			else
				return true;
		}
	}

	public float p_normal_play_time
	{
		get{ return _normal_play_time; }
		set{ _normal_play_time = value; }
	}

	public float p_total_play_time
	{
		get{ return _total_play_time; }
		set{ _total_play_time = value; }
	}

	/// <summary>
	/// World-boss score block; Awake hides it and _SetWorldbossUI shows it only in WorldBoss
	/// missions.
	/// </summary>
	public GameObject p_go_worldboss_ui{get;set;}

	/// <summary>
	/// Prefab names here are used both to create objects and, with ".prefab" added, in
	/// PreloadBattleResource, so renaming one affects both.
	/// </summary>
	string _boss_gage_prefab	= "BossGageInfo";

	string _clear_ani = "Clear_Ani";
	string _dead_ani = "Dead_Ani";

	string _start_ani_name = string.Empty;

	/// <summary>
	/// Keyed by character name; nothing in this class adds to this dictionary.
	/// </summary>
	Dictionary<string, fcCharacter> _party_member = new Dictionary<string, fcCharacter>();
	public Dictionary<string, fcCharacter> p_party_member
	{
		get{ return _party_member; }
		set{ _party_member = value; }
	}

	UILabel _label_time_attack;

	/// <summary>
	/// Awake assumes every named child it looks up exists. The labels, panels and event-message
	/// objects found here are used later without null checks, except for the event message and its
	/// tween.
	/// </summary>
	void Awake()
	{
		// The numeric argument and the prefab name are passed unchanged to the manager
		// constructors.
		_damageUIMgr 			= new fcDamageUIManager(gameObject.transform, 5, "DamageUI");
		_gageUIMgr 				= new fcGageUIManager(gameObject.transform, 1, "SimpleGageInfo");
		_mob_gageUIMgr 			= new fcGageUIManager(gameObject.transform, 5, "MonsterGageInfo");
		_skill_notify_mgr 		= new fcUIInstantManager(gameObject.transform, 3, "SkillNotify");
		_go_game_menu			= fcUIEventButton.EventClick(gameObject, _BTN_Pause, fcE_SOUND_TYPE.Button);
		_go_chat_btn			= fcUIEventButton.EventClick(gameObject, _BTN_Chat, fcE_SOUND_TYPE.Button);
		_go_chat_notify 		= fcGameObject.FindChild(gameObject, "NewMessage");
		// Starts with the new-message badge hidden; Event_Click hides it again when chat opens.
		ShowChatNotify(false);

		fcGameObject.FindComponent<fcUIB_HeroInfo>(gameObject, "CharacterInfo", ref _hero_info);
		fcGameObject.FindComponent<fcUIB_BuffInfo>(gameObject, "BuffInfo", ref _buff_info);
		fcGameObject.FindComponent<fcUIB_DropItemInfo>(gameObject, "DropItemInfo", ref _drop_item_info);
		fcGameObject.FindComponent<fcUIB_GameMenu>(gameObject, "GameMenu", ref _game_menu);
		fcGameObject.FindComponent<fcUIB_Result>(gameObject, "GameResult", ref _result);
		fcGameObject.FindComponent<fcUIB_AbnormalInfo>(gameObject, "AbnormalInfo", ref _abnormal_info);
		fcGameObject.FindComponent<fcUIB_Radar>(gameObject, "Minimap", ref _radar);
		fcGameObject.FindComponent<UITexture>(gameObject, "TimeGrade", ref _time_grade);
		fcGameObject.FindComponent<fcUIB_DropItemMessage> (gameObject, "DropItemMessage", ref _drop_item_message);

		// The overlay texture is created inside the DamageEffect child and kept inactive until HP
		// drops below the threshold in UpdateCharacterInfo.
		GameObject damage_effect = fcGameObject.FindChild(gameObject, "DamageEffect");
		_damage_effect = fcSingleton<fcUIManager>.Instance.CreateTexture(damage_effect, "DamageEffect", fcE_CREATE_TEXTRUE_OPETION.Transparant_With_Alpha_Texture);
		_damage_effect.gameObject.SetActive(false);

		_boss_hp_ui_pos		= fcGameObject.FindChild(gameObject, "BossGagePosition");

		p_go_worldboss_ui = fcGameObject.FindChild(gameObject, "WorldbossUI");
		fcGameObject.FindComponent<UILabel>(p_go_worldboss_ui, "BestPoint_Label", ref _worldboss_best_point);
		fcGameObject.FindComponent<UILabel>(p_go_worldboss_ui, "Point_Label", ref _worldboss_get_point);
		// Template text holding a "{Value}" placeholder; the world-boss methods fill it for both
		// point labels.
		_point_label = fcSingleton<fcGameText>.Instance.GetText("GT_Point", true);
		p_go_worldboss_ui.SetActive(false);

		_go_guildmatch_point_ui = fcGameObject.FindChild(gameObject, "GuildMatchPointUI");
		_go_guildmatch_point_ui.SetActive(false);

		_go_guildmatch_kill_ui = fcGameObject.FindChild(gameObject, "GuildMatchKillUI");
		_go_guildmatch_kill_ui.SetActive(false);

		fcGameObject.FindComponent<UILabel>(gameObject, "TimeAttack", ref _label_time_attack);
		_label_time_attack.gameObject.SetActive(false);

		_normal_play_time = 0f;

		// Reads the mission data now, so fcBattleManager must already hold the current mission
		// when this scene wakes.
		fcDataInfoMission mission_data = fcSingleton<fcBattleManager>.Instance._mission_data;
		int clear_time = fcSingleton<fcDataManager>.Instance._other_data.GetClearTime( mission_data._mission_type, mission_data._sub_mission_type);
		// Versus, endless, guild match and guild battle zone use one clear time for the whole
		// match. Every other mission multiplies it by the number of sectors, so a clear time of
		// 120 with 3 sectors gives 360 seconds.
		if(mission_data._mission_type == fcE_MISSION_TYPE.DeathMatch ||
			mission_data._mission_type == fcE_MISSION_TYPE.EndlessDungeon ||
			mission_data._mission_type == fcE_MISSION_TYPE.GuildMatch ||
			(mission_data._mission_type == fcE_MISSION_TYPE.BattleZone && mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone))
		{
			_total_play_time = clear_time;
		}
		else
		{
			_total_play_time = clear_time * mission_data._sector_index_list.Count;
		}

		// The event message is optional in the prefab; this block and Update check it for null.
		_event_message = fcGameObject.FindChild(gameObject, "EventMessage");
		if(_event_message != null)
		{
			_event_message.SetActive(false);
			fcGameObject.FindComponent<UILabel>(_event_message, "Label", ref _event_text);
			fcGameObject.FindComponent<fcUITween>(_event_message, "Ani", ref _event_msg_tween, true);
			if(_event_msg_tween != null)
			{
				// Reversing the tween at once puts the banner in its hidden pose, so the first
				// SetEventMessage can play it forward.
				_event_msg_tween.Reverse(null);
			}
		}

		// The four guild labels are looked up only in guild modes. SetUITeamScore, UpdateTeamScroe
		// and UpdateTeamKillScroe use them under the same mission checks.
		if(mission_data._mission_type == fcE_MISSION_TYPE.GuildMatch || mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone)
		{
			fcGameObject.FindComponent<UILabel>(gameObject, "MyGuildPoint_Label", ref _guildmatch_red_point);
			fcGameObject.FindComponent<UILabel>(gameObject, "EnemyGuildPoint_Label", ref _guildmatch_blue_point);
			fcGameObject.FindComponent<UILabel>(gameObject, "RedGuildKill_Label", ref _guildmatch_red_kill);
			fcGameObject.FindComponent<UILabel>(gameObject, "BlueGuildKill_Label", ref _guildmatch_blue_kill);
			_guildmatch_red_point.text = "0";
			_guildmatch_blue_point.text = "0";
			_guildmatch_red_kill.text = "0";
			_guildmatch_blue_kill.text = "0";
			SetUITeamScore();
		}
		
		// Training zone and versus instantiate the kill-score prefab inside the child of the same
		// name, then fetch its red and blue labels.
		if(mission_data._mission_type == fcE_MISSION_TYPE.TrainingZone || mission_data._mission_type == fcE_MISSION_TYPE.DeathMatch)
		{
			GameObject go_kill_total_ui = fcGameObject.FindChild(gameObject, _total_kill_count);
			_go_kill_score = fcSingleton<fcUIManager>.Instance.CreateUI(go_kill_total_ui.transform, _total_kill_count);
			fcGameObject.FindComponent<UILabel>(_go_kill_score, "RedKillLabel", ref _red_kill);
			fcGameObject.FindComponent<UILabel> (_go_kill_score, "BlueKillLabel", ref _blue_kill);
			SetUITeamScore();
		}

		// Heroes at level 1 or lower get no pause or chat button.
		if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level <= 1)
		{
			ShowMenuButton(false);
		}
	}

	UILabel _worldboss_best_point;
	UILabel _worldboss_get_point;
	String _point_label = string.Empty;
	int 	_old_step_point = 0;
	int 	_worldboss_point = 0;
	public int 	p_worldboss_point
	{
		get{ return _worldboss_point; }
	}

	GameObject _go_guildmatch_point_ui;
	GameObject _go_guildmatch_kill_ui;
		
	/// <summary>
	/// Marks the local player's side on the scoreboard: it destroys any earlier score effect, gives
	/// the own-side labels the system message color and attaches a team-colored effect to them.
	/// </summary>
	public void SetUITeamScore()
	{
		if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.TrainingZone ||
			fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.DeathMatch)
		{
			if(_score_effect != null)
			{
				UnityEngine.Object.Destroy(_score_effect.gameObject);
			}

			// Observers get no highlight. TRAINING_TEAM1 is treated as red and any other team as
			// blue.
			if(_go_kill_score != null && !fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer)
			{
				if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id == (int)fcE_TEAM.TRAINING_TEAM1)
				{
					_red_kill.color = fcColor._color_system_message;
					_score_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.PKTeamScoreRed, _red_kill.gameObject, 20, 1f);
				}
				else
				{
					_blue_kill.color = fcColor._color_system_message;
					_score_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.PKTeamScoreBlue, _blue_kill.gameObject, 20, 1f);
				}
			}
		}

		if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.GuildMatch || fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone)
		{
			if(_score_effect != null)
			{
				UnityEngine.Object.Destroy(_score_effect.gameObject);
			}

			// In a guild battle zone the own side is always drawn on the red labels. In a guild
			// match only GUILD_TEAM1 is red.
			if(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone || fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id == (int)fcE_TEAM.GUILD_TEAM1)
			{
				//myGuid
				_guildmatch_red_point.color = fcColor._color_system_message;
				_guildmatch_red_kill.color = fcColor._color_system_message;
				_score_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.PKTeamScoreRed, _guildmatch_red_point.gameObject, 20, 1f);
			}
			else
			{
				//enemuGuid
				_guildmatch_blue_kill.color = fcColor._color_system_message;
				_guildmatch_blue_point.color = fcColor._color_system_message;
				_score_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.PKTeamScoreBlue, _guildmatch_blue_point.gameObject, 20, 1f);
			}
		}
	}

	/// <summary>
	/// Back toggles the game menu only while no result, versus result or world-boss window is
	/// showing. It returns true in every case, so the back press counts as handled.
	/// </summary>
	public override bool OnBack()
	{
		if(false == _result.gameObject.activeSelf && 
			(_deathmatch_result == null || false == _deathmatch_result.gameObject.activeSelf) &&
			(_worldboss_window == null || false == _worldboss_window.gameObject.activeSelf))
		{
			p_game_menu.Show(!p_game_menu.gameObject.activeSelf);
		}
		return true;
	}

	/// <summary>
	/// Makes sure the battle panel exists before anything else runs, then readies the managers,
	/// world-boss UI and chat for the new battle.
	/// </summary>
	public override void _ChangeScene(int iPartType)
	{
		if(_battle_ui == null)
		{
			SetUIType(fcSingleton<fcUserConfig>.Instance.p_skill_button_right_pos);
		}

		fcSingleton<fcGameMessageManager>.Instance.AddLoadingMessage();

		p_damageUIMgr.Instantiate();
		p_skill_notify_mgr.Instantiate();
		
		_SetWorldbossUI();
		fcSingleton<fcUIManager>.Instance.p_chat.ShowMacroChat(true);
		fcSingleton<fcUIManager>.Instance.ClearUIWhenStartBattle();

		// The chat button stays hidden for tutorial missions and while the tutorial manager is
		// running.
		bool show_chat_button = true;

		if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Tutorial || fcSingleton<fcTutorialManager>.Instance.p_is_running )
		{
			show_chat_button = false;
		}
		
		_go_chat_btn.SetActive( show_chat_button );
	}

	/// <summary>
	/// Builds the virtual pad only if the user setting enables it; otherwise CreateVirtualPad just
	/// turns off the picking panel.
	/// </summary>
	void Start()
	{
		CreateVirtualPad(fcSingleton<fcUserConfig>.Instance.p_enable_virtual_pad);
	}

	/// <summary>
	/// Rebuilds the battle panel only when none exists or the requested layout differs from the
	/// stored one. The new layout is saved to user config first, so the p_battle_ui getter and
	/// CreateVirtualPad see it.
	/// </summary>
	public void SetUIType(int type)
	{
		if(_battle_ui == null || fcSingleton<fcUserConfig>.Instance.p_skill_button_right_pos != type)
		{

			fcSingleton<fcUserConfig>.Instance.p_skill_button_right_pos = type;

			string ui_name = "UIB_BattleUI_Right";

			// Layout 1 picks the Left prefab, 2 picks Bottom, and any other value falls back to
			// Right.
			if(type == 1)
			{
				ui_name = "UIB_BattleUI_Left";
			}
			else if(type == 2)
			{
				ui_name = "UIB_BattleUI_Bottom";
			}

			if(_battle_ui != null)
			{
				// Detaching first takes the old panel out of this hierarchy at once, because
				// Destroy only removes it at the end of the frame and child lookups could still
				// find it.
				_battle_ui.gameObject.transform.parent = null;
				GameObject.Destroy(_battle_ui.gameObject);
			}

			_battle_ui = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIB_BattleUI>(gameObject.transform, ui_name, true);

			// The time-grade icon appears only in Normal missions, where _SetNormalMissionTime
			// draws a grade into it.
			_time_grade.gameObject.SetActive(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.Normal);

			// Missions with a countdown get an empty, visible time label. Guild modes also show
			// their point and kill blocks. GuildRaid and any unlisted type leave everything as it
			// is.
			switch( fcSingleton<fcBattleManager>.Instance._mission_data._mission_type )
			{
			case fcE_MISSION_TYPE.Normal:
			case fcE_MISSION_TYPE.Raid:
			case fcE_MISSION_TYPE.Treasure:
			case fcE_MISSION_TYPE.DailyDungeon:
			case fcE_MISSION_TYPE.DeathMatch:
			case fcE_MISSION_TYPE.EndlessDungeon:
				_label_time_attack.text = string.Empty;
				_label_time_attack.gameObject.SetActive(true);
				break;
			case fcE_MISSION_TYPE.BattleZone:
				if(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone)
				{
					_label_time_attack.text = string.Empty;
					_label_time_attack.gameObject.SetActive(true);
					_go_guildmatch_point_ui.SetActive(true);
				}
				break;
			case fcE_MISSION_TYPE.WorldBoss:
				_label_time_attack.text = string.Empty;
				_label_time_attack.gameObject.SetActive(true);
				break;
			case fcE_MISSION_TYPE.GuildMatch:
				_label_time_attack.text = string.Empty;
				_label_time_attack.gameObject.SetActive(true);
				_go_guildmatch_point_ui.SetActive(true);
				_go_guildmatch_kill_ui.SetActive(true);
				break;
			case fcE_MISSION_TYPE.GuildRaid:
				break;
			default:
				break;
			}

			// _battle_ui is set at this point, so this getter call returns it directly.
			p_battle_ui.Init(this);
		}

		// In the training zone, observers see the observer UI instead of the battle panel; players
		// see the reverse. This runs on every call, even when the panel is not rebuilt.
		if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.TrainingZone)
		{
			if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer)
			{
				if(_battle_observer == null)
				{
					_battle_observer = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIB_Battle_Observer>(gameObject.transform, "UIB_Battle_Observer", true);
				}

				if(p_battle_ui != null)
				{
					p_battle_ui.gameObject.SetActive(false);
				}

				_battle_observer.Show(true);
			}
			else
			{
				if(_battle_observer != null)
				{
					_battle_observer.Show(false);
				}

				if(p_battle_ui != null)
				{
					p_battle_ui.gameObject.SetActive(true);
				}
			}

			// The party list is refreshed after the panel switch because _UpdateTrainingPartyInfo
			// checks which of the two is active.
			_UpdateTrainingPartyInfo();
			SetObserverParty(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero);
		}

		UpdateTrainingZoneButton();
	}

	/// <summary>
	/// Tears the scene down in order: clear the managers, hide the result and radar, end the battle
	/// in fcBattleManager, clear chat bubbles, then hide every HUD element.
	/// </summary>
	public override void _CloseScene()
	{
		p_damageUIMgr.Clear();
		p_gageUIMgr.Clear();
		p_mob_gageUIMgr.Clear();
		p_skill_notify_mgr.Clear();
		p_result.Show( false, fcE_BATTLEROOM_STATE.GameClear );

		p_radar.ResetData();

		fcSingleton<fcBattleManager>.Instance.EndBattle();

		fcSingleton<fcUIManager>.Instance.p_chat.ClearBubble();

		HideUI();
	}

	/// <summary>
	/// The managers tick every frame. The countdown logic that follows may return early, so nothing
	/// that must run each frame should be added after the switch.
	/// </summary>
	void Update()
	{
		p_damageUIMgr.Update();
		p_skill_notify_mgr.Update();

		if(_event_message != null && _event_message.activeSelf)
		{
			// The banner timer counts down only while the banner is active. Once it goes below
			// zero the tween plays backwards and the banner is deactivated in its callback.
			_event_message_time -= Time.deltaTime;
			if(_event_message_time < 0.0f)
			{
				if(_event_msg_tween != null)
				{
					_event_msg_tween.Reverse(delegate(){

						_event_message.SetActive(false);


					});
				}
			}
		}

		// Countdown handling depends on mission type and pauses during cut scenes. The early
		// returns stop the update while the room is in any state other than Run or GameOver.
		switch(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type)
		{
		case fcE_MISSION_TYPE.Normal:
			if(false == fcSingleton<fcCutSceneManager>.Instance.p_is_cut_scene)
			{
				if(fcE_BATTLEROOM_STATE.Run != fcSingleton<fcBattleManager>.Instance.p_battle_room_state
				    && fcE_BATTLEROOM_STATE.GameOver != fcSingleton<fcBattleManager>.Instance.p_battle_room_state)
				    return;

				// Normal missions count toward the grade thresholds rather than the full limit.
				_SetNormalMissionTime();
			}
			break;
		case fcE_MISSION_TYPE.Raid:
		case fcE_MISSION_TYPE.WorldBoss:
		case fcE_MISSION_TYPE.Treasure:
		case fcE_MISSION_TYPE.DailyDungeon:
		case fcE_MISSION_TYPE.DeathMatch:
		case fcE_MISSION_TYPE.EndlessDungeon:
		case fcE_MISSION_TYPE.GuildRaid:
		case fcE_MISSION_TYPE.GuildMatch:
			if(false == fcSingleton<fcCutSceneManager>.Instance.p_is_cut_scene )
			{
				if( fcE_BATTLEROOM_STATE.Run != fcSingleton<fcBattleManager>.Instance.p_battle_room_state
				    && fcE_BATTLEROOM_STATE.GameOver != fcSingleton<fcBattleManager>.Instance.p_battle_room_state)
				    return;
				
				_SetTime( );
			}
			break;
		// The guild battle zone resets elapsed time to zero each frame and reloads the limit from
		// data. The label and the announcement check therefore run on the configured clear time
		// less one frame's delta.
		case fcE_MISSION_TYPE.BattleZone:
			if(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone)
			{
				p_normal_play_time = 0;
				
				SetTotalPlayTime(fcSingleton<fcDataManager>.Instance._other_data.GetClearTime(fcE_MISSION_TYPE.BattleZone, fcE_SUB_MISSION_TYPE.GuildBattleZone ));
				
				_SetLimitTimeTitleMessage(_SetTime());
			}
			break;
		default:
			break;
		}

	}

	/// <summary>
	/// Elapsed time grows only in multiplayer missions or while the room is in Run, so
	/// single-player time stops outside Run. It is then capped at the limit.
	/// </summary>
	void _UpdatePlayTime()
	{
		if( fcSingleton<fcBattleManager>.Instance._mission_data._is_multy_play_mission ||
		   fcSingleton<fcBattleManager>.Instance.p_battle_room_state == fcE_BATTLEROOM_STATE.Run )
		{
			_normal_play_time += Time.deltaTime;
		}

		if( _normal_play_time > _total_play_time )
		{
			_normal_play_time = _total_play_time;
		}
	}

	/// <summary>
	/// Works out the grade the player is on track for and counts down to the end of that grade
	/// window. The grade texture is redrawn every frame.
	/// </summary>
	void _SetNormalMissionTime()
	{
		fcDataInfoMission mission_data = fcSingleton<fcBattleManager>.Instance._mission_data;

		fcE_MISSION_CLEAR_GRADE m_grade 	= fcE_MISSION_CLEAR_GRADE.C;
		// Without a qualifying grade, the countdown targets the full limit.
		float min_clear_time				= _total_play_time;
		
		_UpdatePlayTime();

		// Any resurrection skips grading: the grade stays C and the countdown uses the full limit.
		if(fcSingleton<fcPlayerInfo>.Instance.p_resurrection_count <= 0)
		{
			// The S and A thresholds only shorten the target, never lengthen it. With limit 300, S
			// time 120 and 50 seconds gone, the grade is S and the label shows 01:10. At 130
			// seconds with A time 200 it becomes A, still showing 01:10.
			if(mission_data._s_grade_time >= _normal_play_time)
			{
				m_grade = fcE_MISSION_CLEAR_GRADE.S;
				min_clear_time = ( mission_data._s_grade_time >= min_clear_time) ? min_clear_time : mission_data._s_grade_time;
			}
			else if(mission_data._a_grade_sector_time >= _normal_play_time)
			{
				m_grade = fcE_MISSION_CLEAR_GRADE.A;
				min_clear_time = ( mission_data._a_grade_sector_time >= min_clear_time) ? min_clear_time : mission_data._a_grade_sector_time;
			}
			else
			{
				m_grade = fcE_MISSION_CLEAR_GRADE.B;
			}
		}

		// Truncating to whole seconds means the label changes once per second.
		int time = (int)(min_clear_time - _normal_play_time);
		int sec = time%60;
		string color_string = string.Empty;
		// In the last ten seconds the label is red on even seconds only, so it blinks.
		if(time <= 10 && sec % 2 == 0)
		{
			color_string = "[ff0000]";
		}

		// Minutes and seconds are zero-padded to two digits, so 70 shows as 01:10. There is no
		// hour field here, unlike _SetTime.
		_label_time_attack.text = color_string + (time / 60).ToString("D2") + ":" + (time % 60).ToString("D2");


		// An empty grade name leaves the previous grade texture in place.
		string grade_name = fcSingleton<fcUIManager>.Instance.GetGradeName(m_grade);
		if(grade_name.Length > 0)
		{
			fcSingleton<fcUIManager>.Instance.CreateTexture(_time_grade, grade_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
			_time_grade.material = null;
			_time_grade.MakePixelPerfect();
		}
	}

	/// <summary>
	/// Advances elapsed time by a full frame with no room-state check, clamps it to the limit,
	/// writes the label and returns the whole seconds left. The returned value is 0 when there is
	/// no label.
	/// </summary>
	int _SetTime()
	{
		_normal_play_time += Time.deltaTime;
		
		if( _normal_play_time > _total_play_time )
		{
			_normal_play_time = _total_play_time;
		}

		int limit_time = 0;

		if(_label_time_attack != null)
		{
			// Example: limit 3600 with 3505 elapsed leaves 95, which splits into hour 0, min 1,
			// sec 35.
			limit_time  = (int)(p_total_play_time - p_normal_play_time);
			
			int hour = (limit_time/60/60);
			int min = ((limit_time - (hour *60*60))/60); 
			int sec = limit_time%60;

			string color_string = string.Empty;
			// The hour prefix appears only when hour is 1 or more, so 3724 shows as 01:02:04.
			string hour_temp = hour > 0 ? (hour.ToString("D2") + ":"):string.Empty;
			
			// Red blinking starts below 30 seconds here, against ten seconds in the normal-mission
			// countdown.
			if(limit_time < 30 && sec % 2 == 0)
			{
				color_string = "[ff0000]";
			}
			_label_time_attack.text = color_string + hour_temp + min.ToString("D2") + ":" + sec.ToString("D2");
		}

		return limit_time;
	}


	/// <summary>
	/// Remembers the last announced threshold so one threshold is not announced on every frame of
	/// its window.
	/// </summary>
	int _guildmatch_time_temp = 0;
	/// <summary>
	/// Each configured threshold is in seconds. It fires while the remaining time is within one
	/// second at or below it.
	/// </summary>
	void _SetLimitTimeTitleMessage(int limit_time)
	{
		for(int i=0; i< fcSingleton<fcDataManager>.Instance._other_data._guildmatch_show_message_times.Count; i++)
		{
			int set_min = fcSingleton<fcDataManager>.Instance._other_data._guildmatch_show_message_times[i];
			if(limit_time <= set_min && limit_time >= set_min - 1)
			{
				if(_guildmatch_time_temp == set_min)
					continue;
				
				_guildmatch_time_temp = set_min;
				
				// Splits the threshold for display: 90 gives 1 minute and 30 seconds, so both
				// localized parts are joined with a space. 60 gives only the minutes part.
				int set_m = (int)((float)set_min/60f);
				int set_s = (int)((float)set_min - (float)set_m * 60f);
				
				string time_temp = string.Empty;
				if(set_m > 0)
				{
					fcGameText.SetText("GT_Minutes");
					fcGameText.Replace("{Value}", set_m.ToString());
					time_temp += fcGameText.p_temp_text;
				}
				
				if(set_s > 0)
				{
					fcGameText.SetText("GT_Seconds");
					fcGameText.Replace("{Value}", set_s.ToString());
					if(set_m > 0) time_temp += " ";
					time_temp += fcGameText.p_temp_text;
				}
				
				fcGameText.SetText("GT_GuildMatch_Time_Message");
				fcGameText.Replace("{Time}", time_temp);
				
				// The assembled time is placed into the guild-match message template and shown in
				// the top message box.
				fcSingleton<fcUIManager>.Instance.p_top_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.NONE);
			}
		}
	}

	/// <summary>
	/// Sends one character's state to every widget that shows it. The info must have character data
	/// and a uid, and the local player hero must be set.
	/// </summary>
	public void UpdateCharacterInfo(fcCharacter info)
	{
		// Player heroes go to the party list and the hero gauge; the observer team list updates
		// only while observing. All other characters go to the mob gauge manager.
		if(info.p_data_character.p_IsPlayerHero)
		{
			p_party_player_info.UpdatePartyCharacterInfo(info);
			p_gageUIMgr.UpdateUI( info );
			if(_battle_observer != null && _battle_observer.gameObject.activeSelf)
			{
				_battle_observer.UpdateTeamScroll(info);
			}
		}
		else
		{
			p_mob_gageUIMgr.UpdateUI( info );
		}

		if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Uid == info.p_Uid)
		{
			if(null != _hero_info){
				_hero_info.UpdateValues();
			}

			// The low-HP overlay shows below 20 percent of max HP while alive: with 1000 max HP it
			// appears at 199 and hides again at 200 or on death.
			if(info.p_hp < info.p_max_hp * 0.2f && info.p_live)
			{
				if(_damage_effect != null && !_damage_effect.gameObject.activeSelf)
				{
					_damage_effect.gameObject.SetActive(true);
				}
			}
			else if(_damage_effect != null && _damage_effect.gameObject.activeSelf)
			{
				_damage_effect.gameObject.SetActive(false);
			}
		}

		// Every character update is passed to the boss gauge once it exists.
		if(_boss_hp != null){
			_boss_hp.UpdateHP( info );
		}

		// Reading p_battle_ui here can create the panel if it does not exist yet.
		p_battle_ui.UpdatePlayerInfo(info);
	}

	public void UpdateBuffList()
	{
		_buff_info.UpdateBuff();
	}

	public void OnDead()
	{
		p_abnormal_info.Clear();
	}

	/// <summary>
	/// Button names arrive from the click handlers registered in Awake.
	/// </summary>
	void Event_Click(string strName)
	{
		if(strName == _BTN_Pause)
		{
			_game_menu.Show(true);
		}
		else if(strName == _BTN_Chat)
		{
			fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();
			ShowChatNotify(false);
		}
	}

	public void AutoMove()
	{
		p_battle_ui.AutoMove();
	}

	public void NormalAttack()
	{
		p_battle_ui.NormalAttack();
	}

	public void UsePotion()
	{
		p_battle_ui.UsePotion();
	}

	//-------------------------------------------------------------
	public void UpdateTargetUI( fcCharacter target )
	{
	}

	/// <summary>
	/// Needs both the battle panel and the hero info found in Awake. It also re-enables macro chat,
	/// which HideUI turns off.
	/// </summary>
	public void InitPlayerHeroData()
	{
		p_battle_ui.InitPlayerHeroData();
		_hero_info.SetData();
		fcSingleton<fcUIManager>.Instance.p_chat.ShowMacroChat(true);
		p_result.InitHeroInfo();
		p_radar.InitMinimap();
	}

	public fcUIB_Radar p_radar
	{get{ return _radar; }}
	fcUIB_Radar _radar;
	
	public void AddAbnormal( fcAbnormal info )
	{
		_buff_info.AddAbnormal( info );
	}

	public void RemoveAbnormal( ulong id )
	{
		_buff_info.RemoveAbnormal( id );
	}

	//---------------------------------------------------------
	public void DropBoxAni( fcE_ITEM_GRADE grade )
	{
		p_battle_ui.DropBoxAni(grade);
	}

	// 모든 UI를 닫는다.
	public void HideUI()
	{
		// Hides the HUD but destroys nothing, except that the gauge and notice managers are
		// cleared. Elements that are created lazily are checked for null first.
		p_battle_ui.HideUI();

		_hero_info.gameObject.SetActive(false);
		_gageUIMgr.Clear();
		_mob_gageUIMgr.Clear();
		_skill_notify_mgr.Clear();
		_game_menu.Show(false);
		_go_chat_btn.SetActive(false);
		_drop_item_info.Show(false, true);
		_buff_info.gameObject.SetActive(false);
		if(_boss_hp != null){_boss_hp.gameObject.SetActive(false);}
		_damage_effect.gameObject.SetActive(false);
		// The pause button is looked up by name again rather than through _go_game_menu.
		GameObject pause_ui = fcGameObject.FindChild(gameObject, _BTN_Pause);
		pause_ui.SetActive(false);

		fcSingleton<fcUIManager>.Instance.p_chat.ShowMacroChat(false);
		p_abnormal_info.Clear();

		p_radar.gameObject.SetActive(false);
		_label_time_attack.gameObject.SetActive(false);

		if(_go_kill_score != null){ _go_kill_score.SetActive(false); }
		if(_resurrection_ui != null){ _resurrection_ui.gameObject.SetActive(false); }
	}

	//---------------------------------------------------------
	public void CheckAndRun( fcSkill skill )
	{
		// The skill is stored as pending first. Every branch that casts at once clears it again,
		// and the guide-line branches leave it set for later aiming.
		fcSingleton<fcPlayerInfo>.Instance.p_ready_skill = skill;

		// Skills with no aiming step fire at once, with an empty position.
		if(skill.p_is_ready_skill == false)
		{
			fcSingleton<fcPlayerInfo>.Instance.p_ready_skill = null;
			RunSkill( skill, new Vector2() );
		}
		else if(fcSingleton<fcUserConfig>.Instance.p_enable_virtual_pad)
		{
			// With the virtual pad, auto-cast and a skill that is not a teleport, the cast point
			// is derived from the pad's last direction instead of waiting for aiming.
			if(fcSingleton<fcUserConfig>.Instance.p_target_use_skill_run && false == skill.IsTeleport())
			{
				Vector2 pos = Vector2.zero;
				fcSingleton<fcPlayerInfo>.Instance.p_ready_skill = null;

				float last_angle = p_virtual_pad.p_last_angle;
				Vector3 rotate;

				// A negative pad angle falls back to the hero's facing direction scaled by the
				// skill distance.
				if(last_angle < 0)
				{
					rotate = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_dir * skill.p_data_skill._distance;
				}
				else
				{
					// Otherwise the pad angle is taken as relative to the camera's flattened
					// forward. With camera yaw 0 and pad angle 90, rotating forward gives (1,0,0),
					// so the cast point is the hero position plus (distance, 0).
					Vector3 cam_forwrard = new Vector3( Camera.main.transform.transform.forward.x, 0f, Camera.main.transform.transform.forward.z );
					cam_forwrard.Normalize();

					if(last_angle > -1)
						last_angle += Quaternion.LookRotation(cam_forwrard).eulerAngles.y;

					Quaternion rot = Quaternion.AngleAxis(last_angle, Vector3.up);
					Vector3 vector = rot * Vector3.forward;
					vector.Normalize();
					rotate = vector * skill.p_data_skill._distance;
				}

				// World x and z become the Vector2 x and y used for server positions.
				pos.x = rotate.x;
				pos.y = rotate.z;
				pos = pos + fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_server_position;
				RunSkill(skill, pos);
			}
			else
			{
				SkillButtonEffect( skill );

				fcSingleton<fcSkillGuideLine>.Instance.Add( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, skill,
				                                            fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_target_position );
			}
		}
		else if(fcSingleton<fcUserConfig>.Instance.p_target_use_skill_run && false == skill.IsTeleport() )
		{
			fcSingleton<fcPlayerInfo>.Instance.p_ready_skill = null;
			Vector2 pos = Vector2.zero;
			
			fcCharacter target = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Target;
			if(null != target)
			{
				pos = target.p_server_position;
			}

			RunSkill( skill, pos );
		}
		else
		{
			SkillButtonEffect( skill );

			fcSingleton<fcSkillGuideLine>.Instance.Add( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, skill,
			                                            fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_target_position );
		}
	}

	//---------------------------------------------------------
	public void RunSkill( fcSkill skill, Vector2 pos )
	{
		// Plays the button effect before sending the request to fcBattleManager.
		p_battle_ui.SkillButtonEffect (skill);

		fcSingleton<fcBattleManager>.Instance.RunSkill( skill, pos );
	}

	//---------------------------------------------------------
	public void SkillButtonEffect( fcSkill skill )
	{
		p_battle_ui.SkillButtonEffect (skill);
	}

	public fcUIB_BattleState p_battle_state
	{
		get
		{
			if(_battle_state == null)
			{
				GameObject go_battle_state = fcGameObject.FindChild(gameObject, "BattleState");

				_battle_state = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIB_BattleState>(go_battle_state.transform, "UIB_BattleState", true);
				_battle_state.gameObject.SetActive(false);
			}
			return _battle_state;
		}
	}
	fcUIB_BattleState _battle_state = null;

	public void ConditionSkillEffect()
	{
		p_battle_ui.ConditionSkillEffect ();
	}

	/// <summary>
	/// 사용한 스킬이 조건에 맞는 스킬일 경우 해당 스킬의 조건스킬을 사용하며 효과를 보여줌.
	/// </summary>
	/// <param name="used_skill"></param>
	public void ConditionSkillComplete(fcSkill used_skill)
	{
		p_battle_ui.ConditionSkillComplete(used_skill);
	}

	//----------------------------------------------------------
	public void ShowBossHP( fcCharacter ch )
	{
		if(_boss_hp == null)
		{
			_boss_hp = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIB_BossGageInfo>(_boss_hp_ui_pos.transform.parent, _boss_gage_prefab, true );
			_boss_hp.gameObject.transform.localPosition = _boss_hp_ui_pos.transform.localPosition;
		}

		_boss_hp.SetTarget( ch );

		ConditionSkillEffect();
	}

	fcUIB_FingerControl _finger_control;
	public fcUIB_FingerControl p_finger_control
	{
		get
		{
			if(_finger_control == null)
			{
				fcGameObject.FindComponent<fcUIB_FingerControl>(gameObject, "FingerControl", ref _finger_control);
			}
			return _finger_control;
		}
	}

	//---------------------------------------------------------
	public void ValrelioSkill( fcSkill skill, Vector3 pos )
	{
	}
	//---------------------------------------------------------
	public bool Checkskill(fcSkill skill)
	{
		// Runs the checks in a fixed order and reports only the first failure as a rejection
		// message: control state, then mana, then cooldown.
		if(skill == null)
			return false;

		bool bUse = true;
		
		// 스킬 사용 불가능
		if(	false == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.IsOrderEnable( skill.p_data_skill._is_cc_ignore ? false:true ) ||
		   (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.IsDisableSkill() && false == skill.p_data_skill._is_cc_ignore) )
		{
			fcSingleton<fcGameMessageManager>.Instance.AddMessage(new fcGM_Packet_Nak(fcPacketType.Packet_UseSkillReq, 
			                                                                          fcE_NAK_TYPE.NotUseSkill_Action,
			                                                                          true, false, 0));
			bUse = false;
		}

		// 스킬 사용 마나 부족
		else if(false == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.IsUseSkillMana(skill) )
		{
			fcSingleton<fcGameMessageManager>.Instance.AddMessage( new fcGM_Packet_Nak(
			                                                                          fcPacketType.Packet_UseSkillReq, 
			                                                                          fcE_NAK_TYPE.NotUseSkill_Mana, 
			                                                                          true,
			                                                                          false, 0 ) );
			
			// After a mana or cooldown rejection the hero falls back to requesting a normal attack
			// on the target.
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_NormalAttackTargetReq();

			bUse = false;
		}

		// 스킬 쿨타임
		else if(false == skill.IsUseSkillTime())
		{
			fcSingleton<fcGameMessageManager>.Instance.AddMessage( new fcGM_Packet_Nak(
				fcPacketType.Packet_UseSkillReq, 
				fcE_NAK_TYPE.NotUseSkill_Cooltime, 
				true,
				false, 0 ) );
			
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_NormalAttackTargetReq();
			
			bUse = false;
		}
		
		return bUse;
	}

	//----------------------------------------------------------
	public void ShowGameResultAni( bool show, fcE_BATTLEROOM_STATE result_type = fcE_BATTLEROOM_STATE.GameClear )
	{
		// With show false it only destroys the current result animation. With show true it
		// rebuilds that animation from the matching prefab.
		if(false == show)
		{
			if(_game_result_ani != null)
			{
				Destroy( _game_result_ani );
			}
		}
		else
		{
			_abnormal_info.Show( false, string.Empty, string.Empty );

			string ani_name = _clear_ani;
			// Any result other than GameClear uses the dead animation, and the HUD stays up if the
			// player can still resurrect.
			if( result_type != fcE_BATTLEROOM_STATE.GameClear )
			{
				ani_name = _dead_ani;

				if(false == fcSingleton<fcPlayerInfo>.Instance.IsResurrection())
				{
					HideUI();
				}
			}
			else
			{
				fcSingleton<fcSoundManager>.Instance.PlaySound( fcE_SOUND_TYPE.Result_Ani_Sound , true, 1f );
				HideUI();
			}

			if(_game_result_ani != null)
			{
				Destroy( _game_result_ani );
			}

			// The animation is parented beside the game menu and placed on layer 8.
			_game_result_ani = fcSingleton<fcUIManager>.Instance.CreateUI(_game_menu.gameObject.transform.parent, ani_name);
			_game_result_ani.layer = 8;


			if( result_type == fcE_BATTLEROOM_STATE.GameClear )
			{
				fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.Mission_clear, _game_result_ani, 20, 1.0f);
				fcDataInfoMission mission = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;
				// Normal missions show the clear grade on the Star1 sprite, computed from whole
				// elapsed seconds, whether the player resurrected, and character type.
				if(mission._mission_type == fcE_MISSION_TYPE.Normal)
				{
					UISprite grade_icon = null;
					fcGameObject.FindComponent<UISprite>(_game_result_ani, "Star1", ref grade_icon);

					fcE_MISSION_CLEAR_GRADE m_grade = mission.GetMissionClearGrade(
						(int)p_normal_play_time,
						(fcSingleton<fcPlayerInfo>.Instance.p_resurrection_count > 0),
						fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type );
					
					string grade_name = fcSingleton<fcUIManager>.Instance.GetGradeName(m_grade);
					if(grade_name.Length > 0)
					{
						grade_icon.spriteName = grade_name;
						grade_icon.MakePixelPerfect();
					}
				}
			}
			else if(result_type == fcE_BATTLEROOM_STATE.TimeOver)
			{
				UISprite dead_icon = null;

				fcGameObject.FindComponent<UISprite>(_game_result_ani, "Dead", ref dead_icon);

				if(dead_icon != null)
				{
					dead_icon.spriteName = "MissionFailText";
				}

				UISprite dead_icon_back = null;
				fcGameObject.FindComponent<UISprite>(_game_result_ani, "Blur", ref dead_icon_back);
				
				if(dead_icon_back!= null)
				{
					dead_icon_back.spriteName = "MissionFailText_Blur";
				}
			}

			// The animator state played has the same name as the prefab.
			Animator anim = _game_result_ani.GetComponent<Animator>();
			anim.Play( ani_name );


			p_radar.Hide();

			// Passing null to SkillButtonEffect is what this path uses after the result appears.
			SkillButtonEffect(null);
		}
	}

	public void RunSkill( int index )
	{
		p_battle_ui.RunSkill(index);
	}

	public fcSkill GetSkill( int index )
	{
		return p_battle_ui.GetSkill(index);
	}

	public void ShowMenuButton( bool show )
	{
		_go_game_menu.SetActive( show );
		_go_chat_btn.SetActive( show );
	}

	public void DropItemUpdateList()
	{
		p_battle_ui.DropItemUpdateList();
	}

	public void ShowAutoSkillButton( bool show )
	{
		p_battle_ui.ShowAutoSkillButton(show);
	}

	public void UpdateDropBox()
	{
		p_battle_ui.UpdateDropBox();
	}

	public void SetNormalPlayTime( float normal_play_time )
	{
		p_normal_play_time = normal_play_time;
	}

	public void SetTotalPlayTime( float total_play_time )
	{
		p_total_play_time = total_play_time;
	}

	/// <summary>
	/// Camera masks saved by LoadCutSceneUI and written back by EndCutSceneUI.
	/// </summary>
	int _cull_mask_scene;
	int _cull_mask_global;
	LayerMask _cut_scene_event_mask = 0;

	/// <summary>
	/// Does nothing unless all four UI and scene cameras exist. The cut-scene UI and fade are
	/// created once and anchored to the scene camera, and later calls reuse them.
	/// </summary>
	public void LoadCutSceneUI(bool able_skip = true)
	{
		if( fcSingleton<fcUIManager>.Instance.p_ui_scene_camera == null ||
			fcSingleton<fcUIManager>.Instance.p_scene_camera == null ||
			fcSingleton<fcUIManager>.Instance.p_ui_global_camera == null ||
			fcSingleton<fcUIManager>.Instance.p_global_camera == null )
		{
			return;
		}

		if(_ui_cut_scene == null)
		{
			GameObject cut_scene = fcSingleton<fcUIManager>.Instance.CreateUI(fcSingleton<fcUIManager>.Instance.p_ui_scene_camera.gameObject.transform, "UIB_CutScene");

			UIAnchor[] anchors = cut_scene.GetComponentsInChildren<UIAnchor>();
			foreach(UIAnchor anchor in anchors)
			{
				anchor.uiCamera = fcSingleton<fcUIManager>.Instance.p_scene_camera;
			}

			_ui_cut_scene = cut_scene.GetComponent<fcUIB_CutScene>();
		}

		if(_cut_scene_fade == null)
		{
			GameObject cut_scene_fade = fcSingleton<fcUIManager>.Instance.CreateUI(fcSingleton<fcUIManager>.Instance.p_ui_scene_camera.gameObject.transform, "UIG_FadeInOut");

			UIAnchor[] anchors = cut_scene_fade.GetComponentsInChildren<UIAnchor>();
			foreach(UIAnchor anchor in anchors)
			{
				anchor.uiCamera = fcSingleton<fcUIManager>.Instance.p_scene_camera;
			}

			_cut_scene_fade = cut_scene_fade.GetComponent<fcUIG_FadeInOut>();

			// Only the fade root and its direct children get the cut-scene layer; deeper
			// descendants keep their own layers.
			cut_scene_fade.layer = fcSingleton<fcLayer>.Instance.p_ui_cut_scene;
			foreach(Transform trans in cut_scene_fade.transform)
			{
				trans.gameObject.layer = fcSingleton<fcLayer>.Instance.p_ui_cut_scene;
			}
		}

		if(able_skip)
		{
			_ui_cut_scene.ShowCutSceneSkipUI(true);
		}


		// The current masks are saved before being narrowed to the cut-scene layer. EndCutSceneUI
		// restores whatever the latest call saved.
		_cull_mask_scene = fcSingleton<fcUIManager>.Instance.p_scene_camera.cullingMask;
		_cull_mask_global = fcSingleton<fcUIManager>.Instance.p_global_camera.cullingMask;
		_cut_scene_event_mask = fcSingleton<fcUIManager>.Instance.p_ui_scene_camera.eventReceiverMask;
		// Restricting input and both cameras to one layer means only cut-scene UI is drawn or can
		// be clicked until EndCutSceneUI.
		fcSingleton<fcUIManager>.Instance.p_ui_scene_camera.eventReceiverMask = 1 << fcSingleton<fcLayer>.Instance.p_ui_cut_scene;
		fcSingleton<fcUIManager>.Instance.p_scene_camera.cullingMask = 1 << fcSingleton<fcLayer>.Instance.p_ui_cut_scene;
		fcSingleton<fcUIManager>.Instance.p_global_camera.cullingMask = 1 << fcSingleton<fcLayer>.Instance.p_ui_cut_scene;


		if( _cut_scene_fade != null )
		{
			_cut_scene_fade.RunIn();
		}
	}

	public void ShowCutSceneBossUI(string boss_name, bool show)
	{
		if(_ui_cut_scene == null)
			return;

		_ui_cut_scene.ShowCutSceneBossUI(boss_name, show);
	}

	/// <summary>
	/// Hides the cut-scene widgets first, then restores the saved masks only if all four cameras
	/// still exist.
	/// </summary>
	public void EndCutSceneUI()
	{
		if( _ui_cut_scene != null )
		{
			_ui_cut_scene.ShowCutSceneSkipUI(false);
			this.ShowCutSceneBossUI(string.Empty, false);
			_ui_cut_scene.gameObject.SetActive(false);
		}

		if( _cut_scene_fade != null )
		{
			_cut_scene_fade.gameObject.SetActive(false);
		}

		if( fcSingleton<fcUIManager>.Instance.p_ui_scene_camera == null ||
			fcSingleton<fcUIManager>.Instance.p_scene_camera == null ||
			fcSingleton<fcUIManager>.Instance.p_ui_global_camera == null ||
			fcSingleton<fcUIManager>.Instance.p_global_camera == null )
		{
			return;
		}




		fcSingleton<fcUIManager>.Instance.p_ui_scene_camera.eventReceiverMask = _cut_scene_event_mask;
		fcSingleton<fcUIManager>.Instance.p_scene_camera.cullingMask = _cull_mask_scene;
		fcSingleton<fcUIManager>.Instance.p_global_camera.cullingMask = _cull_mask_global;
	}

	//-------------------------------------------------------------
	public bool IsTimeOver()
	{
		// Counts as time over once elapsed reaches the limit; a zero limit is time over from the
		// start.
		return (_total_play_time - _normal_play_time <= 0.0f );
	}

	//-------------------------------------------------------------
	public void UpdataPotion()
	{
		p_battle_ui.UpdatePotion();
	}
	
	/// <summary>
	/// Needs the window that _SetWorldbossUI creates only in WorldBoss missions.
	/// </summary>
	public void EndWorldboss( bool is_clear = false )
	{
		_worldboss_window.gameObject.SetActive(true);
		_worldboss_window.SetData(is_clear);
	}

	//--------------------------------------------------------
	public void StartUI()
	{
		// Continued battles and tutorials skip the start animation.
		if(fcSingleton<fcPlayerInfo>.Instance.p_is_continue_battle) {
			return;}
		if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Tutorial) {
			return;
		}

		if(_start_ani != null)
		{
			UnityEngine.Object.Destroy(_start_ani.gameObject);
		}

		_start_ani_name = "BattleStart_Ani";
		_start_ani = fcSingleton<fcUIManager>.Instance.CreateUI<Animator>(gameObject.transform, _start_ani_name, true);
		// The battle start banner sits 200 units above centre; the PvP version in ReadyUI keeps
		// the prefab position.
		_start_ani.gameObject.transform.localPosition = new Vector3(0f, 200f, 0f);
		_start_ani.gameObject.SetActive(false);
		
		// The animation is created hidden and started 0.3 seconds later by PlayStartUI.
		// StopStartUI cancels that pending call.
		Invoke("PlayStartUI", .3f);

		// Asks Unity to free assets that nothing references now that the battle is starting.
		Resources.UnloadUnusedAssets();
	}

	public void ReadyUI()
	{
		if(fcSingleton<fcPlayerInfo>.Instance.p_is_continue_battle) {
			return;}
		if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Tutorial) {
			return;}
		
		if(_start_ani != null)
		{
			UnityEngine.Object.Destroy(_start_ani.gameObject);
		}

		_start_ani_name = "PKStart_Ani";
		_start_ani = fcSingleton<fcUIManager>.Instance.CreateUI<Animator>(gameObject.transform, _start_ani_name, true);
		_start_ani.gameObject.SetActive(false);

		Invoke("PlayStartUI", .3f);
	}

	public void StopStartUI()
	{
		if(_start_ani == null) {
			return;}

		CancelInvoke("PlayStartUI");
		_start_ani.gameObject.SetActive(false);
	}

	/// <summary>
	/// Also callable directly. It cancels any pending timed call so the animation starts once, and
	/// returns if it is already active.
	/// </summary>
	public void PlayStartUI()
	{
		if(_start_ani == null) {
			return;}

		CancelInvoke("PlayStartUI");

		if(_start_ani.gameObject.activeSelf) {
			return;}

		_start_ani.gameObject.SetActive(true);
		_start_ani.Play(_start_ani_name);
	}

	/// <summary>
	/// Runs only in WorldBoss missions and only until the window exists, so repeated scene changes
	/// do not stack windows.
	/// </summary>
	void _SetWorldbossUI()
	{
		if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type != fcE_MISSION_TYPE.WorldBoss) {
			return;}

		if(_worldboss_window != null) {
			return;}

		p_go_worldboss_ui.SetActive(true);

		_worldboss_window = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIB_Worldboss>(gameObject.transform, "UIB_Battle_Worldboss", true);
		_worldboss_window.gameObject.SetActive(false);
		
		fcGameText.Reset();
		fcGameText.Append(_point_label);
		fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma( fcSingleton<fcBattleManager>.Instance.p_worldboss_old_point ) );
		_worldboss_best_point.text = fcGameText.p_temp_text;
		
		// Starts from the point total for the step before the current one; UpdateWorldbossUI adds
		// points earned in this fight to it.
		_old_step_point = fcSingleton<fcDataManager>.Instance._other_data.GetWorldbossStepPoint(
			fcSingleton<fcBattleManager>.Instance._mission_data._key,
			fcSingleton<fcBattleManager>.Instance.p_worldboss_step - 1 );
		
		UpdateWorldbossUI(0);
	}

	/// <summary>
	/// Shows the step base plus the given points. With base 5000 and 1200 earned the label shows
	/// 6200.
	/// </summary>
	public void UpdateWorldbossUI(int point)
	{
		_worldboss_point = _old_step_point + point;
		fcGameText.Reset();
		fcGameText.Append(_point_label);
		fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma( _worldboss_point ));
		_worldboss_get_point.text = fcGameText.p_temp_text;

		// When the current total reaches the previous best, the best label mirrors it. Its color
		// changes once, only while it is still white.
		if(fcSingleton<fcBattleManager>.Instance.p_worldboss_old_point <= _worldboss_point)
		{
			_worldboss_best_point.text = fcGameText.p_temp_text;

			if( _worldboss_best_point.color != Color.white)
			{
				return;
			}

			_worldboss_best_point.color = new Color(1.0f, 0.72f, 0.22f, 1.0f);
		}
	}

	/// <summary>
	/// Observers toggle the score board on each press; players see it while the button is held, and
	/// Event_Up hides it.
	/// </summary>
	void Event_Press(string button_name)
	{
		if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer)
		{
			ShowBattleScore(!p_battle_state.gameObject.activeSelf);
		}
		else
		{
			ShowBattleScore(true);
		}
	}

	void Event_Up(string button_name)
	{
		if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer == false)
		{
			ShowBattleScore(false);
		}
	}

	public void OnGameResultShow()
	{
		p_battle_ui.OnGameResultShow();
		p_abnormal_info.Clear();
	}

	/// <summary>
	/// File names for prefabs this scene may create during battle; they come from the same name
	/// fields used at creation.
	/// </summary>
	public List<string> PreloadBattleResource()
	{
		List<string> ret_list = new List<string>();

		ret_list.Add( _boss_gage_prefab + ".prefab" );
		// Load BattleStart animation prefab
		ret_list.Add( "BattleStart_Ani.prefab" );
		ret_list.Add( "PKStart_Ani.prefab" );
		ret_list.Add( _clear_ani + ".prefab" );
		ret_list.Add( _dead_ani + ".prefab" );

		return ret_list;
	}

	/// <summary>
	/// Only Normal missions reset elapsed time here; other types keep counting.
	/// </summary>
	public void ResetNormalPlayTime()
	{
		if(fcSingleton<fcBattleManager>.Instance._mission_data == null)
			return;

		if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.Normal)
		{
			_normal_play_time = 0f;
		}
	}

	/// <summary>
	/// Colors by how far the given level is above the player's. With player 30, level 34 is four
	/// above and gets the second color; two above still gets the last tint, and anything less than
	/// two above is white.
	/// </summary>
	public Color GetLevelColor(int level)
	{
		int level_diff = level - fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level;

		if(level_diff >= 5)
		{
			return Color.red;
		}
		else if(level_diff >= 4)
		{
			return new Color(1.0f, 0.4235294f, 0.0f);
		}
		else if(level_diff >= 3)
		{
			return new Color(1.0f, 0.7058824f, 0.0f);
		}
		else if(level_diff >= 2)
		{
			return new Color(1.0f, 0.8705882f, 0.0f);
		}

		return Color.white;
	}

	/// <summary>
	/// Timed banner: SetEventMessage fills and shows it, and Update counts _event_message_time down
	/// and hides it.
	/// </summary>
	GameObject _event_message;
	UILabel _event_text;
	fcUITween _event_msg_tween;
	float _event_message_time = 8f;
	/// <summary>
	/// Returns quietly when the prefab has no banner label. A new call restarts the timer, so the
	/// latest message gets its full duration.
	/// </summary>
	public void SetEventMessage(string message_text, float show_time = 8f)
	{
		if(_event_text == null)
		{
			return;
		}

		_event_text.text = message_text;
		_event_message.SetActive(true);

		if(_event_msg_tween != null)
		{
			_event_msg_tween.Forward(null);
		}

		_event_message_time = show_time;
	}

	/// <summary>
	/// Zero makes Update's below-zero test pass on the next frame, so the banner starts hiding
	/// then.
	/// </summary>
	public void ResetEventMessage()
	{
		_event_message_time = 0f;
	}

	public void ChangeTarget()
	{
		p_battle_ui.ChangeTarget();
	}

	public void ReturnHome()
	{
		p_battle_ui.ReturnHome();
	}

	fcUIB_ResurrectionUI _resurrection_ui;
	/// <summary>
	/// Created on first read and kept; HideUI only deactivates it.
	/// </summary>
	public fcUIB_ResurrectionUI p_resurrection_ui
	{get
		{
			if(_resurrection_ui == null)
			{
				_resurrection_ui = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIB_ResurrectionUI>(gameObject.transform, "ResurrectionUI", true);
			}
			
			return _resurrection_ui;
		}
	}

	fcUIB_DeathMatch_Result _deathmatch_result;
	/// <summary>
	/// Created lazily like the resurrection UI. OnBack checks the field, not this getter, so
	/// reading it does not build the window.
	/// </summary>
	public fcUIB_DeathMatch_Result p_deathmatch_result
	{
		get{
			if(_deathmatch_result == null)
			{
				_deathmatch_result =  fcSingleton<fcUIManager>.Instance.CreateUI<fcUIB_DeathMatch_Result>(gameObject.transform, "UIB_DeathMatch_Result", true);
			}
			return _deathmatch_result;
		}
	}


	/// <summary>
	/// Also the name of the prefab instantiated inside that child in Awake.
	/// </summary>
	const string _total_kill_count	= "TotlaKillCount";
	GameObject _go_kill_score;
	fcUIB_Battle_Observer _battle_observer;
	
	UILabel _red_kill;
	UILabel _blue_kill;
	UILabel _guildmatch_red_point;
	UILabel _guildmatch_blue_point;
	UILabel _guildmatch_red_kill;
	UILabel _guildmatch_blue_kill;
	
	/// <summary>
	/// Own-side and enemy guild kill totals are set from outside; UpdateTeamKillScroe draws them
	/// onto the red or blue labels.
	/// </summary>
	public int p_guildmatch_hero_kill
	{
		get{ return _guildmatch_hero_kill; }
		set{ _guildmatch_hero_kill = value; }
	}
	int _guildmatch_hero_kill = 0;
	public int p_guildmatch_hero_kill_enemy
	{
		get{ return _guildmatch_hero_kill_enemy; }
		set{ _guildmatch_hero_kill_enemy = value; }
	}
	int _guildmatch_hero_kill_enemy = 0;
	
	fcEffectObject _score_effect = null;
	public fcEffectObject p_score_effect
	{
		get{ return _score_effect; }
		set{ _score_effect = value; }
	}
	
	/// <summary>
	/// Counts filled by UpdateTeamScroe. Red and blue are the display sides, not raw slots of the
	/// score array.
	/// </summary>
	int _red_kill_count	= 0 ;
	public int p_red_kill_count
	{
		get	{ return _red_kill_count; }
	}
	int _blue_kill_count	= 0 ;
	public int p_blue_kill_count
	{
		get	{ return _blue_kill_count;}
	}
	
	fcUIB_PracticeModeSetting _practice_setting;
	
	fcCameraControl _battle_camera = null;

	int dead_count;

	/// <summary>
	/// Creates the pad on first read only while the user setting enables it; otherwise it may
	/// return null.
	/// </summary>
	public UIVirtualPad p_virtual_pad
	{
		get
		{
			if(_virtual_pad == null && fcSingleton<fcUserConfig>.Instance.p_enable_virtual_pad == true)
			{
				CreateVirtualPad();
			}

			return _virtual_pad;
		}
	}
	UIVirtualPad _virtual_pad;
	GameObject _virtual_picking_panel;
	/// <summary>
	/// The picking panel follows show. When hiding, an existing pad is left in place.
	/// </summary>
	public void CreateVirtualPad(bool show = true)
	{
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "VirtualPadPickingPanel", show);

		if(show)
		{
			GameObject vp_parent = null;
			
			// Layout 1 puts the pad under the right anchor and any other layout under the left
			// one. An existing pad is moved there and recentred instead of rebuilt.
			if(fcSingleton<fcUserConfig>.Instance.p_skill_button_right_pos == 1)
			{
				vp_parent = fcGameObject.FindChild(gameObject, "VirtualPadPosR");
			}
			else
			{
				vp_parent = fcGameObject.FindChild(gameObject, "VirtualPadPosL");
			}
			
			if(_virtual_pad == null)
			{
				_virtual_pad = fcSingleton<fcUIManager>.Instance.CreateUI<UIVirtualPad>(vp_parent.transform, "VirtualPad", true);
			}
			else
			{
				_virtual_pad.transform.parent = vp_parent.transform;
				_virtual_pad.transform.localPosition = Vector3.zero;
			}

			Vector3 offset = Vector3.zero;

			Transform parent_temp = vp_parent.transform;

			// Adds local positions from the anchor up to the scene root. The sum ignores parent
			// scale and rotation, so Init receives a plain position offset.
			while(parent_temp != null)
			{
				offset += parent_temp.localPosition;
				parent_temp = parent_temp.parent;
			}

			p_virtual_pad.Init( offset );
		}


	}
	
	//----------------------------------------------------------
	public void ShowBattleScore(bool active)
	{
		// The battle state board is used only in PvP missions, raids and the non-PvP zone
		// sub-type; in other missions the call has no effect.
		if(fcSingleton<fcBattleManager>.Instance._mission_data == null)
			return;

		if(fcSingleton<fcBattleManager>.Instance._mission_data._is_pvp_mission_type ||
			fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.Raid ||
			fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone )
		{
			p_battle_state.Show(active);
		}
	}
	
	public int p_win_team_id
	{
		get{ return _win_team_id; }
		set{ _win_team_id = value; }
	}
	int _win_team_id = 0;

	fcUITween _victory_tween;
	fcEffectObject _victory_win;
	fcEffectObject _victory_lose;
		
	/// <summary>
	/// The winner id is stored before the mission check, so p_win_team_id is set even when no
	/// result is shown. Only the training zone shows a result here.
	/// </summary>
	public void ShowVictory(int team_id)
	{
		p_win_team_id = team_id;

		if(fcSingleton<fcBattleManager>.Instance._mission_data == null)
			return;

		if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.TrainingZone)
		{
			ResultBattle_TrainningZone(team_id);
		}
		else if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.DeathMatch)
		{
		}
	}

	/// <summary>
	/// Keeps the result up for five seconds, then plays the tween back and hides it. The effects
	/// are destroyed in the callback, so with no tween they stay.
	/// </summary>
	private IEnumerator _VictoryUpdate(GameObject victory_ui)
	{
		yield return new WaitForSeconds(5f);

		if(_victory_tween != null)
		{
			_victory_tween.Reverse(delegate() 
			{
				victory_ui.SetActive(false);
				_DestroyVitoryEffect();
			} );
		}
	}

	void _DestroyVitoryEffect()
	{
		if(_victory_lose != null)
		{
			GameObject.Destroy(_victory_lose.gameObject);
			_victory_lose = null;
		}
		
		if(_victory_win != null)
		{
			GameObject.Destroy(_victory_win.gameObject);
			_victory_win = null;
		}
	}

	//----------------------------------------------------------
	void ResultBattle_TrainningZone(int team_id)
	{
		// The victory UI is created once under the battle state child and reused. Its tween starts
		// reversed so that Forward plays it in.
		GameObject victory_ui = fcGameObject.FindChild(gameObject, "VictoryUI");

		if(victory_ui == null)
		{
			GameObject go_battle_state = fcGameObject.FindChild(gameObject, "BattleState");
			victory_ui = fcSingleton<fcUIManager>.Instance.CreateUI(go_battle_state.transform, "VictoryUI");

			fcGameObject.FindComponent<fcUITween>(victory_ui, victory_ui.name, ref _victory_tween, true );
			_victory_tween.Reverse(null);
		}

		UILabel descLabel = null;
		fcGameObject.FindComponent<UILabel>(victory_ui, "DescLabel", ref descLabel);
		descLabel.text = string.Empty;

		UISprite inviteIcon = null;
		fcGameObject.FindComponent<UISprite>(victory_ui, "Sprite", ref inviteIcon);
		inviteIcon.gameObject.SetActive(false);

		// Team id 0 means a draw. An observer watching through the observer UI sees the winning
		// team's name with a Win icon. Players see Win or Lose by comparing with their own team.
		string spriteName = "Draw";
		if(team_id != 0)
		{
			if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer && _battle_observer != null && _battle_observer.gameObject.activeSelf)
			{
				string teamString = (team_id == (int)fcE_TEAM.TRAINING_TEAM1) ? "GT_TrainingZone_Team_Red":"GT_TrainingZone_Team_Blue";
				descLabel.text = fcSingleton<fcGameText>.Instance.GetText(teamString);
				
				spriteName = "Win";
				inviteIcon.gameObject.SetActive(true);
			}
			else
			{
				spriteName = (team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id) ? "Win" : "Lose";
			}
		}

		victory_ui.SetActive(true);
		if(_victory_tween != null)
		{
			_victory_tween.Forward(null);
		}

		UISprite result = null;
		fcGameObject.FindComponent<UISprite>(victory_ui, "ResultIcon", ref result);
		// The scale is saved and restored because MakePixelPerfect resizes the sprite to its
		// texture.
		Vector3 v = result.transform.localScale;
		result.spriteName = spriteName;
		result.MakePixelPerfect();
		result.transform.localScale = v;

		// Old effects are cleared before the new one is added. A draw gets the win effect.
		_DestroyVitoryEffect();


		if(spriteName == "Lose")
		{
			_victory_lose = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.BattleLoseUI, victory_ui, 50, 1f);
		}
		else
		{
			_victory_win = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.BattleWinUI, victory_ui, 50, 1f);
		}


		// Each call starts a new timer coroutine for the hide.
		StartCoroutine(_VictoryUpdate(victory_ui));
	}

	/// <summary>
	/// Switching the spectated character is allowed only while the local hero is dead.
	/// </summary>
	public void ClickObserver(fcCharacter ch)
	{
		if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_live) {
			return;	}

		SetObserverParty(ch);
	}

	/// <summary>
	/// With a character given, the camera follows it. With null it moves to the next player hero of
	/// the local team in the battle manager's list order, wrapping to the first living teammate and
	/// then to the local hero.
	/// </summary>
	public void SetObserverParty(fcCharacter finc_character = null)
	{
		if(Camera.main == null)
			return;
		
		if(_battle_camera == null) {
			_battle_camera = UnityEngine.Object.FindObjectOfType<fcCameraControl>(); }
		if(_battle_camera == null) {
			return; }
		
		if(finc_character != null)
		{
			_battle_camera.SetPlayer(finc_character.m_GameObject);
			if(_battle_observer != null && _battle_observer.gameObject.activeSelf)
			{
				_battle_observer.UpdateSkillUI(finc_character);
			}
			
			return;
		}
		
		// The first pass takes the teammate listed after the one the camera follows, without
		// checking whether it is alive. If the camera's character is last or not found, nothing is
		// picked here.
		bool show_next_character = false;
		foreach(fcCharacter hero in  fcSingleton<fcBattleManager>.Instance.p_character_list.Values)
		{
			if(hero.p_team_id != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id) {
				continue; }

			if(hero.p_IsPlayerHero == false) {
				continue; }
			
			if(show_next_character)
			{
				finc_character = hero;
				break;
			}
			
			if(hero.m_GameObject == _battle_camera.p_player)
			{
				show_next_character = true;
			}
		}
		
		if(finc_character == null)
		{
			foreach(fcCharacter hero in fcSingleton<fcBattleManager>.Instance.p_character_list.Values)
			{
				if(hero.p_team_id != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id) {
					continue; }
				
				if(hero.p_IsPlayerHero == false) {
					continue; }

				if(hero.p_live == false) {
					continue; }
				
				finc_character = hero;
				break;
			}
		}
		
		if(finc_character != null)
		{
			_battle_camera.SetPlayer(finc_character.m_GameObject);
		}
		else
		{
			_battle_camera.SetPlayer(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.m_GameObject);
			finc_character = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero;
		}
		
		if(_battle_observer != null && _battle_observer.gameObject.activeSelf)
		{
			_battle_observer.UpdateSkillUI(finc_character);
		}
	}
	
	/// <summary>
	/// Score slot 0 and 1 come in a fixed order. In a guild battle zone they are mapped so that the
	/// local player's side is always shown as red.
	/// </summary>
	public void UpdateTeamScroe(int[] score)
	{
		if(score == null) {
			return; }
		
		if(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone)
		{
			// Team offset from GUILD_TEAM1: 0 keeps score[0] as red, and 1 shows score[1] as red
			// and score[0] as blue.
			int red_blue = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id - (int)fcE_TEAM.GUILD_TEAM1;
			
			_red_kill_count		= (red_blue == 0) ? score[0] :score[1];
			_blue_kill_count	= (red_blue == 1) ? score[0] :score[1];
		}
		else
		{
			_red_kill_count = score[0];
			_blue_kill_count = score[1];
		}
		
		if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.DeathMatch || fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.TrainingZone)
		{
			_red_kill.text = _red_kill_count.ToString();
			_blue_kill.text = _blue_kill_count.ToString();
		}
		
		// Guild modes show the counts as comma-grouped points; versus and training show raw kill
		// numbers.
		if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.GuildMatch || fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone)
		{
			_guildmatch_red_point.text = fcSingleton<fcGameText>.Instance.GetNumberComma(_red_kill_count);
			_guildmatch_blue_point.text = fcSingleton<fcGameText>.Instance.GetNumberComma(_blue_kill_count);
		}
	}

		/// <summary>
		/// The local hero's guild kills go on the red labels when its team is GUILD_TEAM1 and on
		/// the blue labels otherwise, matching SetUITeamScore's highlighting.
		/// </summary>
		public void UpdateTeamKillScroe()
		{
			int red_blue = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id - (int)fcE_TEAM.GUILD_TEAM1;
			if(red_blue == 0)
			{
				//myGuild
				_guildmatch_red_kill.text = _guildmatch_hero_kill.ToString();
				_guildmatch_blue_kill.text = _guildmatch_hero_kill_enemy.ToString();
			}
			else
			{
				//enemyGuild
				_guildmatch_blue_kill.text = _guildmatch_hero_kill.ToString();
				_guildmatch_red_kill.text = _guildmatch_hero_kill_enemy.ToString();
			}
		}

	/// <summary>
	/// The practice settings window exists only after ShowTrainingZoneInvite, so it is checked for
	/// null.
	/// </summary>
	public void UpdateTrainingZoneUI()
	{
		if(_practice_setting != null)
		{
			_practice_setting.UpdateUI();
		}
		
		_UpdateTrainingPartyInfo();
	}
	
	public void ShowTrainingZoneInvite()
	{
		if(_practice_setting == null)
		{
			_practice_setting = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIB_PracticeModeSetting>(gameObject.transform, "UIB_PracticeModeSetting", true);
		}
		
		_practice_setting.Show(true);
	}
	
	/// <summary>
	/// Only the training-zone host sees the invite button. It is pushed to whichever of the battle
	/// panel and observer UI is active.
	/// </summary>
	public void UpdateTrainingZoneButton()
	{
		bool is_host = false;
		if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.TrainingZone)
		{
			is_host = fcSingleton<fcTrainingzoneManager>.Instance.p_is_host;
		}

		if(p_battle_ui != null && p_battle_ui.gameObject.activeSelf)
		{
			p_battle_ui.ShowInviteButton(is_host);
		}

		if(_battle_observer != null && _battle_observer.gameObject.activeSelf)
		{
			_battle_observer.ShowInviteButton(is_host);
		}
	}

	/// <summary>
	/// Rebuilds the training party list from the training-zone hero list: teammates only, never the
	/// local hero. Observers instead get their team scroll reset.
	/// </summary>
	void _UpdateTrainingPartyInfo()
	{
		p_party_player_info.Clear();
		fcSingleton<fcUIManager>.Instance.p_battle_ui.p_party_member.Clear();

		if(p_battle_ui != null && p_battle_ui.gameObject.activeSelf && !fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer)
		{
			foreach(fcCharacter chara in fcSingleton<fcTrainingzoneManager>.Instance.p_hero_list.Values)
			{
				
				if(chara == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero)
				{
					continue;
				}
				
				if(chara.p_team_id != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id)
				{
					continue;
				}
				
				// The member dictionary is keyed by name; Dictionary.Add throws if two teammates
				// share a name.
				fcSingleton<fcUIManager>.Instance.p_battle_ui.p_party_member.Add(chara.p_name, chara);
				p_party_player_info.CreatePartyPlayerInfo(chara);
			}
		}
		else if(_battle_observer != null && _battle_observer.gameObject.activeSelf && fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer)
		{
			_battle_observer.ResetTeamScroll();
		}
	}

	/// <summary>
	/// Drives the new-message badge next to the chat button.
	/// </summary>
	public void ShowChatNotify(bool show)
	{
		_go_chat_notify.SetActive(show);
	}
}
