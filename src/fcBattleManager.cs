using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The battle session on the client: the mission and sector, the room state the server sends, the
/// characters of the battle (created from the server's character list, updated every frame),
/// picking and skill requests, hit effects and bullets, the battle-zone score board, and the
/// player's mission records (kept here between battles).
/// </summary>
public class fcBattleManager : fcSingleton<fcBattleManager>
{
	public fcDataInfoMission _mission_data = null;

	int _current_sector_index = 0;
	int _prev_sector_index = 0;
	fcE_BATTLEROOM_STATE _battle_room_state = fcE_BATTLEROOM_STATE.None;
	bool _is_mission_dead = false;
	int _potion_count = 0;
	bool _enable_picking = true;
	int _worldboss_step = 0;
	int _worldboss_old_point = 0;
	float _remain_time = 0.0f;

	Dictionary<int, fcCharacter> _character_list = new Dictionary<int, fcCharacter>();
	List<fcCharacter> _load_character_list = new List<fcCharacter>();
	bool _is_loading = false;
	List<fcCharacter> _remove_list = new List<fcCharacter>();
	fcCharacter _outline_target = null;

	List<fcBattleZoneScoreInfo> _battle_score_info_list = new List<fcBattleZoneScoreInfo>();
	Dictionary<int, fcSimplePartyUserInfo> _party_user_info_list = new Dictionary<int, fcSimplePartyUserInfo>();

	Dictionary<int, List<BattleRecordInfo>> _battle_record_info = new Dictionary<int, List<BattleRecordInfo>>();
	Dictionary<int, int> _party_mission_skip_info = new Dictionary<int, int>();

	// Normal missions per stage; the last one ends the stage.
	const int _MISSION_COUNT_PER_STAGE = 10;

	#region property
	public int p_current_sector_index { get { return _current_sector_index; } }
	public int p_prev_sector_index { get { return _prev_sector_index; } }
	public fcE_BATTLEROOM_STATE p_battle_room_state { get { return _battle_room_state; } set { _battle_room_state = value; } }
	public bool p_is_mission_dead { get { return _is_mission_dead; } set { _is_mission_dead = value; } }
	public int p_potion_count { get { return _potion_count; } set { _potion_count = value; } }
	public bool p_enable_picking { get { return _enable_picking; } set { _enable_picking = value; } }
	public int p_worldboss_step { get { return _worldboss_step; } set { _worldboss_step = value; } }
	public int p_worldboss_old_point { get { return _worldboss_old_point; } set { _worldboss_old_point = value; } }
	public bool p_is_able_reward_battle_zone { get { return _remain_time > 0.0f; } }
	public float p_remain_time { get { return _remain_time; } }
	public Dictionary<int, fcCharacter> p_character_list { get { return _character_list; } }
	public List<fcCharacter> p_load_character_list { get { return _load_character_list; } }
	public List<fcBattleZoneScoreInfo> p_battle_score_info_list { get { return _battle_score_info_list; } }
	public Dictionary<int, List<BattleRecordInfo>> p_battle_record_info { get { return _battle_record_info; } }
	public Dictionary<int, int> p_party_mission_skip_info { get { return _party_mission_skip_info; } }
	#endregion

	#region session
	/// <summary>
	/// Takes the mission and clears what a previous battle left. False when the mission is unknown.
	/// </summary>
	public bool StartBattle(int mission_key, int sector, int prev_sector)
	{
		fcDataInfoMission mission_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(mission_key, fcE_DATAINFO_TYPE.Mission);
		if (mission_data == null)
		{
			return false;
		}

		_ClearCharacters();
		_mission_data = mission_data;
		SetSectorIndex(sector, prev_sector);
		_battle_room_state = fcE_BATTLEROOM_STATE.None;
		_is_mission_dead = false;
		_enable_picking = true;
		_worldboss_step = 0;
		_remain_time = 0.0f;
		_battle_score_info_list.Clear();
		_party_user_info_list.Clear();
		fcSingleton<fcKillNotifyManager>.Instance.Clear();
		fcSingleton<fcTrainingzoneManager>.Instance.Clear();
		_is_loading = true;
		return true;
	}

