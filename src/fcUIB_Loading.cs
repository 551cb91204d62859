/*
 * Runs the battle loading screen. Start picks the background and queues the stage's object
 * preload. Update then runs a state machine: it waits two seconds, then runs three preload batches
 * one after another, and each batch starts only when the previous one reports complete. The
 * batches fill 0–0.3, 0.3–0.8 and 0.8–1 of the progress bar. After the last batch it hands over
 * the loaded character list, sends the battle setup requests and sets the complete flag. From then
 * on Update only watches the network. _CloseScene releases the background, tip object and logo
 * resources that Start created.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class fcUIB_Loading : fcUIScene
{
	/// <summary>
	/// Update steps through these states in declared order. None is the start-up delay, and
	/// load_end leads straight into the one-time finalisation. Start resets the state to None, so
	/// the field's load_object initialiser only holds before Start runs.
	/// </summary>
	public enum E_Loading_State
	{
		None = 0,
		load_object = 1,
		load_effect = 2,
		load_character = 3,
		load_end = 4
	}

	private UIProgressBar _progress;
	private UITexture _bg;
	/// <summary>
	/// Set only at the end of the finalisation in Update. Once true, Update skips all loading logic
	/// and only checks the network, so the finalisation runs once.
	/// </summary>
	private bool _load_complete = false;

	private UILabel _game_tip_label;

	private UILabel _loading_label;

    private UITexture _logo_image;

	private E_Loading_State _load_state = E_Loading_State.load_object;

	/// <summary>
	/// The tip prefab instance and its name are kept so _CloseScene can destroy it and release the
	/// preload by rebuilding the name with ".prefab".
	/// </summary>
	private GameObject _tip_object = null;

	private string _tip_name = string.Empty;

	private fcUIB_DeathMatch_Loading _deathmatch_loding = null;

	/// <summary>
	/// Counts seconds spent in the None state. The first preload batch starts only after this
	/// passes 2.
	/// </summary>
	private float _start_delay_time = 0;

	public bool p_load_complete { get { return _load_complete; } }
	public E_Loading_State p_load_state { get { return _load_state; } }

	/// <summary>
	/// Finds the child widgets by name. Start and Update use _progress, _bg and the labels
	/// directly, so these children are expected to exist.
	/// </summary>
	void Awake()
	{
		fcGameObject.FindComponent<UITexture>(gameObject, "BG", ref _bg);
		fcGameObject.FindComponent<UIProgressBar>(gameObject, "Progress", ref _progress);

		fcGameObject.FindComponent<UILabel>(gameObject, "Tip_Label", ref _game_tip_label);

		fcGameObject.FindComponent<UILabel>(gameObject, "Loading_Label", ref _loading_label);
        fcGameObject.FindComponent<UITexture>(gameObject, "Logo", ref _logo_image);
    }

	void Start()
	{
		fcSingleton<fcUIManager>.Instance.ResetPrevScene();

		// Resets the time scale to 1 so that Time.deltaTime advances the two-second start delay in
		// Update. At a scale of 0 the delay would never end.
		Time.timeScale = 1f;

		// Map info is loaded from the mission data before the stage manager is asked which objects
		// to preload, so the preload list matches this mission.
		fcSingleton<fcStageManager>.Instance.LoadMapInfo(fcSingleton<fcBattleManager>.Instance._mission_data);

		_progress.value = 0f;
		// This only queues the stage objects. StartPreload is not called until Update's delay has
		// passed.
		fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, fcSingleton<fcStageManager>.Instance.PreloadGameObject());

		_load_state = E_Loading_State.None;
		_load_complete = false;

		_start_delay_time = 0f;

		_game_tip_label.gameObject.SetActive(false);
        // A _loading_bg naming a prefab is shown as a UI object instead of a texture. Every
        // ".prefab" is removed from the name, for example "Loading_DM.prefab" becomes
        // "Loading_DM".
        string strTest = ".prefab";
        if (fcSingleton<fcBattleManager>.Instance._mission_data._loading_bg.Contains(strTest))
        {
            string temp = fcSingleton<fcBattleManager>.Instance._mission_data._loading_bg;
            strTest= temp.Replace(strTest, string.Empty);
            GameObject Obj = fcSingleton<fcUIManager>.Instance.CreateUI(gameObject.transform, strTest);

            // 데스매치인 경우 팀 셋팅 
            if (Obj != null && fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.DeathMatch)
            {
                _deathmatch_loding = Obj.GetComponent<fcUIB_DeathMatch_Loading>();
                if(_deathmatch_loding != null)
                {
                    _deathmatch_loding.SetTeamInfo();
                }
                // BlackBG is hidden only when a deathmatch loading object was created.
                fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "BlackBG", false);
            }
        }
        else
        {
            // GetGameTip fills the text key and tip prefab name for the hero's level, and its
            // return value says whether any tip applies.
            string text = string.Empty;
            string tipObject = string.Empty;

            // 인게임 로딩 팁이 있는지 따로 검사하고 있으면 따로 표시
            if (fcSingleton<fcDataManager>.Instance._other_data.GetGameTip(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, ref text, ref tipObject))
            {
                // A tip with its own prefab replaces the background texture and logo. A tip
                // without one falls back to the mission's background texture.
                if (tipObject.Length > 0)
                {
                    _tip_object = fcSingleton<fcUIManager>.Instance.CreateUI(gameObject.transform, tipObject);
                    _tip_name = tipObject;
                }
                else
                {
                    fcSingleton<fcUIManager>.Instance.CreateTexture(_bg, fcSingleton<fcBattleManager>.Instance._mission_data._loading_bg, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                    fcSingleton<fcUIManager>.Instance.SetLogoTexture(_logo_image);
                }

                // The tip text is a key that GetText resolves, and the label is shown only when
                // the key is non-empty.
                if(text.Length > 0)
                {
                    _game_tip_label.gameObject.SetActive(true);
                    _game_tip_label.text = fcSingleton<fcGameText>.Instance.GetText(text);
                }                
            }
            else
            {
                fcSingleton<fcUIManager>.Instance.CreateTexture(_bg, fcSingleton<fcBattleManager>.Instance._mission_data._loading_bg, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                fcSingleton<fcUIManager>.Instance.SetLogoTexture(_logo_image);
            }
        }

        // Hides an open talk box so it does not stay over the loading screen.
        if (fcSingleton<fcUIManager>.Instance.p_talk_box.p_is_show)
		{
			fcSingleton<fcUIManager>.Instance.p_talk_box.Hide();

		}
	}

	/// <summary>
	/// Hides the loading label, which the finalisation shows again for Raid missions. It also
	/// zeroes the bar and copies the current mission data into the player info when there is one.
	/// </summary>
	public override void _ChangeScene(int iPartType)
	{
		_loading_label.gameObject.SetActive(false);

		if (_progress != null)
			_progress.value = 0f;

		if (fcSingleton<fcBattleManager>.Instance._mission_data != null)
			fcSingleton<fcPlayerInfo>.Instance.SetMissionInfo(fcSingleton<fcBattleManager>.Instance._mission_data);
	}

	/// <summary>
	/// Each release below is guarded so that only resources Start actually assigned are removed.
	/// The preload names are rebuilt with the extension that was loaded: the background and logo as
	/// ".png", the tip as ".prefab". UnloadUnusedAssets runs last, after all references are
	/// cleared.
	/// </summary>
	public override void _CloseScene()
	{
		fcSingleton<fcGameMessageManager>.Instance.p_is_battle_loading = false;

		if (_bg.mainTexture != null)
		{
			_bg.mainTexture = null;
			fcSingleton<fcResourceManager>.Instance.RemovePreload(fcSingleton<fcBattleManager>.Instance._mission_data._loading_bg + ".png");
		}

		if (_tip_object != null)
		{
			Destroy(_tip_object);
			_tip_object = null;
			fcSingleton<fcResourceManager>.Instance.RemovePreload(_tip_name + ".prefab");
			_tip_name = string.Empty;
		}

		if (_logo_image.mainTexture != null)
		{
			_logo_image.mainTexture = null;
			fcSingleton<fcResourceManager>.Instance.RemovePreload("Logo.png");
		}

		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Looks up the character data for a class through its player character key and queues both the
	/// male and female model prefabs. It does nothing if no data is found.
	/// </summary>
	void _AddPreloadModel(fcE_CHARACTER_TYPE character_type)
	{
		int key = fcSingleton<fcDataManager>.Instance._other_data.GetPlayerCharacterKey(character_type);
		fcDataInfoCharacter data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(key, fcE_DATAINFO_TYPE.Character);
		if (data != null)
		{
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, data.p_model(fcE_CHARACTER_SEX.Man) + ".prefab");
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, data.p_model(fcE_CHARACTER_SEX.Woman) + ".prefab");
		}
	}

	void Update()
	{
		if (_load_complete == true)
		{
			// After loading, a positive network error step or a lost connection moves straight to
			// the battle scene.
			if (fcSingleton<fcNetManager>.Instance.p_error_step > 0 || !fcSingleton<fcNetManager>.Instance.IsConnected())
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.B_Battle, 0);
			return;
		}

		if (_load_state == E_Loading_State.None)
		{
			// Stays in None until more than 2 seconds of scaled time pass. It then switches to
			// load_object and starts the batch that Start queued.
			_start_delay_time += Time.deltaTime;
			if (_start_delay_time > 2f)
			{
				_load_state = E_Loading_State.load_object;
				fcSingleton<fcResourceManager>.Instance.StartPreload();
			}
			return;
		}

		if (_load_state == E_Loading_State.load_object)
		{
			// Maps this batch's completed-to-total ratio onto 0–0.3 of the bar. For example,
			// halfway through the batch the bar shows 0.5 × 0.3 = 0.15.
			_progress.value = (fcSingleton<fcResourceManager>.Instance.m_fProgressCompleteCount / fcSingleton<fcResourceManager>.Instance.m_fProgressTotalCount) * 0.3f;
			if (!fcSingleton<fcResourceManager>.Instance.IsPreloadComplete())
				return;

			// Stage objects are created only after the first batch is complete. The next lines
			// queue the second batch for the same frame.
			fcSingleton<fcStageManager>.Instance.CreateGameObject(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type);
			_load_state = E_Loading_State.load_effect;
            if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.WorldBoss)
            {
                fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "UIB_Battle_Worldboss.prefab");
            }
            else if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.DeathMatch)
            {
                List<DeathMatchPlayer> players = fcSingleton<fcPartyManager>.Instance.p_death_match_loading_info;
                if (players != null)
                {
                    for(int i=0; i<players.Count;i++)
                    {
                        fcDataInfoCharacter character_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(players[i].hero_key, fcE_DATAINFO_TYPE.Character);
                        if (character_data == null)
                            continue;
                        // The model path is reduced to its file name and given ".prefab", so
                        // "a/b/Model.prefab" becomes "Model.prefab". A true sex flag selects enum
                        // value 1 and false selects 0.
                        string model = Path.GetFileNameWithoutExtension(character_data.p_model((fcE_CHARACTER_SEX)(players[i].sex ? 1 : 0))) + ".prefab";
                        fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, model);
                    }
                }
            }
			if (fcSingleton<fcBattleManager>.Instance._mission_data._is_multy_play_mission == true)
			{
				fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "PartyPlayerInfo_Item.prefab");
				// Queues a male and a female portrait for every enum value from Knight to Wizard
				// inclusive, then each class's models through _AddPreloadModel.
				for (fcE_CHARACTER_TYPE character_type = fcE_CHARACTER_TYPE.Knight; character_type <= fcE_CHARACTER_TYPE.Wizard; ++character_type)
				{
					fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "UI_" + character_type.ToString() + "_MAN.png");
					fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "UI_" + character_type.ToString() + "_WOMAN.png");
				}

				_AddPreloadModel(fcE_CHARACTER_TYPE.Knight);
				_AddPreloadModel(fcE_CHARACTER_TYPE.Ranger);
				_AddPreloadModel(fcE_CHARACTER_TYPE.Wizard);
			}

			if(fcSingleton<fcBattleManager>.Instance._mission_data._is_pvp_mission_type == true)
			{
				fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "UIB_BattleState.prefab");
				fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "KillNotify_Ani.prefab");
			}

			// The minimap texture and its "_R" variant are queued only when the mission names a
			// minimap.
			if (fcSingleton<fcBattleManager>.Instance._mission_data._mini_map.Length > 0)
			{
				fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, fcSingleton<fcBattleManager>.Instance._mission_data._mini_map + ".png");
				fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, fcSingleton<fcBattleManager>.Instance._mission_data._mini_map + "_R.png");
			}

			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "UIG_Notify.prefab");
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "NotifyMsg.prefab");
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "ChatItem.prefab");
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "buffListItem.prefab");

            
            // The battle UI prefab is chosen by casting the configured skill button position to
            // fcE_BATTLE_UI_TYPE and using the enum name, giving "UIB_BattleUI_<name>.prefab".
            fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "UIB_BattleUI_" + ((fcE_BATTLE_UI_TYPE)fcSingleton<fcUserConfig>.Instance.p_skill_button_right_pos).ToString() + ".prefab");
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "MonsterGageInfo.prefab");
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "MinimapItem.prefab");
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "UIB_MiniMap.prefab");
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "SimpleGageInfo.prefab");
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "DamageUI.prefab");
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "SkillNotify.prefab");
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "UIB_RewardUI.prefab");
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "UIG_Quest.prefab");

			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, fcSingleton<fcStageManager>.Instance.PreloadBattleResource());
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, fcSingleton<fcEffectManager>.Instance.PreloadBattleResource());

			// Starts the second batch and returns, so its progress is first read on the next
			// frame.
			fcSingleton<fcResourceManager>.Instance.StartPreload();
			return;
		}
		else if (_load_state == E_Loading_State.load_effect)
		{

			// Maps this batch onto 0.3–0.8. Halfway through, the bar shows 0.3 + 0.5 × 0.5 = 0.55.
			_progress.value = 0.3f + (fcSingleton<fcResourceManager>.Instance.m_fProgressCompleteCount / fcSingleton<fcResourceManager>.Instance.m_fProgressTotalCount) * 0.5f;
			if (!fcSingleton<fcResourceManager>.Instance.IsPreloadComplete())
				return;

			// The character list is loaded after the effect batch. The finalisation below passes
			// it on and then resets it.
			fcSingleton<fcBattleManager>.Instance.LoadCharacterList();
			_load_state = E_Loading_State.load_character;
            // For deathmatch, each player's hit sounds and the frame data for their model are
            // queued. The model name is built the same way as in the previous batch.
            if (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.DeathMatch)
            {
                List<DeathMatchPlayer> players = fcSingleton<fcPartyManager>.Instance.p_death_match_loading_info;
                if (players != null)
                {
                    for (int i = 0; i < players.Count; i++)
                    {
                        fcDataInfoCharacter character_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(players[i].hero_key, fcE_DATAINFO_TYPE.Character);
                        if (character_data == null)
                            continue;
                        string model = Path.GetFileNameWithoutExtension(character_data.p_model((fcE_CHARACTER_SEX)(players[i].sex ? 1 : 0))) + ".prefab";

                        if (character_data._hit_sound_name_list.Count > 0)
                        {
                            foreach (string data in character_data._hit_sound_name_list)
                            {
                                fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, data);
                            }
                        }
                        List<string> list = new List<string>();
                        // _PreloadFrameData fills the new list from the model name, and the whole
                        // list is then queued.
                        fcStageManager._PreloadFrameData(list, model);
                        fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, list);
                    }
                }
            }

            fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, fcSingleton<fcUIManager>.Instance.p_battle_ui.PreloadBattleResource());
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "TagetCircle.prefab");
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "FincontLine.mat");
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, fcSingleton<fcSkillGuideLine>.Instance.PreloadBattleResource());

			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, fcSingleton<fcSoundManager>.Instance.PreloadBattleResource());

			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, fcSingleton<fcDropitemManager>.Instance.PreloadBattleResource());

			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "abnormal_seal00.prefab");
			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "abnormal_Boss01.prefab");

			fcSingleton<fcResourceManager>.Instance.AddPreload(fcE_Preload_Type.None, "SkillCombo_Ani.prefab");
			// Starts the third batch, which the load_character branch waits for.
			fcSingleton<fcResourceManager>.Instance.StartPreload();
			return;
		}
		else if (_load_state == E_Loading_State.load_character)
		{
			// Maps the last batch onto 0.8–1. Halfway through, the bar shows 0.8 + 0.5 × 0.2 =
			// 0.9.
			_progress.value = 0.8f + (fcSingleton<fcResourceManager>.Instance.m_fProgressCompleteCount / fcSingleton<fcResourceManager>.Instance.m_fProgressTotalCount) * 0.2f;
			if (!fcSingleton<fcResourceManager>.Instance.IsPreloadComplete())
				return;

			// Setting load_end falls through to the finalisation in this same frame.
			_load_state = E_Loading_State.load_end;
		}

		// The character objects are created through a queued game message that carries the loaded
		// list. The list is then reset.
		fcSingleton<fcGameMessageManager>.Instance.AddMessage(new fcGM_CreateCharacterGameObject(fcSingleton<fcBattleManager>.Instance.p_load_character_list, false, true));
		fcSingleton<fcBattleManager>.Instance.ResetLoadCharacterList();

		fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_AutoTargetReq(fcSingleton<fcUserConfig>.Instance.p_auto_target_battle);

		_progress.value = 1f;
		// Setting this flag makes every later Update return early, so the requests below are sent
		// only once.
		_load_complete = true;

		// When the mission allows auto-resurrection, an enabled auto-resurrection also forces
		// auto-skill on. For example, auto_skill false with auto_res true sends (true, true).
		// Otherwise only the auto-skill setting is sent.
		if (fcSingleton<fcPlayerInfo>.Instance.CheckAutoSkill() == true)
		{
			bool auto_skill = fcSingleton<fcUserConfig>.Instance.GetAutoSkill(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type);
			bool auto_res = fcSingleton<fcUserConfig>.Instance.GetAutoResurrection(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type);
			if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data.MissionAutoResurrection() == true)
				fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_AutoSkillReq((auto_res == true ? true : auto_skill), auto_res);
			else
				fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_AutoSkillReq(auto_skill);
		}

		// The hero target type request is sent only when that setting is off.
		if(fcSingleton<fcUserConfig>.Instance.p_hero_target_2 == false)
		{
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_HeroTargetTypeReq(false);
		}

		// 비전던전 진행 슬롯이 0번이 아니면 플로팅 화닐표를 표시.
		if (fcSingleton<fcBattleManager>.Instance.p_current_sector_index > 0)
		{
			// For a sector index above 0, the move guide points to that sector's spawn if
			// CheckShow allows it. Otherwise the guide is hidden.
			if (fcSingleton<fcPlayerInfo>.Instance.p_move_guide.CheckShow() == true)
			{
				Vector3 pos = fcSingleton<fcStageManager>.Instance.GetSectorSpawn(fcSingleton<fcBattleManager>.Instance.p_current_sector_index);
				fcSingleton<fcPlayerInfo>.Instance.p_move_guide.Next(pos);
			}
			else
			{
				fcSingleton<fcPlayerInfo>.Instance.p_move_guide.Show(false);
			}
		}

		#region 멀티미션 배틀 로딩 정보

		// Only Raid missions show the party loading text on the loading label.
		if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.Raid)
		{
			_loading_label.gameObject.SetActive(true);

			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Loading_Label", "GT_Party_Loading");
		}
		#endregion


		// Raid and NonePVPZone missions start with a score table holding one entry for the
		// player's battle uid.
		if (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.Raid ||
				fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone)
		{
			fcBattleZoneScoreInfo temp = new fcBattleZoneScoreInfo();
			temp._battle_uid = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid;
			fcSingleton<fcBattleManager>.Instance.SetBattleZoneScore(new fcBattleZoneScoreInfo[1] { temp }, false);
		}

		// Reports LoadComplete to the server and turns on tutorial updates.
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_BattleClientStateReq(fcE_BATTLE_CLIENT_STATE.LoadComplete);
		fcSingleton<fcTutorialManager>.Instance.p_update_tutorial = true;
	}
}