	public void SetSectorIndex(int sector, int prev_sector)
	{
		_current_sector_index = sector;
		_prev_sector_index = prev_sector;
	}

	// The observer only watches; everyone else steers their hero.
	public bool IsConstrolMission()
	{
		if (_mission_data == null)
		{
			return false;
		}
		return !fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer;
	}

	public void SetRemainTime(float remain_time)
	{
		_remain_time = remain_time;
	}

	public void SetAIWaitAllCharacter()
	{
		foreach (fcCharacter character in _character_list.Values)
		{
			if (character.p_live)
			{
				character.SetAIState(fcE_AI_STATE.Wait, new fcAIStateParam(), false);
			}
		}
	}

	/// <summary>
	/// Destroys the characters and the stage, and puts time and effects back for the lobby.
	/// </summary>
	public void EndBattle()
	{
		_ClearCharacters();
		_battle_room_state = fcE_BATTLEROOM_STATE.None;
		_battle_score_info_list.Clear();
		_party_user_info_list.Clear();
		_is_loading = false;
		fcSingleton<fcPlayerInfo>.Instance.p_ready_skill = null;
		fcSingleton<fcSkillGuideLine>.Instance.Clear();
		fcSingleton<fcStageManager>.Instance.Destroy();
		Time.timeScale = 1.0f;
	}

	void _ClearCharacters()
	{
		fcCharacter player = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero;
		foreach (fcCharacter character in _character_list.Values)
		{
			character.DestroyGameObject();
			if (character != player)
			{
				character.SetAIState(fcE_AI_STATE.NONE, null, false);
			}
		}
		if (player != null && player.p_skill_controller != null)
		{
			player.SetAIState(fcE_AI_STATE.NONE, null, false);
		}
		_character_list.Clear();
		_load_character_list.Clear();
		_outline_target = null;
	}

	void Update()
	{
		if (_remain_time > 0.0f)
		{
			_remain_time -= Time.deltaTime;
		}

		if (_character_list.Count == 0)
		{
			return;
		}

		foreach (fcCharacter character in _character_list.Values)
		{
			if (character.p_destroy_object)
			{
				_remove_list.Add(character);
			}
			else
			{
				character.Update();
			}
		}

		if (_remove_list.Count > 0)
		{
			foreach (fcCharacter character in _remove_list)
			{
				_RemoveCharacter(character);
			}
			_remove_list.Clear();
		}
	}

	void _RemoveCharacter(fcCharacter character)
	{
		_character_list.Remove(character.p_battle_uid);
		_load_character_list.Remove(character);
		if (_outline_target == character)
		{
			_outline_target = null;
		}
		if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
		{
			fcSingleton<fcUIManager>.Instance.p_battle_ui.p_gageUIMgr.Delete(character);
			fcSingleton<fcUIManager>.Instance.p_battle_ui.p_radar.DeleteData(character);
		}
		character.DestroyGameObject();
		if (character != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero)
		{
			character.SetAIState(fcE_AI_STATE.NONE, null, false);
		}
	}
	#endregion

	#region character
	public fcCharacter GetCharacter(int battle_uid)
	{
		fcCharacter character = null;
		_character_list.TryGetValue(battle_uid, out character);
		return character;
	}

	public fcCharacter GetCharacter(string name)
	{
		foreach (fcCharacter character in _character_list.Values)
		{
			if (character.p_name == name)
			{
				return character;
			}
		}
		return null;
	}

	// The player's own hero object is reused for every battle.
	public fcCharacter CreatePlayerHero(CharacterBattleInfo info)
	{
		fcCharacter hero = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero;
		_InitCharacter(hero, info);
		return hero;
	}

	public fcCharacter CreateChacter(CharacterBattleInfo info)
	{
		fcDataInfoCharacter data_character = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(info.character_key, fcE_DATAINFO_TYPE.Character);
		fcCharacter character = new fcCharacter(data_character);
		_InitCharacter(character, info);
		return character;
	}

	void _InitCharacter(fcCharacter character, CharacterBattleInfo info)
	{
		fcCharacter old = GetCharacter(info.battle_id);
		if (old != null && old != character)
		{
			_RemoveCharacter(old);
		}

		character.InitBattle(info);
		character.SetMaxState(info.max_hp, info.max_mana);
		character.SetMoveAndAttackSpeed(info.move_speed, info.attack_speed);
		character.SetPosition(info.pos_x, info.pos_z);
		character.SetRotation(info.dir_x, info.dir_z);
		character.p_summoner_id = info.summoner_id;
		_character_list[info.battle_id] = character;
	}

	// While the battle scene is loading, new characters wait in the load list.
	public bool AddLoadCharacterList(fcCharacter character)
	{
		if (!_is_loading)
		{
			return false;
		}
		if (!_load_character_list.Contains(character))
		{
			_load_character_list.Add(character);
		}
		return true;
	}

	// Builds the objects of the waiting characters, so their assets load with the battle; their UI
	// comes when loading ends.
	public void LoadCharacterList()
	{
		foreach (fcCharacter character in _load_character_list)
		{
			CreateCharacterObject(character, true, false);
		}
	}

	public void ResetLoadCharacterList()
	{
		_load_character_list.Clear();
		_is_loading = false;
	}

	// A character that came after the load list was built gets its object with its UI.
	public void CreateCharacterObject(fcCharacter character, bool create_character, bool create_ui)
	{
		if (create_character || character.m_GameObject == null)
		{
			character.CreateGameObject();
			if (character.m_GameObject == null)
			{
				return;
			}
			character.ComputeSpeedAnimation();
			character.SetPosition(character.p_server_position.x, character.p_server_position.y);
			character.SetRotation(character.p_server_rotation.x, character.p_server_rotation.y);
			character.UpdateLayerGameObject();
			character.LoadAsyncFrameData();
			character.ShowCreateEffect();

			if (character == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero)
			{
				fcCameraControl camera_control = UnityEngine.Object.FindObjectOfType<fcCameraControl>();
				if (camera_control != null)
				{
					camera_control.SetPlayer(character.m_GameObject);
				}
			}
		}

		if (create_ui && character.m_GameObject != null && fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
		{
			fcSingleton<fcUIManager>.Instance.p_battle_ui.p_gageUIMgr.Add(character);
			if (character != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero)
			{
				fcSingleton<fcUIManager>.Instance.p_battle_ui.p_radar.AddData(character);
			}
		}
	}
	#endregion

	#region input
	/// <summary>
	/// Casts a ray from the screen point through the camera that takes taps on the battle field (the
	/// stage camera's fcMouseEvent; else the main camera). ch is the character hit, if any; pos is the point hit.
	/// </summary>
	public bool GetPickingPosition(Vector3 screen_pos, out Vector3 pos, out fcCharacter ch, int layer_mask)
	{
		pos = Vector3.zero;
		ch = null;
		fcMouseEvent mouse_event = Object.FindObjectOfType<fcMouseEvent>();
		Camera camera = mouse_event != null ? mouse_event.p_camera : Camera.main;
		if (camera == null)
		{
			return false;
		}

		RaycastHit hit;
		if (!Physics.Raycast(camera.ScreenPointToRay(screen_pos), out hit, Mathf.Infinity, layer_mask))
		{
			return false;
		}

		pos = hit.point;
		if (hit.transform != null)
		{
			foreach (fcCharacter character in _character_list.Values)
			{
				if (character.m_GameObject != null && (hit.transform.gameObject == character.m_GameObject || hit.transform.IsChildOf(character.m_GameObject.transform)))
				{
					ch = character;
					break;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// A tap: fires the aimed skill at the point, or targets the unit tapped, or walks there.
	/// </summary>
	public void ProcessPickingLeft(Vector3 screen_pos)
	{
		if (!_enable_picking)
		{
			return;
		}

		Vector3 pos;
		fcCharacter ch;
		if (!GetPickingPosition(screen_pos, out pos, out ch, fcSingleton<fcLayer>.Instance.p_mask_character_all | fcSingleton<fcLayer>.Instance.p_pick_terrain))
		{
			return;
		}

		fcSkill ready_skill = fcSingleton<fcPlayerInfo>.Instance.p_ready_skill;
		if (ready_skill != null)
		{
			fcSingleton<fcPlayerInfo>.Instance.p_ready_skill = null;
			fcSingleton<fcSkillGuideLine>.Instance.Hide(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero);
			Vector3 skill_pos = ch != null ? ch.p_Position : pos;
			RunSkill(ready_skill, new Vector2(skill_pos.x, skill_pos.z));
			return;
		}

		if (ch != null && !ch.p_is_not_picking)
		{
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_ChangeTargetReq(ch);
		}
		else
		{
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Send_Packet_MovePositionReq(pos);
		}
	}

	// Walks to the ground point under the pointer and returns it (zero when nothing was hit).
	public Vector3 ProcessPickingRight()
	{
		Vector3 pos;
		fcCharacter ch;
		if (!_enable_picking || !GetPickingPosition(Input.mousePosition, out pos, out ch, fcSingleton<fcLayer>.Instance.p_pick_terrain))
		{
			return Vector3.zero;
		}
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Send_Packet_MovePositionReq(pos);
		return pos;
	}

	public void RunSkill(fcSkill skill, Vector2 pos)
	{
		fcSingleton<fcSkillGuideLine>.Instance.Hide(skill.p_attacker);
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_UseSkillReq(skill.p_data_skill._key, pos, skill.IsUseTarget());
	}

	// The current target gets a red outline; the previous one loses it.
	public void SetTargetCircleOutLine(fcCharacter target)
	{
		if (_outline_target == target)
		{
			return;
		}
		if (_outline_target != null && _outline_target.m_GameObject != null)
		{
			fcCharacter_OutLine.EanbleOutLine(_outline_target.m_GameObject, new Color(0.0f, 0.0f, 0.0f, 0.0f), 0.0f);
		}
		_outline_target = target;
		if (target != null && target.m_GameObject != null)
		{
			fcCharacter_OutLine.EanbleOutLine(target.m_GameObject, Color.red, 0.0015f);
		}
	}
	#endregion

	#region visual
	public fcBullet CreateBullet(fcAttackInfo attack_info, fcBulletInfo bullet_info, float scale)
	{
		Vector3 start_pos = attack_info._attacker.BulletStartPos();
		fcEffectObject eo = fcSingleton<fcEffectManager>.Instance.CreateEffect(bullet_info._effect_name, start_pos, attack_info._attacker.p_Rotation, scale, 1.0f, true);
		if (eo == null)
		{
			return null;
		}
		fcBullet bullet = eo.gameObject.AddComponent<fcBullet>();
		bullet.Init(attack_info, attack_info._attacker.p_bullet_speed);
		return bullet;
	}

	/// <summary>
	/// The hit effect on the target (the skill's own, or the common one) and one of the attacker's
	/// hit sounds.
	/// </summary>
	public void AttackHitEffect(fcCharacter attacker, fcCharacter target, Vector3 pos, fcSkill skill)
	{
		if (target == null || target.m_GameObject == null)
		{
			return;
		}

		if (skill != null && skill.p_data_skill._hitEffect.Length > 0)
		{
			fcSingleton<fcEffectManager>.Instance.CreateEffect(skill.p_data_skill._hitEffect, target.p_ObjectCenter, Quaternion.identity, 1.0f, 1.0f, true);
		}
		else
		{
			fcSingleton<fcEffectManager>.Instance.CreateEffect(fcE_EFFECT_TYPE.Hit, target.p_ObjectCenter, Quaternion.identity, 1.0f);
		}

		if (attacker != null)
		{
			List<string> sound_list = attacker.p_data_character._hit_sound_name_list;
			if (sound_list.Count > 0)
			{
				fcSingleton<fcSoundManager>.Instance.PlaySound(sound_list[Random.Range(0, sound_list.Count)], true);
			}
		}
	}
	#endregion

	#region score
	// A start replaces the board; later lists update the rows they name.
	public void SetBattleZoneScore(fcBattleZoneScoreInfo[] score_list, bool start)
	{
		if (start)
		{
			_battle_score_info_list.Clear();
		}
		foreach (fcBattleZoneScoreInfo info in score_list)
		{
			fcBattleZoneScoreInfo find = GetFindScore(info._battle_uid);
			if (find == null)
			{
				_battle_score_info_list.Add(info);
			}
			else
			{
				find._kill = info._kill;
				find._gold = info._gold;
			}
		}
	}

	public bool AddBattleZoneScoreGold(int battle_uid, int gold)
	{
		fcBattleZoneScoreInfo find = GetFindScore(battle_uid);
		if (find == null)
		{
			return false;
		}
		find._gold += (uint)gold;
		return true;
	}

	public void RemoveBattleZoneScore(int battle_uid)
	{
		_battle_score_info_list.RemoveAll(item => item._battle_uid == battle_uid);
	}

	public fcBattleZoneScoreInfo GetFindScore(int battle_uid)
	{
		return _battle_score_info_list.Find(item => item._battle_uid == battle_uid);
	}

	public void AddPlayerHeroGuildInfo(PlayerHeroBattleInfo info)
	{
		fcSimplePartyUserInfo user_info = new fcSimplePartyUserInfo();
		user_info.battle_point = info.battle_point;
		user_info.guild_name = fcNetManager.ConvertString(info.guild_name);
		user_info.guild_symbol = info.guild_symbol;
		user_info.nation_code = fcNetManager.ConvertString(info.nation_code);
		_party_user_info_list[info.battle_id] = user_info;
	}

	public fcSimplePartyUserInfo GetPlayerPartyUserInfo(int battle_uid)
	{
		fcSimplePartyUserInfo info = null;
		_party_user_info_list.TryGetValue(battle_uid, out info);
		return info;
	}
	#endregion

	#region record
	public BattleRecordInfo GetMissionRecordInfo(int stage, int mission)
	{
		List<BattleRecordInfo> list = null;
		if (!_battle_record_info.TryGetValue(stage, out list))
		{
			return null;
		}
		return list.Find(item => item.mission == mission);
	}

	// The highest mission index cleared (grade above 0) in the stage; 0 when none.
	int _GetClearMission(int stage)
	{
		int result = 0;
		List<BattleRecordInfo> list = null;
		if (_battle_record_info.TryGetValue(stage, out list))
		{
			foreach (BattleRecordInfo info in list)
			{
				if (info.grade > 0 && info.mission > result)
				{
					result = info.mission;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// The furthest normal stage (below 100) open to the player: the highest stage with a cleared
	/// mission, or the next one once its last mission is cleared (not beyond the last normal
	/// stage). At least 1.
	/// </summary>
	public int GetEnableStage()
	{
		int stage = 1;
		foreach (int key in _battle_record_info.Keys)
		{
			if (key > stage && key < fcDataInfoStage.FIXED_DATA_100 && _GetClearMission(key) > 0)
			{
				stage = key;
			}
		}
		int last_stage = fcSingleton<fcDataManager>.Instance._other_data._last_normal_stage_index;
		if (_GetClearMission(stage) >= _MISSION_COUNT_PER_STAGE && (last_stage <= 0 || stage < last_stage))
		{
			++stage;
		}
		return stage;
	}

	// The highest open mission of the stage: one past the last cleared, at most the last mission.
	public int GetEnableMission(int stage)
	{
		return Mathf.Min(_GetClearMission(stage) + 1, _MISSION_COUNT_PER_STAGE);
	}

	// The record of the furthest cleared normal mission; null when nothing is cleared.
	public BattleRecordInfo GetTopMissionRecordInfo()
	{
		BattleRecordInfo top = null;
		foreach (List<BattleRecordInfo> list in _battle_record_info.Values)
		{
			foreach (BattleRecordInfo info in list)
			{
				if (info.grade <= 0 || info.stage >= fcDataInfoStage.FIXED_DATA_100)
				{
					continue;
				}
				if (top == null || info.stage > top.stage || (info.stage == top.stage && info.mission > top.mission))
				{
					top = info;
				}
			}
		}
		return top;
	}

	public bool IsMissionClear(int mission_key)
	{
		fcDataInfoMission mission_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(mission_key, fcE_DATAINFO_TYPE.Mission);
		if (mission_data == null)
		{
			return false;
		}
		BattleRecordInfo info = GetMissionRecordInfo(mission_data._stage_level, mission_data._mission_index);
		return info != null && info.grade > 0;
	}

	public int GetPartyMissionSkipCount(int mission_key)
	{
		int count = 0;
		_party_mission_skip_info.TryGetValue(mission_key, out count);
		return count;
	}
	#endregion
}
