/*
 * Models one character, hero or monster, from its character data through battle stats, AI, skills,
 * abnormal states, equipment and its Unity GameObject. The data constructor loads the AI file and
 * creates the AI, skill and abnormal controllers, and the many battle queries (AI state, target,
 * AI params) read straight through to them. Stats are rebuilt in a fixed order by _InitStat: clear
 * counters and tables, set the base from data and level, add item and queued buff stats, set up
 * battle skills, then ComputeTotalStates folds base, flat and rate tables into _stat_total and
 * refills HP and mana. Movement keeps a Vector2 server position on the x/z plane that SetPosition
 * mirrors onto the transform, and UpdatePath walks a stored point list by distance each frame.
 * Abnormal visual effects are shared by effect name with a reference count, so overlapping
 * abnormals spawn one set of effect objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class fcCharacter
{
	/// <summary>
	/// Base animation clip names looked up on the animation controller; attack clips are numbered
	/// from 1 by appending an index to BASE_ANI_ATTACK, so the first two are Att1 and Att2, as
	/// LoadAsyncFrameData and ComputeSpeedAnimation build them.
	/// </summary>
	public const string BASE_ANI_RUN = "BattleRun";
	public const string BASE_ANI_IDLE = "BattleIdle";
	public const string BASE_ANI_ATTACK = "Att";
	public const string BASE_ANI_DEATH = "Death";
	public const string BASE_ANI_DAMAGE = "Damage";
	public const string BASE_ANI_SKILL_WAIT = "SkillWait";
	public const string BASE_ANI_STUN = "Stun";
	public const string BASE_ANI_STARTIDLE = "StartIdle";
	public const string BASE_ANI_SPAWN = "Spawn";
	public const string BASE_ANI_RETURN = "ReTurn";

	/// <summary>
	/// Null until CreateGameObject builds it and again after DestroyGameObject; p_Position,
	/// p_Rotation and p_dir fall back to server values while it is null, but movement and effect
	/// methods dereference it directly.
	/// </summary>
	public GameObject m_GameObject;

	/// <summary>
	/// Filled only when the object's Collider is a CapsuleCollider (the as-cast yields null
	/// otherwise); its height feeds _fHeightSize and its bounds center feeds p_ObjectCenter.
	/// </summary>
	public CapsuleCollider _collider;

	public fcAnimationController m_AnimationController;

	/// <summary>
	/// Created only by the data constructor; p_current_ai_state, p_Target, p_target_position and
	/// the other AI getters call into it without a null check.
	/// </summary>
	protected fcAIController _ai_controller;

	protected fcCharacterInfo _Info = new fcCharacterInfo();

	/// <summary>
	/// Base stats come from character data and level through SetStates; _stat_add collects flat
	/// amounts and _stat_rate rate amounts from items, buffs and abnormals; _stat_total is rebuilt
	/// from these by ComputeTotalStates and is what GetStatValue reads.
	/// </summary>
	protected fcCharacterStat _stat_base = new fcCharacterStat();
	protected fcCharacterStat _stat_total = new fcCharacterStat();
	protected fcCharacterStat _stat_add = new fcCharacterStat();
	protected fcCharacterStat _stat_rate = new fcCharacterStat(); // 비율 스텟
	protected fcCharacterStat _stat_multi = new fcCharacterStat();

	protected int _base_skill_level = 1;
	protected int _base_skill_grade = 1;

	// S:질 수 없는 어빌리티(어그로도 무시)일 때에만 해당!
	// 이 값이 0보다 크면 유저가 이동/스킬/어택은 하지 못하지만, AI는 멈추지 않는다.(어그로 체크도 그대로 진행)
	private int[] _abnormal_ref_count = new int[71];

	// disable:전체 이동, 회피기, 스킬, 어택이 불가능한 최고 상위 레벨!
	// 이 값이 0보다 크면 Move, Flee, Skill, Attack이 모두 불가능 하고, AI도 멈춤(Provoke을 제외한 모든 AI 초기화)
	private int[] _character_disable = new int[3];	// 0:Disable Move, 1:Disable Attack, 2:Disable Skill

	/// <summary>
	/// Only stored and read through p_destroy_object; DestroyGameObject sets it back to false.
	/// </summary>
	private bool _destroy_object = false;

	private string _ice_animation_name = string.Empty;
	private bool _is_other_player = false;

	/// <summary>
	/// Offset added to the object position by p_vecHeightPos; CreateGameObject sets only its y, to
	/// the object's y at that moment plus the capsule height.
	/// </summary>
	private Vector3 _vecHeightPos = new Vector3();
	private float _fHeightSize;

	/// <summary>
	/// Plane position where x is world x and y is world z; SetPosition updates it even when there
	/// is no GameObject, so p_Position still answers from it at height 0.
	/// </summary>
	protected Vector2 _server_position = Vector2.zero;
	/// <summary>
	/// The default (0, 1) makes p_dir face world +z before any SetRotation call.
	/// </summary>
	protected Vector2 _server_rotation = new Vector2(0.0f, 1.0f);

	/// <summary>
	/// Counts up from 0 to the data-table maximum; the potion is usable once it reaches that
	/// maximum.
	/// </summary>
	protected float _current_potion_cooltime = 0.0f;

	/// <summary>
	/// Keyed by effect name; each entry holds the effect objects spawned at every marker and how
	/// many active abnormals currently share that effect.
	/// </summary>
	private Dictionary<string, fcAbnormalEffectInfo> _effect_object_list = new Dictionary<string, fcAbnormalEffectInfo>();
	private class fcAbnormalEffectInfo
	{
		/// <summary>
		/// Starts at 1 because an entry is created by the first abnormal that shows the effect.
		/// </summary>
		public int ref_count;
		public List<fcEffectObject> eo_list = new List<fcEffectObject>();
		public fcAbnormalEffectInfo()
		{
			ref_count = 1;
		}
	};

	protected fcSkillController _skill_controller = null;

	/// <summary>
	/// Set only by SetMoveAndAttackSpeed; a value of zero or less makes IsDisableAttack or
	/// IsDisableMove report disabled unless only the disable counter is checked.
	/// </summary>
	protected float _play_attack_speed = 0.0f;
	protected float _play_move_speed = 0.0f;

	/// <summary>
	/// Equipment and artifacts both use the equip list type; GetEquipPoint, GetArtifactPoint and
	/// GetAvatarPoint return 0 unless _equip_manager has that type.
	/// </summary>
	protected fcItemManager _equip_manager = new fcItemManager(fcItemManager.eListType.equip);
	protected fcItemManager _artifact_manager = new fcItemManager(fcItemManager.eListType.equip);
	private fcItemManager _inven_item_manamger = new fcItemManager(fcItemManager.eListType.invne);
	private fcItemManager _warehouse_item_manamger = new fcItemManager(fcItemManager.eListType.warehouse);

	private int _summoner_id = 0;

	protected fcAbnormalController _abnormal_controller = null;

	/// <summary>
	/// Only clears the disable counters; no character data is set and no AI, skill or abnormal
	/// controller is created, so members reaching those need the data constructor.
	/// </summary>
	public fcCharacter()
	{
		ResetCharacterDisable();
	}

	public fcCharacter( fcDataInfoCharacter dataCharacter)
	{
		// Data must be set before LoadAIFile, which reads the AI file name from p_data_character.
		_Info._data_character = dataCharacter;
		_Info._name = dataCharacter._name;

		LoadAIFile();

		// Each controller receives this character, so they are created after the info and AI file
		// are in place.
		_ai_controller = new fcAIController( this);

		_skill_controller = new fcSkillController( this);

		_abnormal_controller = new fcAbnormalController( this);

		ResetCharacterDisable();
	}

	private fcShadowTextureRenderer _shadow_texture_renderer;

	private short _player_level;
	public short p_player_level
	{
		get
		{
			return _player_level;
		}
		set
		{
			_player_level = value;
		}
	}

	#region stat
	/// <summary>
	/// Same serial number that p_Uid reads and writes.
	/// </summary>
	public ulong p_no
	{
		get
		{
			return _Info._serial_no;
		}
	}

	public fcCharacterStat p_stat_base
	{
		get
		{
			return _stat_base;
		}
	}

	public fcCharacterStat p_stat_add
	{
		get
		{
			return _stat_add;
		}
	}

	public fcCharacterStat p_stat_rate
	{
		get
		{
			return _stat_rate;
		}
	}

	public int p_base_skill_level
	{
		get
		{
			return _base_skill_level;
		}
	}

	public int p_base_skill_grade
	{
		get
		{
			return _base_skill_grade;
		}
	}

	public fcSkillController p_skill_controller
	{
		get
		{
			return _skill_controller;
		}
	}

	public int p_summoner_id
	{
		get
		{
			return _summoner_id;
		}
		set
		{
			_summoner_id = value;
		}
	}

	public fcAbnormalController p_abnormal_controller
	{
		get
		{
			return _abnormal_controller;
		}
	}

	/// <summary>
	/// Returns the live counter array itself, so changes made through it are what IsAbnormalState
	/// and the disable checks see.
	/// </summary>
	public int[] p_abnormal_ref_count
	{
		get
		{
			return _abnormal_ref_count;
		}
	}

	/// <summary>
	/// Also the live array, indexed by the disable type enum cast to int as in IsDisableMove,
	/// IsDisableAttack and IsDisableSkill.
	/// </summary>
	public int[] p_character_disable
	{
		get
		{
			return _character_disable;
		}
	}

	public string p_ice_animation_name
	{
		get
		{
			return _ice_animation_name;
		}
		set
		{
			_ice_animation_name = value;
		}
	}

	// disable의 값을 체크해서 이동이 불가능할 때 true로 리턴정보를 보낸다.
	public bool IsDisableMove(bool only_check_disable = false)
	{
		// With only_check_disable the answer depends on the disable counter alone; otherwise a
		// move speed of zero or less, or a character flagged as a skill monster, also counts as
		// unable to move.
		if (only_check_disable)
		{
			return (_character_disable[(int)fcE_CHARACTER_DISABLE_TYPE.Move] > 0);
		}
		else
		{
			return (_character_disable[(int)fcE_CHARACTER_DISABLE_TYPE.Move] > 0 || p_play_move_speed <= 0.0f || p_is_skill_monster);
		}
	}

	// disable의 값을 체크해서 공격이 불가능할 때 true로 리턴정보를 보낸다.
	public bool IsDisableAttack(bool only_check_disable = false)
	{
		// Without only_check_disable, an attack speed or an attack distance of zero or less also
		// counts as unable to attack.
		if (only_check_disable)
		{
			return (_character_disable[(int)fcE_CHARACTER_DISABLE_TYPE.Attack] > 0);
		}
		else
		{
			return (_character_disable[(int)fcE_CHARACTER_DISABLE_TYPE.Attack] > 0 || p_play_attack_speed <= 0.0f || p_attack_distance <= 0.0f);
		}
	}
	
	// disable의 값을 체크해서 스킬 사용이 불가능할 때 true로 리턴정보를 보낸다.
	public bool IsDisableSkill()
	{
		// Skill use has no extra speed or distance condition, only its disable counter.
		return (_character_disable[(int)fcE_CHARACTER_DISABLE_TYPE.Skill] > 0);
	}

	public bool p_is_playing
	{
		get
		{
			// 캐릭터가 Destroy된 상태에서는 아무것도 하지 못하게 하기 위해 체크!
			if (p_current_ai_state == fcE_AI_STATE.NONE)
			{
				return false;
			}
			return true;
		}
	}
	// 무적 상태일 때 true
	public bool p_is_invincible
	{
		get
		{
			// 1. p_is_playing이 false이거나
			// 2. 무적 상태이거나
			// 3. Enemy.Monster가 Patrol이 아닌데 AI_STATE.Move일 때(소환수가 만들어졌을 때 이동속도가 1.5배인 것을 방지하기 위함)
			if (!p_is_playing || IsAbnormalState(fcE_ABNORMAL_TYPE.Invincible))
			{
				return true;
			}
			// IsPatrol checks Fear by default, so a feared monster counts as patrolling and
			// escapes this invincibility rule even while in Move with param 2.0.
			if (!p_IsPlayerHero && p_current_ai_state == fcE_AI_STATE.Move && p_ai_param1 == 2.0f && !IsPatrol())
			{
				return true;
			}
			return false;
		}
	}
	
	public bool IsImmunity(fcDataInfoAbnormal apply_abnormal)
	{
		// 1. 캐릭터가 죽어서 작동하지 않을 때
		// 2. Enemy.Monster가 Patrol이 아닌데 AI_STATE.Move일 때(소환수가 만들어졌을 때 이동속도가 1.5배인 것을 방지하기 위함)
		// 3. 어빌리티 및 행동 면역일 때
		if (!p_is_playing)
		{
			return true;
		}
		if (!p_IsPlayerHero && p_current_ai_state == fcE_AI_STATE.Move && p_ai_param1 == 2.0f && !IsPatrol())
		{
			return true;
		}
		// All three must hold: the incoming abnormal allows immunity, the character has an active
		// Immunity abnormal, and the abnormal controller reports that this particular abnormal is
		// covered.
		if (apply_abnormal.IsEnableImmunity() && IsAbnormalState(fcE_ABNORMAL_TYPE.Immunity) && _abnormal_controller.IsImmunityAbnormal(apply_abnormal))
		{
			return true;
		}
		return false;
	}

	// 해당 abnormal 타입의 ref_count가 1 이상일 때(해당 abnormal이 적용된 상태) true 리턴
	public bool IsAbnormalState(fcE_ABNORMAL_TYPE abn_type)
	{
		return (_abnormal_ref_count[(int)abn_type] > 0);
	}

	public fcCharacterInfo p_Info
	{
		get
		{
			return _Info;
		}
	}

	public ulong p_Uid
	{
		get
		{
			return _Info._serial_no;
		}
		set
		{
			_Info._serial_no = value;
		}
	}

	public int p_team_id
	{
		get
		{
			return _Info._team_id;
		}
		set
		{
			_Info._team_id = value;
		}
	}

	// battle_uid는 해당 전투에서만 유효한 값이며, instance_id 기능으로 쓴다.(BossMonster 유니크ID, Hero의 팀원 UID 등)
	public int p_battle_uid
	{
		get
		{
			return _Info._battle_uid;
		}
		set
		{
			_Info._battle_uid = value;
		}
	}

	public bool p_live
	{
		get
		{
			// Dead means HP of zero or below; OnDead sets HP to exactly 0.
			return _Info._hp > 0;
		}
	}

	public Dictionary<int, fcSkill> p_skill_list
	{
		get
		{
			// Null rather than an empty dictionary when no skill controller exists, as after the
			// parameterless constructor.
			if (_skill_controller == null)
			{
				return null;
			}
			return _skill_controller.p_skill_list;
		}
	}

	public Dictionary<int, fcSkill> p_battle_skill_list
	{
		get
		{
			if (_skill_controller == null)
			{
				return null;
			}
			return _skill_controller.GetBattleSkillList();
		}
	}

	public fcDataInfoCharacter p_data_character
	{
		get
		{
			return _Info._data_character;
		}
	}

	public string p_model
	{
		get
		{
			// Model and base body names are chosen by the character's sex from the same data
			// entry.
			return _Info._data_character.p_model(p_sex);
		}
	}

	public string p_basebody
	{
		get
		{
			return _Info._data_character.p_basebody(p_sex);
		}
	}

	public bool p_IsPlayerHero
	{
		get
		{
			return _Info._data_character.p_IsPlayerHero;
		}
	}

	public bool p_IsBossMonster
	{
		get
		{
			return _Info._data_character.p_IsBossMonster;
		}
	}

	public bool p_IsWorldBoss
	{
		get
		{
			return _Info._data_character.p_IsWorldBoss;
		}
	}

	public bool p_is_skill_monster
	{
		get
		{
			return _Info._data_character.p_is_skill_monster;
		}
	}

	public Vector2 p_server_position
	{
		get
		{
			return _server_position;
		}
	}

	public Vector2 p_server_rotation
	{
		get
		{
			return _server_rotation;
		}
	}

	public float p_damage_time
	{
		get
		{
			return _Info._data_character._damage_time;
		}
	}

	public bool p_is_start_idle
	{
		get
		{
			return _Info._data_character._is_start_idle;
		}
	}

	public float p_spawn_time
	{
		get
		{
			return _Info._data_character._spawn_time;
		}
	}

	public uint p_info_max_inven
	{
		get
		{
			return _Info._max_inven_slot;
		}
		set
		{
			_Info._max_inven_slot = value;
		}
	}

	public int p_info_max_warehouse
	{
		get
		{
			// Taken from the global player info, so every character reports the same warehouse
			// size.
			return fcSingleton<fcPlayerInfo>.Instance.p_base_info._warehouse_slot_size;
		}
	}

	public string GetInvenSlotText()
	{
		// Text is an optional color tag then count/max; with 30 of 30 slots used it is
		// "[FF0000]30/30", with 12 of 30 it is "12/30".
		string str_return = string.Format("{0}{1}/{2}", IsInvneFull() ? "[FF0000]" : string.Empty, p_inven_item_manamger.p_item_count, p_info_max_inven);
		return str_return;
	}

	public string GetWarehouseSlotText()
	{
		string str_return = string.Format("{0}{1}/{2}", IsWarehouseFull() ? "[FF0000]" : string.Empty, p_warehouse_item_manamger.p_item_count, p_info_max_warehouse);
		return str_return;
	}

	public bool IsInvneFull()		
	{ 
		// Full when the count reaches or passes the maximum, so a count above a reduced maximum
		// also reads as full.
		if (p_info_max_inven <= p_inven_item_manamger.p_item_count)
		{
			return true;
		}
		return false;
	}

	public bool IsWarehouseFull()		
	{ 
		if (p_info_max_warehouse <= p_warehouse_item_manamger.p_item_count)
		{
			return true;
		}
		return false;
	}

	public bool CheckInvneSlotSize(int add_count, bool is_check_max_expend_inven_count = false)
	{
		// With the flag set, the limit is the global maximum inventory size instead of this
		// character's current one.
		uint check_count = p_info_max_inven;
		if (is_check_max_expend_inven_count)
		{
			check_count = (uint)fcSingleton<fcDataManager>.Instance._other_data._max_inven_slot;
		}
		// Fails only when the new total would exceed the limit; with a limit of 30 and 28 items,
		// adding 2 gives 30 and passes, adding 3 gives 31 and fails.
		if (check_count < p_inven_item_manamger.p_item_count + add_count)
		{
			return false;
		}

		return true;
	}

	public int GetStatValue(fcE_CHARACTER_STAT_TYPE stat_type)
	{
		// Reads the combined table, so values are only current after ComputeTotalStates has run.
		return _stat_total.GetStatValue(stat_type);
	}
	
	public int GetStatValue(int stat_type)
	{
		return _stat_total.GetStatValue(stat_type);
	}

	public float GetPercentValue(fcE_CHARACTER_STAT_TYPE stat_type)
	{
		return _stat_total.GetPercentValue(stat_type);
	}

	public float GetPercentValue(int stat_type)
	{
		return _stat_total.GetPercentValue(stat_type);
	}

	public float GetPercentApplyMinMaxValue(fcE_CHARACTER_STAT_TYPE stat_type)
	{
		// 비율은 플레이어만 설정한다.
		float fPercent = _stat_total.GetPercentValue(stat_type);
		// Non-heroes get the raw percent for every stat except MoveSpeed and AttackSpeed; for
		// those two they get only the lower limit, because the upper limit is looked up for heroes
		// only.
		if (stat_type != fcE_CHARACTER_STAT_TYPE.MoveSpeed && stat_type != fcE_CHARACTER_STAT_TYPE.AttackSpeed && !p_IsPlayerHero)
		{
			return fPercent;
		}

		// 설정된 값의 Lower limit Upper limit 미리 설정된 값만큼 조정해준다.
		float fSeMinValue = 0.0f;
		float fSeMaxValue = 0.0f;
		fSeMinValue = fcSingleton<fcDataManager>.Instance._other_data.GetStatMinValue(stat_type);
		if (p_IsPlayerHero)
		{
			fSeMaxValue = fcSingleton<fcDataManager>.Instance._other_data.GetStatMaxValue(stat_type);
		}

		// A limit of 0 means no limit on that side, and the else-if skips the upper check once the
		// lower one has applied; with limits 10 and 80, a percent of 95 becomes 80 and 5 becomes
		// 10.
		if (fSeMinValue != 0.0f && fPercent < fSeMinValue)
		{
			fPercent = fSeMinValue;
		}
		else if (fSeMaxValue != 0.0f && fPercent > fSeMaxValue)
		{
			fPercent = fSeMaxValue;
		}

		return fPercent;
	}

	public int GetStatApplyMinMaxValue(fcE_CHARACTER_STAT_TYPE stat_type)
	{
		// 비율은 플레이어만 설정한다.
		int iTotalValue = _stat_total.GetStatValue(stat_type);
		// Integer clamping applies to player heroes only; other characters always get the
		// unclamped total.
		if (!p_IsPlayerHero)
		{
			return iTotalValue;
		}

		// 설정된 값의 Lower limit Upper limit 미리 설정된 값만큼 조정해준다.
		int iSeMinValue = fcSingleton<fcDataManager>.Instance._other_data.GetStatMinValue(stat_type);
		int iSeMaxValue = fcSingleton<fcDataManager>.Instance._other_data.GetStatMaxValue(stat_type);

		// Same rule as the percent version: a zero limit is ignored and the upper limit is checked
		// only when the lower one did not apply.
		if (iSeMinValue != 0 && iTotalValue < iSeMinValue)
		{
			iTotalValue = iSeMinValue;
		}
		else if (iSeMaxValue != 0 &&  iTotalValue > iSeMaxValue)
		{
			iTotalValue = iSeMaxValue;
		}

		return iTotalValue;
	}

	#endregion

	#region Potion

	public float p_current_potion_cooltime
	{
		get
		{
			return _current_potion_cooltime;
		}
	}

	public float p_max_potion_cooltime
	{
		get
		{
			// Cooldown length is one data-table value shared by all characters.
			return fcSingleton<fcDataManager>.Instance._other_data._use_potion_cooltime;
		}
	}

	public bool IsUsePotionTime()
	{
		// Ready when within 0.01 of the maximum; UpdatePotionCooltime clamps to the maximum
		// exactly, so a full cooldown always matches.
		bool ret = (Mathf.Abs(p_max_potion_cooltime - p_current_potion_cooltime) <= 0.01f);
		return ret;
	}

	public void ResetPotionCooltime(bool use = false)
	{
		// Using a potion restarts the count from 0; passing false makes the potion ready at once,
		// as _InitStat does for heroes entering battle.
		if (use)
		{
			_current_potion_cooltime = 0.0f;
		}
		else
		{
			_current_potion_cooltime = p_max_potion_cooltime;
		}
	}

	public void UpdatePotionCooltime()
	{
		// Advances by frame time and stops at the maximum so the ready check can match.
		_current_potion_cooltime += Time.deltaTime;
		if (_current_potion_cooltime > p_max_potion_cooltime)
		{
			_current_potion_cooltime = p_max_potion_cooltime;
		}
	}

	#endregion

	#region STAT

	public int p_hp
	{
		get
		{
			return _Info._hp;
		}
		set
		{
			_Info._hp = value;
		}
	}

	public int p_max_hp
	{
		get
		{
			// Max HP and max mana are read from the combined stat table; the setters go through
			// SetMaxState with 0 passed for the other value.
			return GetStatValue(fcE_CHARACTER_STAT_TYPE.HP);
		}
		set
		{
			SetMaxState(value, 0);
		}
	}

	public int p_mana
	{
		get
		{
			return _Info._mana;
		}
		set
		{
			_Info._mana = value;
		}
	}

	public int p_max_mana
	{
		get
		{
			return GetStatValue(fcE_CHARACTER_STAT_TYPE.Mana);
		}
		set
		{
			SetMaxState(0, value);
		}
	}

	public float p_play_attack_speed
	{
		get
		{
			return _play_attack_speed;
		}
	}

	public float p_play_move_speed
	{
		get
		{
			return _play_move_speed;
		}
	}

	public void ApplyMaxHp()
	{
		// Fills current HP to the combined maximum; ComputeTotalStates calls this and ApplyMaxMana
		// when asked to apply max values.
		_Info._hp = p_max_hp;
	}

	public void ApplyMaxMana()
	{
		_Info._mana = p_max_mana;
	}
	#endregion

	#region ITEM
	public fcItemManager p_equip_manager
	{
		get
		{
			return _equip_manager;
		}
	}

	public fcItemManager p_artifact_manager
	{
		get
		{
			return _artifact_manager;
		}
	}

	public fcItemManager p_inven_item_manamger
	{
		get
		{
			return _inven_item_manamger;
		}
	}

	public fcItemManager p_warehouse_item_manamger
	{
		get
		{
			return _warehouse_item_manamger;
		}
	}
	#endregion

	public int p_CharacterKey
	{
		get
		{
			return _Info._data_character._key;
		}
	}

	public fcE_CHARACTER_TYPE p_character_type
	{
		get
		{
			return _Info._data_character._character_type;
		}
	}

	public bool p_is_long_attack
	{
		get
		{
			return _Info._data_character._is_long_attack;
		}
	}

	public float p_attack_distance
	{
		get
		{
			return _Info._data_character._attack_distance;
		}
	}

	public float p_move_ani_speed
	{
		get
		{
			return _Info._data_character._move_ani_speed;
		}
	}

	public virtual string p_name
	{
		get
		{
			return _Info._name;
		}
		set
		{
			_Info._name = value;
		}
	}

	public int p_level
	{
		get
		{
			return _Info._level;
		}
		set
		{
			_Info._level = value;
		}
	}

	public uint p_exp
	{
		get
		{
			return _Info._exp;
		}
	}

	public uint p_max_exp
	{
		get
		{
			return _Info._max_exp;
		}
	}

	public fcE_CHARACTER_SEX p_sex
	{
		get
		{
			return _Info._sex;
		}
		set
		{
			_Info._sex = value;
		}
	}

	/// <summary>
	/// A bonus queued by AddBuff or AddPercentBuff and replayed into the stat tables by
	/// _ApplyBuffStates during each _InitStat.
	/// </summary>
	private struct fcAddBuff
	{
		public fcE_CHARACTER_STAT_TYPE _stat_type;
		public bool _is_percent;
		public float _value;
	}
	private List<fcAddBuff> _add_buff_list = new List<fcAddBuff>();

	public void AddBuff(fcE_CHARACTER_STAT_TYPE stat_type, float value)
	{
		// Only queues the bonus; stats change at the next _InitStat, and repeated calls stack
		// because nothing removes duplicates until Init clears the list.
		fcAddBuff buff = new fcAddBuff();
		buff._stat_type = stat_type;
		buff._value = value;
		buff._is_percent = false;
		_add_buff_list.Add(buff);
	}

	public void AddPercentBuff(fcE_CHARACTER_STAT_TYPE stat_type, float value)
	{
		fcAddBuff buff = new fcAddBuff();
		buff._stat_type = stat_type;
		buff._value = value;
		buff._is_percent = true;
		_add_buff_list.Add(buff);
	}

	public string p_strIcon
	{
		get
		{
			// 플레이어 영웅만 다른 아이콘 리스트를 참조해서 아이콘 이미지를 뿌릴 수 있게 된다.
			// 그 이유는 차후에 클래스이미지가 현재 보유하고 있는 장착 아이템에 따라서 변경하는 기능이 추가될 수 있기 때문이다.
			if (p_IsPlayerHero)
			{
				fcE_CHARACTER_TYPE eType = p_data_character._character_type;
				// Heroes build the icon name from type and sex, in the form UI_<type>_<sex>; other
				// characters use the icon name stored in their data.
				return "UI_" + eType.ToString() + "_" + p_sex.ToString();
			}
			else
			{
				return _Info._data_character._icon;
			}

		}
	}

	// 원거리(Bullet)인 경우 투사체 속성 정보
	public float p_bullet_speed
	{
		get
		{
			// Projectile speed and launch angle come from the character data's bullet info.
			return _Info._data_character._bullet_info._bullet_speed;
		}
	}
	public float p_bullet_launch_angle
	{
		get
		{
			return _Info._data_character._bullet_info._launch_angle;
		}
	}

	/// <summary>
	/// Stays null when the character data names no AI file; the flag getters below then fall back
	/// to false or null.
	/// </summary>
	protected fcAIFileInfo _ai_info = null;
	public fcAIFileInfo p_ai_info
	{
		get
		{
			return _ai_info;
		}
	}

	public bool p_is_no_rotation
	{
		get
		{
			return _ai_info != null ? _ai_info.p_is_no_rotation : false;
		}
	}

	public bool p_is_not_pass
	{
		get
		{
			return _ai_info != null ? _ai_info.p_is_not_pass : false;
		}
	}

	public bool p_is_no_reward
	{
		get
		{
			// 스킬로 만들어진 몬스터는 항상 보상이 주어지지 않는다.
			if (p_is_skill_monster)
			{
				return true;
			}

			return _ai_info != null ? _ai_info.p_is_no_reward : false;
		}
	}

	public bool p_not_create_effect
	{
		get
		{
			// 스킬로 만들어진 몬스터는 항상 생성 이펙트가 없다.
			if (p_is_skill_monster)
			{
				return true;
			}

			return _ai_info != null ? _ai_info.p_not_create_effect : false;
		}
	}

	public bool IsPatrol(bool check_fear=true)
	{
		// Fear counts as patrolling unless check_fear is false, which changes the Move-state
		// invincibility and immunity rules above.
		if (check_fear && IsAbnormalState(fcE_ABNORMAL_TYPE.Fear))
		{
			return true;
		}
		return _ai_info != null ? _ai_info.p_is_patrol : false;
	}

	public List<fcDataInfoSkill> p_add_skill_list
	{
		get
		{
			// Extra skill lists from the AI file; null rather than empty when no AI file is
			// loaded.
			return _ai_info != null ? _ai_info.p_add_skill_list : null;
		}
	}

	public List<fcDataInfoSkill> p_add_pvp_skill_list
	{
		get
		{
			return _ai_info != null ? _ai_info.p_add_pvp_skill_list : null;
		}
	}

	// check_ai는 false 기본값이며, 타 유저가 타겟하는지 체크하기 위해 쓰인다.
	// check_hide는 false 기본값이며, 몬스터만 체크한다.
	public bool IsTarget(bool check_ai = false, bool check_hide = false)
	{
		// Checks run cheapest first: dead, skill monster, AI no-target flag, then Hide only when
		// check_hide is set, then the agent object, spawn-phase and playing checks only when
		// check_ai is set.
		if (!p_live)
		{
			return false;
		}

		if (p_is_skill_monster)
		{
			return false;
		}

		if (_ai_info != null && _ai_info.p_is_no_target)
		{
			return false;
		}

		// Hide인 상태는 타겟할 수 없다.(몬스터만 체크해야 한다)
		if (check_hide && IsAbnormalState(fcE_ABNORMAL_TYPE.Hide))
		{
			return false;
		}

		if (check_ai && IsAbnormalState(fcE_ABNORMAL_TYPE.SetAgentObject))
		{
			return false;
		}

		if (check_ai)
		{
			// While starting idle or spawning, AI targeting is allowed only if the AI file enables
			// respawn targeting; with no AI file the character cannot be targeted in these states.
			if (p_current_ai_state == fcE_AI_STATE.StartIdle || p_current_ai_state == fcE_AI_STATE.Spawn)
			{
				if (_ai_info != null)
				{
					if (!_ai_info.p_respawn_target)
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
		}
		
		// CheckAI는 타겟이 되는 캐릭터가 플레이 상태가 아니면 타겟할 수 없다.
		if (check_ai && !p_is_playing)
		{
			return false;
		}
		return true;
	}

	public bool CheckTaget()
	{
		// False when there is no AI controller or it has no target.
		return (_ai_controller != null && p_Target != null) ? true : false;
	}

	public fcCharacter p_Target
	{
		get
		{
			// These getters forward to the AI controller without checking that it exists.
			return _ai_controller.p_target;
		}
	}

	public Vector3 p_target_position
	{
		get
		{
			return _ai_controller.p_target_position;
		}
	}

	public fcSkill p_use_skill
	{
		get
		{
			return _ai_controller.p_skill;
		}
	}

	public fcE_AI_STATE p_current_ai_state
	{
		get
		{
			return _ai_controller.GetCurrentAIState();
		}
	}

	public float p_ai_param1
	{
		get
		{
			return _ai_controller.p_param1;
		}
	}

	public float p_ai_param2
	{
		get
		{
			return _ai_controller.p_param2;
		}
	}

	/// <summary>
	/// Points on the x/z plane that UpdatePath walks; exposed directly, so callers see and can
	/// change the live list.
	/// </summary>
	private List<Vector2> _path_positions = new List<Vector2>();
	public List<Vector2> p_path_positions
	{
		get
		{
			return _path_positions;
		}
	}
	public int p_path_position_count
	{
		get
		{
			return _path_positions.Count;
		}
	}

	public float p_fHeightSize
	{
		get
		{
			return _fHeightSize;
		}
	}

	public float p_fRadiusSize
	{
		get
		{
			// Collision radius scaled by the data scale; radius 0.5 with scale 2 gives 1.0.
			return _Info._data_character._radius * _Info._data_character._scale;
		}
	}

	public Vector3 p_ObjectCenter
	{
		get
		{
			// Collider center when the object and capsule exist; otherwise the plain position,
			// which may be the server position.
			if (m_GameObject != null && _collider != null)
				return _collider.bounds.center;
			return p_Position;
		}
	}

	public Vector3 p_vecHeightPos
	{
		get
		{
			if (m_GameObject != null)
				return m_GameObject.transform.position + _vecHeightPos;
			return p_Position;
		}
	}

	public Vector3 p_Position
	{
		get
		{
			if (m_GameObject != null)
			{
				return m_GameObject.transform.position;
			}
			// Without a GameObject the server position is lifted into 3D at height 0.
			return new Vector3(_server_position.x, 0, _server_position.y);
		}
	}

	public Quaternion p_Rotation
	{
		get
		{
			if (null != m_GameObject)
			{
				return m_GameObject.transform.rotation;
			}
			else
			{
				return Quaternion.identity;
			}
		}
	}

	public Vector3 p_dir
	{
		get
		{
			if (null != m_GameObject)
			{
				return m_GameObject.transform.forward;
			}
			
			// Facing built from the server rotation when no transform exists.
			return new Vector3(_server_rotation.x, 0, _server_rotation.y);
		}
	}
	
	public float p_Scale
	{
		get
		{
			return _Info._data_character._scale;
		}
	}

	public bool p_is_observer
	{
		get
		{
			// Observer means team id 100; SetHide treats an observing player hero like a teammate.
			return _Info._team_id == 100;
		}
	}

	public bool IsReserveAIState()
	{
		if (!p_live)
		{
			return false;
		}
		// Dead characters answer false without asking the AI controller; the two methods below
		// follow the same rule.
		return _ai_controller.IsReserveAIState();
	}

	public bool IsOrderEnable(bool check_provoke = true)
	{
		if (!p_live)
		{
			return false;
		}
		return _ai_controller.IsOrderEnable(check_provoke);
	}

	public bool IsReturnEnable()
	{
		if (!p_live)
		{
			return false;
		}
		return _ai_controller.IsReturnEnable();
	}

	public bool IsUseSkillMana(fcSkill skill)
	{
		// Non-heroes are never blocked by mana.
		if (!p_IsPlayerHero)
		{
			return true;
		}

		// Fails only when current mana plus the computed cost drops below zero; mana 30 with a
		// cost of -40 gives -10 and fails.
		if (p_mana + GetUseSkillMana(skill.p_data_skill) < 0)
		{
			return false;
		}

		return true;
	}

	public int GetUseSkillMana(fcDataInfoSkill data_skill)
	{
		// Cost is cut by the DecUseMana percent with the reduction truncated to int; a cost of 100
		// with 20 percent gives 100 - 20 = 80.
		int use_mana = data_skill._use_mana - (int)(data_skill._use_mana * this.GetPercentApplyMinMaxValue(fcE_CHARACTER_STAT_TYPE.DecUseMana) * 0.01f);
		return use_mana;
	}

	public void LoadAIFile()
	{
		// An empty AI file name leaves _ai_info as it was; for a new character that means null.
		if (p_data_character._ai_file.Length > 0)
		{
			_ai_info = fcSingleton<fcAIFileManager>.Instance.Load(p_data_character._ai_file);
		}
	}

	// IsDisableXXXX 함수에서 체크하는 _character_disable 변수를 0으로 리셋한다.
	public void ResetCharacterDisable()
	{
		// 초기값으로 체스한다.(몬스터가 보스로 변경될 수 있기 때문이다. 예-용암추종자)
		for (int i = 0; i < _character_disable.Length; i++)
		{
			_character_disable[i] = 0;
		}
	}

	public void SetMaxState(int max_hp, int max_mana)
	{
		_stat_total.SetMaxState(max_hp, max_mana);
	}

	private void _ResetMaxState()
	{
		_stat_total.ResetMaxState();
	}

	/// <summary>
	/// Stored as is; ComputeSpeedAnimation and the disable checks read these values.
	/// </summary>
	public void SetMoveAndAttackSpeed(float move_speed, float attack_speed)
	{
		_play_move_speed = move_speed;
		_play_attack_speed = attack_speed;
	}

	public virtual void InitBattle(int team_id, int battle_id)
	{
		// Team and battle id are set before the stat rebuild so the battle setup can use them.
		_Info._team_id = team_id;
		_Info._battle_uid = battle_id;
		_ApplyBattleStates();
		// Battle mode rebuild, which ends by filling HP and mana to their maximums.
		_InitStat(true);
	}

	public virtual void InitBattle(CharacterBattleInfo info)
	{
		_Info.Set(info);
		_ApplyBattleStates();
		_InitStat(true);

		// Server-sent HP and mana overwrite the full values set by the rebuild.
		_Info._hp = info.hp;
		_Info._mana = info.mana;
	}

	public void Init(fcCharacterInfo info = null)
	{
		if (info != null)
		{
			// Copied so later changes here do not touch the caller's info object.
			_Info = info.Copy();
		}
		
		if (p_data_character == null)
		{
			// Without character data nothing can be computed, so only the copied info is kept.
			return;
		}

		// Cleared before ApplyPlayerSkillStates re-queues its buffs, so repeated Init calls do not
		// stack the same bonuses.
		_add_buff_list.Clear();

		ApplyPlayerSkillStates();
		_InitStat(false);

		if (info != null)
		{
			// The supplied HP and mana replace the full values the rebuild set.
			_Info._hp = info._hp;
			_Info._mana = info._mana;
		}
	}

	/// <summary>
	/// Rebuilds every stat from scratch; is_battle selects battle skill setup and potion reset,
	/// resurrection keeps the existing battle skill set instead of initializing it again.
	/// </summary>
	protected void _InitStat(bool is_battle = true, bool resurrection = false)
	{
		if (!is_battle)
		{
			// Outside battle, max values set through SetMaxState are cleared too.
			_ResetMaxState();
		}

		// All abnormal and disable counters return to zero and the abnormal controller is reset,
		// so a rebuild ends every active abnormal.
		for (int i = 0; i < _abnormal_ref_count.Length; i++)
		{
			_abnormal_ref_count[i] = 0;
		}
		_abnormal_controller.Reset();
		ResetCharacterDisable();
		
		_stat_total.Reset();
		_stat_add.Reset();
		_stat_rate.Reset();
		_stat_multi.Reset();
		
		// Base stats depend on the current level, so the level must be set before this runs.
		_stat_base.SetStates( _Info._data_character, p_level);
		
		if (p_IsPlayerHero)
		{
			// Equipment stats count only for player heroes.
			_ApplyAllItemStates();
		}

		_ApplyBuffStates();
	
		if (is_battle)
		{
			// ComputeTotalStates(true) at the end overwrites this value with max HP.
			p_hp = 1;
			if (p_IsPlayerHero)
			{
				ResetPotionCooltime(false);
			}

			if (!resurrection)
			{
				fcDataInfoMission mission_data = _GetApplyBattleSkillMissionType();

				// Battle skills are initialized for the mission returned by
				// _GetApplyBattleSkillMissionType.
				_skill_controller.InitBattleSkill(mission_data);
			}
			_skill_controller.ApplyBattleSkill();
			// Item abnormals are attached after the battle skills exist, because they are found by
			// key among those skills.
			_ApplyAllItemSkillAbnormal();
		}
		else
		{
			_skill_controller.Reset();
		}
		
		// Always applies max values here, so callers that need server values restore them
		// afterwards, as InitBattle and Init do.
		ComputeTotalStates(true);

		// Max experience follows the level.
		_Info._max_exp = fcSingleton<fcDataManager>.Instance.GetCharacterMaxExp(p_level);
	}

	private void _ApplyBuffStates()
	{
		foreach (fcAddBuff buff in _add_buff_list)
		{
			// Percent buffs go through AddPercentStat, which picks the flat or rate table; flat
			// buffs are truncated to int.
			if (buff._is_percent)
			{
				AddPercentStat(buff._stat_type, buff._value, true);
			}
			else
			{
				AddItemStat(buff._stat_type, (int)buff._value, true);
			}
		}
	}

	public void ApplyPlayerSkillStates()
	{
		// Only player heroes get player skill bonuses.
		if (p_IsPlayerHero == false)
		{
			return;
		}

		// 서버에서 받아온 DB UID가 0이면, 아직 정보 동기화가 안된 상태이므로 Skip 시킨다.
		// other_player는 다른 캐릭터를 통해 가져왔기 때문에 업데이트가 안되므로 허용한다.
		if (_Info._serial_no == 0 && !p_is_other_player)
		{
			return;
		}

		float add_value = 0.0f;

		// Each index below 28 is cast to a player skill type; only positive values queue a buff,
		// and types with no case below add nothing.
		for (int i = 0; i < 28; i++)
		{
			fcE_PLAYERSKILL_TYPE player_skill_type = (fcE_PLAYERSKILL_TYPE)i;
			add_value = fcSingleton<fcPlayerInfo>.Instance.GetPlayerSkillValue(player_skill_type, this);
			
			if (add_value > 0.0f)
			{
				// Most bonuses are queued as percent buffs; Mana and the four resistance types are
				// queued as flat buffs.
				switch (player_skill_type)
				{
				case fcE_PLAYERSKILL_TYPE.AddAttack:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.Attack, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.AddAttackSpeed:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.AttackSpeed, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.AddCriticalChance:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.CriticalChance, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.CriticalAddDamage:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.CriticalDamage, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.AddDefense:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.Defense, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.AddVitality:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.HP, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.ShotRangeDamageDown:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.DecShortDamage, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.LongRnageDamageDown:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.DecLongDamage, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.AddMoveSpeed:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.MoveSpeed, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.AddManaInrease:
					AddBuff(fcE_CHARACTER_STAT_TYPE.Mana, add_value);
					break;	
				case fcE_PLAYERSKILL_TYPE.DownCooldown:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.DecSkillCooltime, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.PotionDropRate:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.PotionDropRate, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.AddHeroDamage:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.AddHeroDamage, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.DefensePenetration:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.DefensePenetration, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.DecHeroDamage:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.DecHeroDamage, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.CriticalDamageResistance:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.CriticalDamageResistance, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.CurseAddDamage:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.CurseAddDamage, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.PoisonAddDamage:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.PoisonAddDamage, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.BleedingAddDamage:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.BleedingAddDamage, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.BurnAddDamage:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.BurnAddDamage, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.CurseResistance:
					AddBuff(fcE_CHARACTER_STAT_TYPE.CurseResistance, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.PoisonResistance:
					AddBuff(fcE_CHARACTER_STAT_TYPE.PoisonResistance, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.BleedingResistance:
					AddBuff(fcE_CHARACTER_STAT_TYPE.BleedingResistance, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.BurnResistance:
					AddBuff(fcE_CHARACTER_STAT_TYPE.BurnResistance, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.BattlezoneAddDamage:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.AddBattlezoneDamage, add_value);
					break;
				case fcE_PLAYERSKILL_TYPE.BattlezoneDamageResistance:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.DecBattlezoneDamage, add_value);
					break;
				}
			}
		}
	}

	private void _ApplyBattleStates()
	{
	}

	private void _ApplyGuildSkillStates()
	{
		// Applies only to the character sharing the local player hero's battle uid.
		int my_battle_uid = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid;
		if (my_battle_uid != p_battle_uid)
		{
			return;
		}

		float add_value = 0.0f;

		// Each index below 8 is cast to a guild skill type; only AddAttack and AddDefense
		// contribute, as percent buffs.
		for (int i = 0; i < 8; i++)
		{
			fcE_GUILD_SKILL guild_skill_type = (fcE_GUILD_SKILL)i;
			add_value = fcSingleton<fcPlayerInfo>.Instance.GetPlayerGuildSkillValue(guild_skill_type);

			if (add_value > 0.0f)
			{
				switch (guild_skill_type)
				{
				case fcE_GUILD_SKILL.AddAttack:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.Attack, add_value);
					break;
				case fcE_GUILD_SKILL.AddDefense:
					AddPercentBuff(fcE_CHARACTER_STAT_TYPE.Defense, add_value);
					break;
				}
			}
		}
	}

	private void _ApplyGuildWarBuffStates()
	{
		// Needs the local hero's battle uid, a guild number above 0 and a buff point above 0; if
		// the lookup for that point fails, nothing is added.
		int my_battle_uid = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid;
		if (my_battle_uid != p_battle_uid)
		{
			return;
		}

		if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no <= 0)
		{
			return;
		}

		if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guildmatch_buff_point <= 0)
		{
			return;
		}

		int iAttack = 0;
		int iDefense = 0;
		if (false == fcSingleton<fcDataManager>.Instance._other_data.
		GetGuildMatchBuffList(fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guildmatch_buff_point, ref iAttack, ref iDefense))
		{
			return;
		}
		
		AddPercentBuff(fcE_CHARACTER_STAT_TYPE.Attack, iAttack);
		AddPercentBuff(fcE_CHARACTER_STAT_TYPE.Defense, iDefense);
	}
	
	protected virtual fcDataInfoMission _GetApplyBattleSkillMissionType()
	{
		// Virtual so a derived class can supply a different mission for battle skill setup.
		return fcSingleton<fcBattleManager>.Instance._mission_data;
	}

	private void _ApplyAllItemStates()
	{
		// Equip, artifact and avatar items are applied in turn; artifact keys are collected so set
		// options are matched once against the whole artifact set.
		fcItemInfo[] array_equip_list = _equip_manager.GetItemArray(fcE_ITEM_TYPE.Equip);
		foreach (fcItemInfo item_info in array_equip_list)
		{
			ApplyItemStates(item_info);
		}
		
		List<int> artifact_key_list = new List<int>();
		array_equip_list = _equip_manager.GetItemArray(fcE_ITEM_TYPE.Artifact);
		foreach (fcItemInfo item_info in array_equip_list)
		{
			ApplyItemStates(item_info);
			artifact_key_list.Add(item_info.p_key);
		}

		array_equip_list = _equip_manager.GetItemArray(fcE_ITEM_TYPE.Avatar);
		foreach (fcItemInfo item_info in array_equip_list)
		{
			ApplyItemStates(item_info);
		}

		_ApplySetItemOption(artifact_key_list, true);
	}

	private void _ApplySetItemOption(List<int> item_key_list, bool is_apply)
	{
		// With no artifacts no set lookup is made.
		if (item_key_list.Count > 0)
		{
			List<fcDataInfoItemOption> set_option_list = new List<fcDataInfoItemOption>();
			fcSingleton<fcDataManager>.Instance._other_data.GetEquipItemSetOption(item_key_list, ref set_option_list);

			foreach (fcDataInfoItemOption item_option in set_option_list)
			{
				// Set options are applied at reinforcement level 0.
				AddArtifactItemStat(item_option, 0, is_apply);
			}
		}
	}

	public void ApplyItemStates(fcItemInfo item_info, bool is_equip = true)
	{
		// Base ability adds the item's ability value plus its reinforcement value, and only when
		// the ability value is positive; 100 with reinforcement 15 adds 115. is_equip is passed as
		// the is_set flag of every stat call here.
		if (item_info.p_data._ability_value > 0)
		{
			_stat_add.AddStat(item_info.p_data._ability_type, item_info.p_data._ability_value + item_info.p_reinforce_value, is_equip);
		}

		// Artifacts add percent stats scaled by reinforcement level, avatars add percent stats
		// from avatar values, and other items add flat values, the main option using its minimum
		// value.
		if (item_info.p_data.p_is_artifact)
		{
			if (item_info.p_data._item_option_data != null)
			{
				AddArtifactItemStat(item_info.p_data._item_option_data, item_info.p_reinforce_level, is_equip);
			}

			if (item_info.p_data._option_group != null)
			{
				List<fcDataInfoItemOption> stat_option_list = new List<fcDataInfoItemOption>();
				item_info.p_data._option_group.GetItemOptionList(ref stat_option_list);

				foreach (fcDataInfoItemOption item_option in stat_option_list)
				{	
					AddArtifactItemStat(item_option, item_info.p_reinforce_level, is_equip);
				}
			}
		}
		else if (item_info.p_data.p_is_avatar)
		{
			if (item_info.p_data._item_option_data != null)
			{
				AddPercentStat(item_info.p_data._item_option_data._option_type, item_info.p_data._item_option_data.Get_AvatarValue(), is_equip);
			}
			if (item_info.p_options != null)
			{
				foreach (fcItemOption item_option in item_info.p_options)
				{
					if (item_option.p_data_itemoption != null)
					{
						AddPercentStat(item_option.p_data_itemoption._option_type, item_option.p_avatar_value, is_equip);
					}
				}
			}
		}
		else
		{
			if (item_info.p_data._item_option_data != null)
			{
				AddItemStat(item_info.p_data._item_option_data._option_type, item_info.p_data._item_option_data._min_value, is_equip);
			}
			if (item_info.p_options != null)
			{
				foreach (fcItemOption item_option in item_info.p_options)
				{
					if (item_option.p_data_itemoption != null)
					{
						AddItemStat(item_option.p_data_itemoption._option_type, item_option.p_value, is_equip);
					}
				}
			}
		}
	}

	private void _ApplyAllItemSkillAbnormal()
	{
		fcItemInfo[] array_equip_list = _equip_manager.GetItemArray(fcE_ITEM_TYPE.Equip);
		foreach (fcItemInfo item_info in array_equip_list)
		{
			if (item_info.p_data_abnormal != null && item_info.p_data_abnormal.p_skill_data != null)
			{
				fcDataInfoAbnormal data_abn = item_info.p_data_abnormal;
				// An equipped item's abnormal is attached only when its skill is among the current
				// battle skills; for PVP skills the PVP version replaces it when one exists.
				fcSkill battle_skill = _skill_controller.FindBattleSkill(item_info.p_data_abnormal.p_skill_data._key);
				if (battle_skill != null)
				{
					if (battle_skill.p_data_skill._is_pvp)
					{
						fcDataInfoAbnormal pvp_data_abn = fcSingleton<fcDataManager>.Instance.GetDataInfoPVPAbnormal(item_info.p_data_abnormal._key);
						if (pvp_data_abn != null)
						{
							data_abn = pvp_data_abn;
						}
					}
					battle_skill.AddAbnormal(data_abn);
				}
			}
		}

		array_equip_list = _equip_manager.GetItemArray(fcE_ITEM_TYPE.Artifact);
		foreach (fcItemInfo item_info in array_equip_list)
		{
			if (item_info.p_data.p_is_artifact && item_info.p_data._abnormal_group != null)
			{
				List<fcDataInfoAbnormal> stat_option_list = new List<fcDataInfoAbnormal>();
				// Artifact abnormals are filtered by this character's type before being attached
				// to matching battle skills.
				item_info.p_data._abnormal_group.GetAbnormalList(ref stat_option_list, p_character_type);

				foreach (fcDataInfoAbnormal abnoraml_option in stat_option_list)
				{
					if (abnoraml_option.p_skill_data != null)
					{
						fcSkill battle_skill = _skill_controller.FindBattleSkill(abnoraml_option.p_skill_data._key);
						if (battle_skill != null)
						{
							battle_skill.AddAbnormal(abnoraml_option);
						}
					}
				}
			}
		}
	}

	public void ComputeTotalStates(bool is_apply_max_hp = false)
	{
		// Order: clear, add base, add flat, then apply rates using the combined table itself as
		// the source, so rates act on base plus flat amounts; percent values are then derived for
		// the level.
		_stat_total.Reset();
		_stat_total.ApplyAddStates(_stat_base);
		_stat_total.ApplyAddStates(_stat_add);
		_stat_total.ApplyRateStates(_stat_total, _stat_rate);
		_stat_total.ComputePercentValue(p_level);
		_stat_total.SetNetworkValue();
		if (is_apply_max_hp)
		{
			// Optional refill to the new maximums.
			ApplyMaxHp();
			ApplyMaxMana();
		}
	}

	public void CreateGameObject()
	{
		// Builds only when no object exists; the animation controller's battle uid at the end is
		// refreshed in both cases.
		if (null == m_GameObject)
		{
			m_GameObject = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate(_Info._data_character.p_model(p_sex));

			if (null != m_GameObject)
			{
				// Heroes keep the prefab's own name; other characters are named after the info
				// name.
				if (!_Info._data_character.p_IsPlayerHero)
				{
					m_GameObject.name = _Info._name;
				}

				// A non-capsule collider yields null here and leaves the height values at zero.
				_collider = m_GameObject.GetComponent<Collider>() as CapsuleCollider;
				if (_collider != null)
				{
					_fHeightSize = _collider.height;
					// The y includes the object's current height; p_vecHeightPos later adds the
					// position again.
					_vecHeightPos.y = p_Position.y + _fHeightSize;
				}
		
				m_AnimationController = m_GameObject.GetComponent<fcAnimationController>();

				// The object always ends up with an animation controller.
				if (m_AnimationController == null )
				{
					m_AnimationController = m_GameObject.AddComponent<fcAnimationController>();
				}

                _shadow_texture_renderer = m_GameObject.GetComponentInChildren<fcShadowTextureRenderer>();
                if (_shadow_texture_renderer)
                {
                    _shadow_texture_renderer.Initialize();
                }

				// Equipment parts are assembled when the uniform option is off or this is the
				// local player hero.
				if (p_IsPlayerHero)
				{
					// PC에서 ClassList 에서 보여줄때 유니폼 세팅인지 아닌지 체크해야한다.
					if (!fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_uniform || (this == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero))
					{
						bool bTempCheck = false;
						// Helmet hiding follows the user option only for the local player hero.
						bool isHideHelmet = (this == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero) ?
							fcSingleton<fcUserConfig>.Instance._option_info._hide_helmet : false;

						// Part paths are indexed by the enum's byte value; the avatar loop writes
						// into the same array, so an avatar at the same numeric slot replaces the
						// equipment path.
						Array equip_enum_values = System.Enum.GetValues(typeof(fcE_ITEM_EQUIP_TYPE));
						string[] arrModelPath = new string[equip_enum_values.Length];

						foreach (fcE_ITEM_EQUIP_TYPE key in equip_enum_values)
						{
							fcItemInfo item = this.p_equip_manager.FindItem((byte)key, fcE_ITEM_TYPE.Equip);
							if (null == item)
							{
								continue;
							}

							// 캐릭터 업데이트 방식에서 Helmet 입는 정보 가져오는 방식.
							// 장착에서 투구 착용하고 적에게 공격당하지 않으면 로비로 돌아갔을때 OFF상태로 변경되어버린다.

							// 헬멧 해제일 시에 패스.
							if (isHideHelmet)
							{
								if (item.p_data.p_item_equip_type == fcE_ITEM_EQUIP_TYPE.Helmet)
								{
									continue;
								}
							}

							// Wearing any chest piece, equipment or avatar, skips attaching the
							// base body below.
							if (item.p_data.p_item_equip_type == fcE_ITEM_EQUIP_TYPE.Chest)
							{
								bTempCheck = true;
							}

							// Equipment paths always get ".prefab"; the avatar loop first skips
							// items with no model name.
							string model_path = item.p_data.p_model(p_sex) + ".prefab";
							arrModelPath[(byte)key] = model_path;
						}

						// 아이템 장착상태도 아바타 표시에 영향을 미쳐야한다.	
						equip_enum_values = System.Enum.GetValues(typeof(fcE_ITEM_AVATAR_TYPE));
						foreach (fcE_ITEM_AVATAR_TYPE key in equip_enum_values)
						{
							fcItemInfo item = this.p_equip_manager.FindItem((byte)key, fcE_ITEM_TYPE.Avatar);
							if (null == item)
							{
								continue;
							}

							// 헬멧 해제일 시에 패스.
							if (isHideHelmet)
							{
								if (item.p_data.p_item_avatar_type == fcE_ITEM_AVATAR_TYPE.Helmet)
								{
									continue;
								}
							}

							if (item.p_data.p_item_avatar_type == fcE_ITEM_AVATAR_TYPE.Chest)
							{
								bTempCheck = true;
							}

							string model_path = item.p_data.p_model(p_sex);
							if (string.IsNullOrEmpty(model_path))
							{
								continue;
							}

							model_path = model_path + ".prefab";
							arrModelPath[(byte)key] = model_path;
						}

						if (!bTempCheck)
						{
							string base_body_path = _Info._data_character.p_basebody(p_sex) + ".prefab";
							// Preloaded parts are attached at once; otherwise an async load
							// attaches them in a callback.
							if (fcSingleton<fcResourceManager>.Instance.IsPreload(base_body_path))
							{
								GameObject game_object = fcSingleton<fcResourceManager>.Instance.LoadPrefab(base_body_path);

								if (game_object != null)
								{
									CombineCharacter.Change_BaseParts(ref m_GameObject, game_object.GetComponent<SkinnedMeshRenderer>());
								}
							}
							else
							{
								// Async callbacks differ by viewer: the local hero also gets a
								// gray silhouette, a teammate in BattleZone gets a green outline
								// and silhouette, everyone else gets no highlight.
								if (this == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero)
								{
									// 대기실 및 다른 팀일 때
									fcSingleton<fcResourceManager>.Instance.AddAsyncLoadData(base_body_path, typeof(GameObject), // 캐릭터 로딩 비동기화 처리
									(string strUpperName, Object obj, System.Object param) =>
									{
										GameObject base_parts = obj as GameObject;

										if (null != base_parts)
										{
											CombineCharacter.Change_BaseParts(ref m_GameObject, base_parts.GetComponent<SkinnedMeshRenderer>());
										}

										fcCharacter_OutLine.EanbleSilhouette(m_GameObject, Color.gray);
									}, null, true);
								}
								else if (p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id
                                    && fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.BattleZone)
								{
									// 대결전 다른 내팀일 때
									fcSingleton<fcResourceManager>.Instance.AddAsyncLoadData(base_body_path, typeof(GameObject), // 캐릭터 로딩 비동기화 처리
									(string strUpperName, Object obj, System.Object param) =>
									{
										GameObject base_parts = obj as GameObject;

										if (null != base_parts)
										{
											CombineCharacter.Change_BaseParts(ref m_GameObject, base_parts.GetComponent<SkinnedMeshRenderer>());
										}

										fcCharacter_OutLine.EanbleOutLine(m_GameObject, Color.green, 0.0015f);
										fcCharacter_OutLine.EanbleSilhouette(m_GameObject, Color.green);
									}, null, true);
								}
								else
								{
									// 본진 및 로비
									fcSingleton<fcResourceManager>.Instance.AddAsyncLoadData(base_body_path, typeof(GameObject), // 캐릭터 로딩 비동기화 처리
									(string strUpperName, Object obj, System.Object param) =>
									{
										GameObject base_parts = obj as GameObject;

										if (null != base_parts)
										{
											CombineCharacter.Change_BaseParts(ref m_GameObject, base_parts.GetComponent<SkinnedMeshRenderer>());
										}
									}, null, true);
								}
							}
						}

						// 아이템 및 아바타 표시.
						for (int i = 0; i < arrModelPath.Length; i++)
						{
							// Empty slots are skipped; each part uses the same preloaded-or-async
							// rule and highlight variants as the base body.
							if (string.IsNullOrEmpty(arrModelPath[i]))
							{
								continue;
							}

							string model_path = arrModelPath[i]; ;
							if (fcSingleton<fcResourceManager>.Instance.IsPreload(model_path))
							{
								GameObject game_object = fcSingleton<fcResourceManager>.Instance.LoadPrefab(model_path);

								if (game_object != null)
								{
									CombineCharacter.Equip(ref m_GameObject, game_object.GetComponent<SkinnedMeshRenderer>(), true);
								}
							}
							else
							{
								if (this == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero)
								{
									// 대기실 및 다른 팀일 때
									fcSingleton<fcResourceManager>.Instance.AddAsyncLoadData(model_path, typeof(GameObject),
									(string strUpperName, Object obj, System.Object param) =>
									{
										GameObject game_object = obj as GameObject;

										if (null != game_object)
										{
											CombineCharacter.Equip(ref m_GameObject, game_object.GetComponent<SkinnedMeshRenderer>(), true);
										}

										fcCharacter_OutLine.EanbleSilhouette(m_GameObject, Color.gray);
									}, null, true);
								}
								else if (p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id
                                    && fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.BattleZone)
								{
									// 대결전 다른 내팀일 때
									fcSingleton<fcResourceManager>.Instance.AddAsyncLoadData(model_path, typeof(GameObject),
									(string strUpperName, Object obj, System.Object param) =>
									{
										GameObject game_object = obj as GameObject;

										if (null != game_object)
										{
											CombineCharacter.Equip(ref m_GameObject, game_object.GetComponent<SkinnedMeshRenderer>(), true);
										}

										fcCharacter_OutLine.EanbleOutLine(m_GameObject, Color.green, 0.0015f);
										fcCharacter_OutLine.EanbleSilhouette(m_GameObject, Color.green);
									}, null, true);
								}
								else
								{
									// 본진 및 로비
									fcSingleton<fcResourceManager>.Instance.AddAsyncLoadData(model_path, typeof(GameObject),
									(string strUpperName, Object obj, System.Object param) =>
									{
										GameObject game_object = obj as GameObject;

										if (null != game_object)
										{
											CombineCharacter.Equip(ref m_GameObject, game_object.GetComponent<SkinnedMeshRenderer>(), true);
										}
									}, null, true);
								}
							}
						}
					}

					// Frame data preloading runs here for heroes only.
					LoadAsyncFrameData();
				}

				if (this == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero)
				{
					// The local hero gets a gray silhouette and an AudioListener, added only if
					// missing.
					fcCharacter_OutLine.EanbleSilhouette(m_GameObject, Color.gray);

					AudioListener listener = m_GameObject.GetComponent<AudioListener>();
					if (listener == null)
					{
						listener = m_GameObject.AddComponent<AudioListener>();
					}
				}
				else
				{
					// A hero teammate gets a green circle plus green highlight in BattleZone;
					// other teammates get a blue circle and summon marker unless create effects
					// are off; an enemy whose character type value is 8 or more gets the boss
					// marker.
					if (p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id)
					{
						if (p_IsPlayerHero)
						{
							fcTagetCircle.SetTagetCircle(m_GameObject, Color.green, (p_fRadiusSize));

                            if (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.BattleZone)
							{
								fcCharacter_OutLine.EanbleOutLine(m_GameObject, Color.green, 0.0015f); // 대결전시 초록색 아웃라인.
								fcCharacter_OutLine.EanbleSilhouette(m_GameObject, Color.green);
							}
						}
						else
						{
							if (!p_not_create_effect)
							{
								fcTagetCircle.SetTagetCircle(m_GameObject, Color.blue, p_fRadiusSize);
								CreateEffect_Maker(fcEffectMarker.eMarkingPosition.Root, _effect_marker_summon);
							}
						}
					}
					else if ((int)_Info._data_character._character_type >= 8)
					{
						CreateEffect_Maker(fcEffectMarker.eMarkingPosition.Root, _effect_marker_boss);
					}
				}

				// Uniform scale from character data.
				m_GameObject.transform.localScale = new Vector3(_Info._data_character._scale, _Info._data_character._scale, _Info._data_character._scale);

				if (p_current_ai_state == fcE_AI_STATE.NONE)
				{
					// Hidden while the AI state is NONE.
					m_GameObject.SetActive(false);
				}
			}
		}

		// 혹시라도 CreateCharcter로 다시 생성해줄 가능성을 두기 위해 만들어둔 ForceUpdate코드
		if (m_AnimationController != null)
		{
			m_AnimationController.p_BattleUid = p_battle_uid;
		}
	}

	private static fcFrameCharacter _GetFrameCharacter(GameObject load_object)
	{
		// Returns null when the object or its fcFrameData component is missing.
		if (load_object == null)
		{
			return null;
		}

		fcFrameData frame_data = load_object.GetComponent<fcFrameData>();
		if (frame_data == null)
		{
			return null;
		}

		// Parsed frame data is cached by object name; the first request loads the XML and sorts
		// frames, and every call returns Clone() of the cached entry rather than the entry.
		fcFrameCharacter frame_character = fcSingleton<fcFrameDataManager>.Instance.GetFrameCharacter(load_object.name);
		if (frame_character == null)
		{
			frame_character = new fcFrameCharacter();
			frame_character.LoadXml(frame_data.m_strFrameXml);
			frame_character.CollectFrameSort();
			fcSingleton<fcFrameDataManager>.Instance.AddFrameCharacter(load_object.name, frame_character);
		}

		return frame_character.Clone() as fcFrameCharacter;
	}

	private static void _AddAsyncFrameDataPreload(List<string> preload_list)
	{
		foreach (string preload_path in preload_list)
		{
			// Already preloaded paths are skipped; the type is chosen by extension matched
			// anywhere in the upper-cased path, PNG as texture, MP3 as audio, anything else as
			// GameObject.
			if (fcSingleton<fcResourceManager>.Instance.IsPreload(preload_path) == false)
			{
				string upper_path = preload_path.ToUpper();
				if (upper_path.Contains(".PNG"))
				{
					fcSingleton<fcResourceManager>.Instance.AddAsyncLoadData(preload_path, typeof(Texture2D), null, null, false);
				}
				else if (upper_path.Contains(".MP3"))
				{
					fcSingleton<fcResourceManager>.Instance.AddAsyncLoadData(preload_path, typeof(AudioClip), null, null, false);
				}
				else
				{
					fcSingleton<fcResourceManager>.Instance.AddAsyncLoadData(preload_path, typeof(GameObject), null, null, false);
				}
			}
		}
	}

	public static void LoadAsyncFrameData(GameObject load_object)
	{
		// Static variant for an arbitrary object; it always preloads every frame resource.
		fcFrameCharacter frame_character = _GetFrameCharacter(load_object);
		if (frame_character == null)
		{
			return;
		}
		_AddAsyncFrameDataPreload(frame_character.GetPreloadListAll());
	}

	private void _AddFramePreloadList(string find_name, List<fcFramePreloadInfo> out_list)
	{
		// Only clips the animation controller has are added, each at frame index 0.
		AnimationState animation = m_AnimationController.FindAnimation(find_name);
		if (animation != null)
		{
			out_list.Add(new fcFramePreloadInfo(animation.name, 0));
		}
	}

	public void LoadAsyncFrameData()
	{
		fcFrameCharacter frame_character = _GetFrameCharacter(m_GameObject);
		if (frame_character == null)
		{
			return;
		}

		// Heroes preload only resources for their base clips and battle skill clips; other
		// characters preload everything in the frame data.
		if (p_IsPlayerHero)
		{
			List<fcFramePreloadInfo> preload_list = new List<fcFramePreloadInfo>();
			for (int i = 0; i < m_AnimationController.p_attack_ani_count; i++)
			{
				_AddFramePreloadList(BASE_ANI_ATTACK + (i + 1).ToString(), preload_list);
			}
			_AddFramePreloadList(BASE_ANI_DAMAGE, preload_list);
			_AddFramePreloadList(BASE_ANI_DEATH, preload_list);
			_AddFramePreloadList(BASE_ANI_IDLE, preload_list);
			_AddFramePreloadList(BASE_ANI_RETURN, preload_list);
			_AddFramePreloadList(BASE_ANI_RUN, preload_list);
			_AddFramePreloadList(BASE_ANI_SKILL_WAIT, preload_list);
			_AddFramePreloadList(BASE_ANI_SPAWN, preload_list);
			_AddFramePreloadList(BASE_ANI_STARTIDLE, preload_list);
			_AddFramePreloadList(BASE_ANI_STUN, preload_list);

			foreach (fcSkill skill in _skill_controller.GetBattleSkillList().Values)
			{
				_AddFramePreloadList(skill.p_data_skill._ani_name, preload_list);
			}

			_AddAsyncFrameDataPreload(frame_character.GetPreloadList(preload_list));
		}
		else
		{
			_AddAsyncFrameDataPreload(frame_character.GetPreloadListAll());
		}
	}

	public void UpdateLayerGameObject()
	{
		if (null != m_GameObject)
		{
			// Teammates and characters that fail IsTarget(true, true) go on the non-picking layer.
			if (p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id)
			{
				m_GameObject.layer = fcSingleton<fcLayer>.Instance.p_not_picking;
			}
			else if (!IsTarget(true, true))
			{
				m_GameObject.layer = fcSingleton<fcLayer>.Instance.p_not_picking;
			}
			else
			{
				m_GameObject.layer = fcSingleton<fcLayer>.Instance.p_character;

				// Boss types move to the boss layer together with direct children on the character
				// layer and every child particle system.
				switch(p_data_character._character_type)
				{
				case fcE_CHARACTER_TYPE.MidBoss:
				case fcE_CHARACTER_TYPE.Boss:
				case fcE_CHARACTER_TYPE.BigBoss:
				case fcE_CHARACTER_TYPE.WorldBoss:
					m_GameObject.layer = fcSingleton<fcLayer>.Instance.p_boss;
					// Iterating a Transform visits direct children only.
					foreach (Transform child in m_GameObject.transform)
					{
						if (child.gameObject.layer == fcSingleton<fcLayer>.Instance.p_character)
						{
							child.gameObject.layer = fcSingleton<fcLayer>.Instance.p_boss;
						}
					}
					ParticleSystem[] particle_list = m_GameObject.GetComponentsInChildren<ParticleSystem>();
					foreach (ParticleSystem particle in particle_list)
					{
						particle.gameObject.layer = fcSingleton<fcLayer>.Instance.p_boss;
					}
					break;
				}
			}
		}
	}

	// 캐릭터가 피킹 불가능 상태인지 체크해준다. True면 선택될 수 없는 상태이다.
	public bool p_is_not_picking
	{
		get
		{
			// Without an object the character reports as pickable.
			if (m_GameObject == null)
			{
				return false;
			}

			return (m_GameObject.layer == fcSingleton<fcLayer>.Instance.p_not_picking);
		}
	}
	
	// 캐릭터는 그대로 남겨두고 게임 상의 오브젝트만 파괴하는 함수
	public void DestroyGameObject()
	{
		// Effects are destroyed before the object, and the references are nulled so later calls
		// see no GameObject.
		_RemoveEffectObjectList();
		p_destroy_object = false;
		if (m_GameObject != null)
		{
			Object.DestroyObject(m_GameObject);
            m_GameObject = null;
            m_AnimationController = null;
			_collider = null;
		}
	}

	public bool p_destroy_object
	{
		get
		{
			return _destroy_object;
		}
		set
		{
			_destroy_object = value;
		}
	}

	public virtual void SetPosition(float pos_x, float pos_z, bool is_set_agent = false)
	{
		// The server position is always updated; the transform snaps to terrain when a terrain
		// height is found and otherwise keeps its current y.
		_server_position.Set(pos_x, pos_z);

		if (null != m_GameObject)
		{
			Vector3 pos = new Vector3(pos_x, m_GameObject.transform.position.y, pos_z);

			Vector3 terrainPos = Vector3.zero;
			if (fcSingleton<fcStageManager>.Instance.GetTerrainPosition(pos, out terrainPos))
			{
				m_GameObject.transform.position = terrainPos;
			}
			else
			{
				m_GameObject.transform.position = pos;
			}
		}
	}

	public bool p_is_other_player
	{
		get
		{
			return _is_other_player;
		}
		set
		{
			_is_other_player = value;
		}
	}

	public void SetPositionV3(Vector3 position, bool is_set_agent = false)
	{
		SetPosition(position.x, position.z, is_set_agent);
	}

	public void SetPositionV2(Vector2 position, bool is_set_agent = false)
	{
		SetPosition(position.x, position.y, is_set_agent);
	}

	public void SetRotation(float dir_x, float dir_z)
	{
		// Facing is set on the x/z plane from the stored rotation.
		_server_rotation.Set(dir_x, dir_z);

		if (null != m_GameObject)
		{
			m_GameObject.transform.forward = new Vector3(_server_rotation.x, 0, _server_rotation.y);
		}
	}

	public virtual void Update()
	{
		// 얼림 상태일 때는 애니메이션 재생을 스탑 시키기 위해 애니메이션 처리를 실행시키지 않는다.
		if (!IsAbnormalState(fcE_ABNORMAL_TYPE.Ice))
		{
			_ai_controller.Update();
		}
		// Skill and abnormal controllers still update while Ice halts the AI.
		_skill_controller.UpdateBattleSkill();
		_abnormal_controller.Update();

		if (p_IsPlayerHero)
		{
			// Potion cooldown advances for player heroes only.
			UpdatePotionCooltime();
		}
	}

	public void SetAIState(fcE_AI_STATE stateType, fcAIStateParam param, bool bSend = true, float fDelayTime = 0.0f)
	{
		_ai_controller.SetAIState(stateType, param, bSend, fDelayTime);
	}

	public void Play(string strAniName, string strNextAniName = "", int frame_index = 1, float fFadeTime = 0.2f)
	{
		if (m_AnimationController != null)
		{
			m_AnimationController.Play(strAniName, strNextAniName, frame_index, fFadeTime, 0.0f);
		}
	}

	public void SetAnimationSpeed(string ani_name, float speed)
	{
		if (m_AnimationController != null)
		{
			m_AnimationController.SetAnimationSpeed(ani_name, speed);
		}
	}

	#region AI BEHIVIOUR
	private bool _GetTargetPosition(bool bTarget, out Vector3 target_position)
	{
		target_position = Vector3.zero;

		// 비어있는 경우(If any state is empty)
		if (bTarget)
		{
			// With bTarget the target's transform is used and the call fails without a target
			// object; otherwise the AI target position is used and always succeeds.
			if (p_Target != null)
			{
				if (null != p_Target.m_GameObject)
				{
					target_position = p_Target.m_GameObject.transform.position;
					return true;
				}
			}
		}
		else
		{
			target_position = p_target_position;
			return true;
		}

		return false;
	}

	public virtual void SetTargetDir(bool bTarget, bool bDirect=true, bool reverse_dir=false)
	{
		if (m_GameObject == null)
		{
			return;
		}
		
		Vector3 target_position = Vector3.zero;
		if (_GetTargetPosition(bTarget, out target_position))
		{
			_SetTargetPositionDir(target_position, bDirect, reverse_dir);
		}
	}

	private void _SetTargetPositionDir(Vector3 target_position, bool bDirect = true, bool reverse_dir = false)
	{
		// Direction is flattened to the x/z plane; reverse_dir flips it.
		Vector3 dir = new Vector3(target_position.x, 0, target_position.z) - new Vector3(m_GameObject.transform.position.x, 0, m_GameObject.transform.position.z);
		dir.Normalize();
		dir = dir * (reverse_dir ? -1: 1);
		if (bDirect)
		{
			// A zero direction, when standing on the target point, leaves the facing unchanged.
			if (dir != Vector3.zero)
			{
				m_GameObject.transform.forward = dir;
			}
		}
		else
		{
			Vector3 cur_dir = new Vector3(m_GameObject.transform.forward.x, 0, m_GameObject.transform.forward.z);
			float ddd = Vector3.Angle(cur_dir, dir);
			// Turns at most 16 radians per second; at a 0.016 s frame that is about 0.26 radians.
			m_GameObject.transform.forward = Vector3.RotateTowards(cur_dir, dir, 16 * Time.deltaTime, ddd / 360);
		}
	}

	public virtual bool ForceMoveToPosition(float move_speed = 0.0f, bool target_dir = true)
	{
		// A speed of 0 means use the current play move speed; MoveToTarget uses the same rule.
		if (move_speed == 0.0f)
		{
			move_speed = p_play_move_speed;
		}

		if (target_dir)
		{
			SetTargetDir(false, false);
		}

		Vector3 tar_pos = p_target_position;
		float move_distance = Time.deltaTime * move_speed;
		// A zero target position counts as arrived at once; otherwise the move is a straight line
		// and arrival means within about 0.32 units on x/z (squared distance under 0.1); speed 5
		// with a 0.02 s frame moves 0.1 per call.
		if (tar_pos != Vector3.zero)
		{
			m_GameObject.transform.position = Vector3.MoveTowards(m_GameObject.transform.position, tar_pos, move_distance);
			SetPosition(m_GameObject.transform.position.x, m_GameObject.transform.position.z);

			float diff_x = tar_pos.x - m_GameObject.transform.position.x;
			float diff_z = tar_pos.z - m_GameObject.transform.position.z;
			float diff_d = (diff_x * diff_x) + (diff_z * diff_z);
			if (diff_d < 0.1f)
			{
				return true;
			}

			return false;
		}

		return true;
	}

	public virtual bool MoveToTarget(bool bTarget, float move_speed = 0.0f, bool no_check_agent = false)
	{
		if (move_speed == 0.0f)
		{
			move_speed = p_play_move_speed;
		}

		float move_distance = 0.0f;
		Vector2 dir = Vector2.zero;
		move_distance = Time.deltaTime * move_speed;
		// UpdatePath gets a distance, speed times frame time, not a time, despite its parameter
		// name.
		bool ret = UpdatePath(move_distance, ref dir);

		// After the path ends UpdatePath clears it, so turning only happens while a segment
		// remains.
		if (_path_positions.Count >= 2)
		{
			Vector3 target_position = new Vector3(_path_positions[_path_index + 1].x, 0, _path_positions[_path_index + 1].y);
			_SetTargetPositionDir(target_position, false);
		}

		return ret;
	}

	public virtual bool EnableTargetDistance(fcCharacter target, Vector3 target_position, float distance)
	{
		// A distance of 0 always passes.
		if (distance == 0.0f)
		{
			return true;
		}

		Vector3 tar_position = Vector3.zero;
		float tar_radius = 0.0f;
		if (target != null)
		{
			tar_position = target.p_Position;
			tar_radius = target.p_fRadiusSize;
		}
		else
		{
			tar_position = target_position;
		}

		// Measured center to center minus the target radius; a target 3 units away with radius 1
		// is inside a distance of 2.5 because 2 < 2.5.
		if ((tar_position - m_GameObject.transform.position).magnitude - tar_radius < distance)
		{
			return true;
		}
		return false;
	}
	#endregion

	public virtual void OnDead( fcCharacter attacker=null)
	{
		// HP and mana drop to 0 before abnormal cleanup, so p_live is already false during it.
		p_hp = 0;
		p_mana = 0;

		if ( p_abnormal_controller != null)
		{
			p_abnormal_controller.OnDeadAbnoraml();
		}

		// The AI file's die message is shown for 8 seconds when a battle UI exists.
		if (_ai_info != null && _ai_info.p_die_message.Length > 0 && fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
		{
			fcSingleton<fcUIManager>.Instance.p_battle_ui.SetEventMessage(fcSingleton<fcGameText>.Instance.GetText(_ai_info.p_die_message, true), 8.0f);
		}
	}

	public void ComputeSpeedAnimation()
	{
		if (m_AnimationController != null)
		{
			// Each attack clip is adjusted by _CheckAttackSpeed; a non-positive attack speed
			// leaves them alone.
			if (p_play_attack_speed > 0.0f)
			{
				for (int i = 0; i < m_AnimationController.p_attack_ani_count; i++)
				{
					_CheckAttackSpeed(BASE_ANI_ATTACK + (i + 1).ToString(), p_play_attack_speed);
				}
			}
			
			if (p_play_move_speed > 0.0f && p_move_ani_speed > 0.0f)
			{
				// Run clip speed is play move speed over the data's animation move speed; 6 over 4
				// plays at 1.5.
				m_AnimationController.SetAnimationSpeed(BASE_ANI_RUN, p_play_move_speed / p_move_ani_speed);
			}
		}
	}

	private void _CheckAttackSpeed( string ani_name, float att_speed)
	{
		if ( m_AnimationController == null )
		{
			return;
		}

		AnimationState ani_state = m_AnimationController.FindAnimation(ani_name);
		
		if ( ani_state == null )
		{
			return;
		}

		// Attack speed acts as seconds per attack: a 1.2 s clip with a 0.8 s attack plays at 1.5,
		// while a clip shorter than the attack time plays at 1 and is never slowed.
		if (att_speed < ani_state.length)
		{
			m_AnimationController.SetAnimationSpeed(ani_name, ani_state.length / att_speed);
		}
		else
		{
			m_AnimationController.SetAnimationSpeed(ani_name, 1.0f);
		}
	}

	public void SetLevelAndExp(int level, uint exp, bool is_apply_max_hp = false)
	{
		// Max experience and base stats follow the new level before totals are recomputed;
		// experience is stored last.
		_Info._level = level;
		_Info._max_exp = fcSingleton<fcDataManager>.Instance.GetCharacterMaxExp(level);

		_stat_base.SetStates(p_data_character, p_level);
		ComputeTotalStates(is_apply_max_hp);

		_Info._exp = exp;
	}

	public List<int> GetArtifactItemKeyList()
	{
		List<int> item_key_list = new List<int>();
		fcItemInfo[] array_item_list = _equip_manager.GetItemArray(fcE_ITEM_TYPE.Artifact);
		foreach (fcItemInfo item_info in array_item_list)
		{
			item_key_list.Add(item_info.p_key);
		}

		return item_key_list;
	}

	public bool UnEquipItem(ulong item_uid)
	{
		// Returns false when no equipped item has that uid.
		fcItemInfo item_info = _equip_manager.FindItem(item_uid);
		if (item_info == null)
		{
			return false;
		}

		return UnEquipItem(item_info);
	}

	public bool UnEquipItem(fcItemInfo item_info)
	{
		return _equip_manager.RemoveItem(item_info, 1);
	}

	public void EquipItem(fcItemInfo item_info)
	{
		// Only records the item and refreshes notifications; stats change at the next _InitStat.
		_equip_manager.AddItem(item_info);
		item_info.p_is_new_item = false;

		if (fcSingleton<fcUIManager>.Instance.p_base_view != null)
		{
			fcSingleton<fcUIManager>.Instance.p_base_view.Check_Notify();
		}
	}

	public virtual void StartSkill(fcSkill skill, bool is_wait = false)
	{
		// Cooldown restarts immediately when the skill has no ready time or is_wait is set.
		if (skill.p_data_skill._ready_time <= 0 || is_wait)
		{
			skill.ResetCooltime(true);
		}
		skill.CompleteConditionSkill();
	}

	public void AddStatAbnormal(fcDataInfoAbnormal data_abnormal, int skill_level, int grade, bool is_set, int stack_count = 1)
	{
		fcE_CHARACTER_STAT_TYPE abn_stat_type = data_abnormal._character_stat_type;
		// A non-zero rate value goes to the rate table scaled by stack count, so 0.1 with 3 stacks
		// adds 0.3; otherwise the flat value for grade and level is scaled and added only when
		// non-zero.
		if (data_abnormal._rate_value != 0.0f)
		{
            _stat_rate.AddRateStat(abn_stat_type, data_abnormal._rate_value * stack_count, is_set);
		}
		else
		{
			int stat_value = data_abnormal.GetAbnormalValue(grade, skill_level) * stack_count;

			if (stat_value != 0)
			{
			    _stat_add.AddStat(abn_stat_type, stat_value, is_set);	
			}
		}
	}

    public void AddItemStat(fcE_CHARACTER_STAT_TYPE stat_type, int stat_value, bool is_set)
	{
        _stat_add.AddStat(stat_type, stat_value, is_set);	// 아티 장착이나 해제 등에서 쓰이는 스탯임.
	}

	public void AddArtifactItemStat(fcDataInfoItemOption item_option, int reinforce_level, bool is_set)
	{
		// Value from reinforcement level, routed through AddPercentStat.
		float reinforce_value = item_option.Get_ArtifactValue(reinforce_level);
		AddPercentStat(item_option._option_type, reinforce_value, is_set);

		// "아티어펙트의 성장 수치는 아티어팩트 강화 성장 Max 수치에 도달 후 강화 수치가 10초과되면 그 부분에 대하여 Max 수치가 올라가도록 변경한다."
		float over_plus_value = 0;
		// At max hero level each reinforcement level above 10 adds the option's max value as a
		// flat stat; level 13 with max value 5 adds 15, and levels up to 10 add 0.
		if (fcSingleton<fcDataManager>.Instance._other_data._max_hero_level == p_level)
		{
			over_plus_value = ((reinforce_level < 10) ? 0 : (reinforce_level - 10)) * item_option._max_value;
			AddItemStat(item_option._option_type, (int)over_plus_value, is_set);
		}
	}

	public void AddPercentStat(fcE_CHARACTER_STAT_TYPE stat_type, float add_value, bool is_set)
	{
		// Stat types held as percent values are converted to a flat amount for the current level;
		// all others go into the rate table.
		if (fcDataManager.IsPercentValue(stat_type) == true)
		{
			int add_stat = fcCharacterStat.ConvertPercentToValueStat(stat_type, p_level, add_value);
			_stat_add.AddStat(stat_type, add_stat, is_set);
		}
		else
		{
			_stat_rate.AddRateStat(stat_type, add_value, is_set);
		}
	}
	
	public virtual void ApplySkillPassiveAbnormal(fcDataInfoAbnormal data_abnormal, int skill_level, int grade)
	{
		// Abnormals without a stat type are ignored; passives always apply one stack.
		if (data_abnormal._character_stat_type != fcE_CHARACTER_STAT_TYPE.None)
		{
			AddStatAbnormal(data_abnormal, skill_level, grade, true, 1);
		}
	}

	public void SetMovePath(Vector2[] path_pos, bool is_start = true)
	{
		// Empty input is ignored, a new path needs at least two points, and with is_start false
		// the points are appended to the existing path.
		if (path_pos.Length == 0)
		{
			return;
		}

		if (is_start && path_pos.Length <= 1)
		{
			return;
		}

		Vector2 dir = Vector2.zero;

		// 대쉬기능중 1미터 이하로 이동하는 캐릭터의 이동 루트는 건너뛰도록 한다.
		if (m_GameObject != null && is_start)
		{
			Vector2 cur_pos2 = new Vector2(p_Position.x, p_Position.z);
			// While already running, the first point becomes the current position and intermediate
			// points are dropped until one is more than 1 unit away or lies ahead along the
			// current segment; from then on all points and the last point are kept.
			if (m_AnimationController.p_CurrentAnimName.Contains(fcCharacter.BASE_ANI_RUN) && _path_index + 1 < _path_positions.Count)
			{
				path_pos[0] = new Vector2(p_Position.x, p_Position.z);
				dir = _path_positions[_path_index + 1] - _path_positions[_path_index];
				dir.Normalize();

				List<Vector2> new_pos = new List<Vector2>();
				new_pos.Add(path_pos[0]);

				bool s_check = false;
				for (int i = 1; i < path_pos.Length - 1; i++)
				{
					if (s_check == false)
					{
						Vector2 cur_dir = path_pos[i] - cur_pos2;
						if (cur_dir.sqrMagnitude > 1.0f)
						{
							s_check = true;
							new_pos.Add(path_pos[i]);
						}
						else
						{
							cur_dir.Normalize();

							if (Vector2.Dot(cur_dir, dir) > 0.0f)
							{
								s_check = true;
								new_pos.Add(path_pos[i]);
							}
						}
					}
					else
					{
						new_pos.Add(path_pos[i]);
					}
				}
				new_pos.Add(path_pos[path_pos.Length - 1]);
				path_pos = new_pos.ToArray();
			}
			else
			{
				// 공격 딜레이로 인해 다음 타겟몬스터가 바로 가까이 존재할 시 바로 이동하지않는 경우가 존재함.
				// 그럴때는 가까이 존재한다면 강제로 이동해주도록 처리해준다.
				float cur_tar_distance = (cur_pos2 - path_pos[0]).magnitude;
				// When not running, a first point within 1.2 units is replaced by the current
				// position.
				if (cur_tar_distance < 1.2f)
				{
					path_pos[0] = new Vector2(p_Position.x, p_Position.z);
				}

			}
		}

		if (is_start)
		{
			_path_positions.Clear();
		}
		_path_positions.AddRange(path_pos);

		if (is_start)
		{
			_path_index = 0;
			_path_time = 0.0f;
			_path_length = 0.0f;

			dir = _path_positions[_path_index + 1] - _path_positions[_path_index];
			_path_length = dir.magnitude;
			// A zero first segment gets a tiny length so UpdatePath's division works and it moves
			// to the next segment at once.
			if (_path_length == 0)
			{
				_path_length = 0.0000001f;
			}
		}
	}
	/// <summary>
	/// Index of the current segment's start point, distance travelled along it, and its length.
	/// </summary>
	private int _path_index = 0;
	private float _path_time = 0.0f;
	private float _path_length = 0.0f;
	public virtual bool UpdatePath(float delta_time, ref Vector2 dir)
	{
		// Fewer than two points counts as finished.
		if (_path_positions.Count < 2)
		{
			return true;
		}

		Vector2 cur_pos = Vector2.zero;
		_path_time += delta_time;
		float rate = 0.0f;
		if (_path_length > 0.0f)
		{
			rate = _path_time / _path_length;
		}
		// Leftover distance carries into the next segment: length 2 with 2.5 travelled gives rate
		// 1.25 and 0.5 carried; at most one segment is crossed per call, and Vector2.Lerp clamps
		// any rate above 1.
		if (rate >= 1.0f)
		{
			int check_index = _path_index + 2;
			if (check_index < _path_positions.Count)
			{
				_path_index = _path_index + 1;
				_path_time = (rate - 1.0f) * _path_length;
				dir = _path_positions[_path_index + 1] - _path_positions[_path_index];
				_path_length = dir.magnitude;
				rate = _path_time / _path_length;
			}
			else
			{
				// On the last segment the character snaps to the final point, the path is cleared
				// and true is returned.
				rate = 1.0f;
				if (_path_index + 1 >= _path_positions.Count - 1)
				{
					cur_pos = _path_positions[_path_index + 1];
					SetPositionV2(cur_pos, true);
					_path_positions.Clear();
					_path_index = 0;
					_path_time = 0.0f;
					return true;
				}
			}
		}
		dir = _path_positions[_path_index + 1] - _path_positions[_path_index];
		dir.Normalize();
		cur_pos = Vector2.Lerp(_path_positions[_path_index], _path_positions[_path_index + 1], rate);
		SetPositionV2(cur_pos, true);

		return false;
	}

	#region Effect
	// 상태이상이 적용될 수 있는 스킬 - PlayEffect에 BuffEffect 추가, 효과 끝날 때 Destroy
	// 상태이상 우선순위는 외부 디비 'effect'내용 참조.
	private void GetAbnormalEffect(fcAbnormal abn, out string effect, out fcEffectMarker.eMarkingPosition pos)
	{
		// 상태이상에 등록된 이펙트가 있는 경우. (우선순위 1)
		if (abn.p_data_abnormal._effect.Length > 0)
		{
			effect = abn.p_data_abnormal._effect;
			pos = abn.p_data_abnormal._effect_pos;
		}
		else
		{
			// 스킬에 등록된 상태이상 타입별 이펙트. (우선순위 2)
			fcAbnormalEffctInfo effectInfo = fcSingleton<fcEffectManager>.Instance.GetAbnormalEffectInfo(abn.p_data_abnormal._abnormal_type);
			// Without effect info the name is empty and the position is Top, so no effect objects
			// are spawned for it.
			if (effectInfo == null)
			{
				effect = string.Empty;
				pos = fcEffectMarker.eMarkingPosition.Top;
			}
			else
			{
				effect = effectInfo.buff_effect;
				pos = effectInfo.pos;
			}
		}
	}

	/// <summary>
	/// Marker effects placed by CreateGameObject on summons and bosses.
	/// </summary>
	public const string _effect_marker_summon = "abnormal_seal00"; // 소환수.
	public const string _effect_marker_boss = "abnormal_Boss01"; // 보스몬스터.
	public void CreateEffect_Maker(fcEffectMarker.eMarkingPosition maker_pos, string effect)	// 디비에 등록된 묶이는 상태 이펙트 출력.
	{
		if (string.IsNullOrEmpty(effect))
		{
			return;
		}

		// Every fcEffectMarker under the object receives the effect, so the GameObject must exist.
		fcEffectMarker[] effect_marker_list = m_GameObject.GetComponentsInChildren<fcEffectMarker>();
		foreach (fcEffectMarker effect_marker in effect_marker_list)
		{
			if (effect_marker != null)
			{
				effect_marker.ExecuteEffectMarker((int)maker_pos, effect);
			}
		}
	}

	public void RemoveEffect_Maker(fcEffectMarker.eMarkingPosition maker_pos, string effect)
	{
		if (string.IsNullOrEmpty(effect))
		{
			return;
		}

		fcEffectMarker[] effect_marker_list = m_GameObject.GetComponentsInChildren<fcEffectMarker>();
		foreach (fcEffectMarker effect_marker in effect_marker_list)
		{
			if (effect_marker != null)
			{
				effect_marker.DestroyEffectMarker((int)maker_pos, effect);
			}
		}
	}

	// 상태이상 이펙트 생성 함수.(타입별 또는 이펙트)
	public void CreateAbnormalEffect(fcAbnormal abn)
	{
		string effect = string.Empty;
		fcEffectMarker.eMarkingPosition pos = fcEffectMarker.eMarkingPosition.Top;
		GetAbnormalEffect(abn, out effect, out pos);

		// Stun and Sleep also switch to the stun clip.
		if (abn.p_data_abnormal._abnormal_type == fcE_ABNORMAL_TYPE.Stun || abn.p_data_abnormal._abnormal_type == fcE_ABNORMAL_TYPE.Sleep)
		{
			Play(fcCharacter.BASE_ANI_STUN);
		}

		fcAbnormalEffectInfo ref_info = null;
		// A second abnormal with the same effect name only raises the count; two abnormals sharing
		// an effect give a count of 2 and one set of objects.
		_effect_object_list.TryGetValue(effect, out ref_info);
		if (ref_info != null)
		{
			// 이펙트가 이미 존재하면 레퍼 카운트만 증가시켜야함.
			ref_info.ref_count++;
		}
		else
		{
			fcAbnormalEffectInfo new_info = new fcAbnormalEffectInfo();

			// Effect objects returned by each marker are kept so they can be destroyed later.
			fcEffectMarker[] effect_marker_list = m_GameObject.GetComponentsInChildren<fcEffectMarker>();
			foreach (fcEffectMarker effect_marker in effect_marker_list)
			{
				if ((effect_marker != null) && (effect.Length > 0))
				{
					fcEffectObject eo = effect_marker.ExecuteEffectMarker((int)pos, effect);
					if (eo != null)
					{
						new_info.eo_list.Add(eo);
					}
				}
			}
			_effect_object_list.Add(effect, new_info);
		}
	}

	// 상태이상 이펙트 감소 함수.
	public void RemoveAbnormalEffect(fcAbnormal abn)
	{
		string effect = string.Empty;
		fcEffectMarker.eMarkingPosition pos = fcEffectMarker.eMarkingPosition.Top;
		GetAbnormalEffect(abn, out effect, out pos);

		// Idle is restored only for a living character still playing the stun clip.
		if (abn.p_data_abnormal._abnormal_type == fcE_ABNORMAL_TYPE.Stun || abn.p_data_abnormal._abnormal_type == fcE_ABNORMAL_TYPE.Sleep)
		{
			// 캐릭터가 죽음 상태에선 재생되지 안도록 체크할 필요가 있다.(허리케인은 이펙트 감소함!)
			if (p_live && m_AnimationController != null && m_AnimationController.p_CurrentAnimName == fcCharacter.BASE_ANI_STUN)
			{
				Play(fcCharacter.BASE_ANI_IDLE);
			}
		}

		fcAbnormalEffectInfo ref_info = null;
		_effect_object_list.TryGetValue(effect, out ref_info);
		if (ref_info != null)
		{
			// Above 1 the count drops; at 1 every object is destroyed and the entry removed; an
			// effect with no entry is ignored.
			if (ref_info.ref_count > 1)
			{
				// 이펙트 레퍼 카운트가 1 이상이면 레퍼 카운트만 감소시켜야함.
				ref_info.ref_count--;
			}
			else
			{
				foreach (fcEffectObject eo in ref_info.eo_list)
				{
					// 0까지 도달할 경우 이펙트 파괴하는 기존 부분에 추가해준다.
					fcSingleton<fcEffectManager>.Instance.DestroyEffect(eo);
				}
				_effect_object_list.Remove(effect);
			}
		}
	}

	// 몬스터 사라질 때의 상태이상 이펙트 파괴 함수.
	private void _RemoveEffectObjectList()
	{
		// Destroys everything regardless of counts, used when the object is destroyed.
		if (_effect_object_list.Count > 0)
		{
			foreach (fcAbnormalEffectInfo info in _effect_object_list.Values)
			{
				if (info != null)
				{
					foreach (fcEffectObject eo in info.eo_list)
					{
						fcSingleton<fcEffectManager>.Instance.DestroyEffect(eo);
					}
				}
			}
			_effect_object_list.Clear();
		}
	}


	#endregion
	
	public virtual void Resurrection(Vector3 pos)
	{
		if (p_abnormal_controller != null)
		{
			p_abnormal_controller.OnDeadAbnoraml();
		}
		
		// Battle rebuild that keeps the battle skill set and refills HP and mana.
		_InitStat(true, true);

		SetPosition(pos.x, pos.z, true);
		// Enters Wait with an empty parameter and without sending the state.
		SetAIState(fcE_AI_STATE.Wait, new fcAIStateParam(null, null, Vector3.zero, 0.0f, 0.0f), false);
	}

	public Vector3 BulletStartPos()
	{
		// Starts at the body edge in front: collider center plus facing times radius.
		return p_ObjectCenter + p_dir * (p_fRadiusSize);
	}

	public string GetStatValueString(fcE_CHARACTER_STAT_TYPE stat_type)
	{
		// Formatted from the combined stat and percent values.
		return fcDataInfoAbnormal.GetStatValueString(stat_type, GetStatValue(stat_type), GetPercentValue(stat_type));
	}
	
	public void ShowCreateEffect()
	{
		if (null != m_GameObject)
		{
			// The AI create message is shown even when the create effect is suppressed.
			if (_ai_info != null && _ai_info.p_create_message.Length > 0 && fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
			{
				fcSingleton<fcUIManager>.Instance.p_battle_ui.SetEventMessage(fcSingleton<fcGameText>.Instance.GetText(_ai_info.p_create_message, true), 8.0f);
			}

			if (p_not_create_effect)
			{
				return;
			}

			// Only summon and monster respawns create an effect; other create types show none.
			if (_Info._create_type == fcE_CREATE_CHARACTER_TYPE.SummonRespawn)
			{
				fcSingleton<fcEffectManager>.Instance.CreateEffect(fcE_EFFECT_TYPE.CreateSummon, m_GameObject.transform.position, Quaternion.identity, p_fRadiusSize);
			}
			else if (_Info._create_type == fcE_CREATE_CHARACTER_TYPE.MonsterRespawn)
			{
				fcSingleton<fcEffectManager>.Instance.CreateEffect(fcE_EFFECT_TYPE.CreateMonster, m_GameObject.transform.position, Quaternion.identity, p_fRadiusSize);
			}
		}
	}

	public void CreateBullet(string ani_name, fcSkill skill, Vector2 target_position)
	{
		List<fcFrameAttack> attack_list = m_AnimationController.GetFrameAttack(ani_name);
		if (attack_list.Count > 0)
		{
			// Uses the first frame attack's bullet info; an empty effect name creates no bullet.
			fcBulletInfo bullet_info = attack_list[0].p_bullet_info;
			if (bullet_info._effect_name.Length > 0)
			{
				// 방사형일 경우, 포커싱 대상에 번개 효과를 없애기 위해, Null을 넣어준다.
				fcCharacter target = null;

				// A skill that does not use a target fires with a null target; a plain attack (no
				// skill) uses the current target.
				if (skill != null)
				{
					if (skill.IsUseTarget())
					{
						target = p_Target;
					}
				}
				else
				{
					target = p_Target;
				}
				
				fcAttackInfo atk_info = new fcAttackInfo(this, target, skill, target_position);
				fcBullet bullet = fcSingleton<fcBattleManager>.Instance.CreateBullet(atk_info, bullet_info, p_Scale);

				// 투사체가 생성되면 스킬에 투사체 정보 지정(현재는 스킬 1회에 투사체 1개만 되지만, Provoke AI를 통해 없앰으로서 찌꺼기 없애줌)
				if (skill != null)
				{
					// The bullet is stored on the skill so the skill can reach it later.
					skill.p_bullet = bullet;
				}
			}
		}
	}

	public int GetEquipPoint()
	{
		if (_equip_manager.p_list_type != fcItemManager.eListType.equip)
		{
			return 0;
		}

		int battle_point = 0;
		// Sums over every item in the equip manager, counting only equipment items; the artifact
		// and avatar sums below follow the same pattern.
		foreach (fcItemInfo item_info in _equip_manager.p_item_list)
		{
			if (item_info.p_data.p_is_equip_item)
			{
				battle_point += item_info.p_data.GetEquipPoint(item_info.p_reinforce_value);
			}
		}
		return battle_point;
	}

	public int GetArtifactPoint()
	{
		if (_equip_manager.p_list_type != fcItemManager.eListType.equip)
		{
			return 0;
		}

		int battle_point = 0;
		foreach (fcItemInfo item_info in _equip_manager.p_item_list)
		{
			if (item_info.p_data.p_is_artifact)
			{
				battle_point += item_info.p_data.GetArtifactPoint(item_info.p_reinforce_level);
			}
		}
		return battle_point;
	}

	public int GetAvatarPoint()
	{
		if (_equip_manager.p_list_type != fcItemManager.eListType.equip)
		{
			return 0;
		}

		int battle_point = 0;
		foreach (fcItemInfo item_info in _equip_manager.p_item_list)
		{
			if (item_info.p_data.p_is_avatar)
			{
				battle_point += item_info.p_data.GetAvatarPoint(item_info.p_reinforce_level);
			}
		}
		return battle_point;
	}

	public int GetBaseBattlePoint(int player_level)
	{
		int equip_point = GetEquipPoint();

		int artifact_point = GetArtifactPoint();

		// 약 5%증가 => 2%증가로 낮춰줌.
		float art_equip_ratio = artifact_point / 100.0f; 
		art_equip_ratio *= 0.02f;

		int art2equip_point = (int)(equip_point * art_equip_ratio);

		equip_point += art2equip_point;
		
		if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.Avatar) == true)
		{
			equip_point += GetAvatarPoint();
		}
		equip_point += player_level * fcSingleton<fcDataManager>.Instance._other_data._battle_point_per_player_level;		
		return equip_point;
	}

	public int GetBattlePoint(int player_level, fcE_DECK_TYPE deck_type = fcE_DECK_TYPE.None)
	{
		if (p_skill_controller == null)
		{
			return 0;
		}

		int battle_point = GetBaseBattlePoint(player_level);
		int skill_point = 0;

		// deck이 정해지지 않았다면, 베스트 덱을 뽑아 그 스코어를 계산한다. (레벨업 Check, 장비구입 Check)
		if (deck_type != fcE_DECK_TYPE.None)
		{
			skill_point = p_skill_controller.GetSkillDeckBattlePoint(deck_type);
		}
		else
		{
			fcE_DECK_TYPE best_deck_type = fcE_DECK_TYPE.None;
			skill_point = GetBestSkillDeckBattlePoint(ref best_deck_type);
		}
		battle_point += skill_point;
		return battle_point;
	}

	// Deck에 등록된 스킬이 아닌 입력된 스킬리스트를 통해 전투력을 산출한다.
	public int GetBattlePoint(int player_level, ref List<fcSkillSlotInfo> skill_list)
	{
		int battle_point = GetBaseBattlePoint(player_level);
		int skill_points = p_skill_controller.GetSkillListBattlePoint(ref skill_list);
		battle_point += skill_points;
		return battle_point;
	}

	public int GetBestSkillDeckBattlePoint(ref fcE_DECK_TYPE best_deck_type)
	{
		int battle_point = 0;
		best_deck_type = fcE_DECK_TYPE.None;

		// Tries each deck type value from Normal while its int value is below 112, only where the
		// data allows it; ties keep the earlier deck, and if none scores above 0 the result is 0
		// with deck None.
		for (fcE_DECK_TYPE deck_type = fcE_DECK_TYPE.Normal; (int)deck_type < 112; deck_type++)
		{
			if (fcSingleton<fcDataManager>.Instance._other_data.EnableBattlePointUseDeckType(deck_type))
			{
				int temp = p_skill_controller.GetSkillDeckBattlePoint(deck_type);
				if (temp > battle_point)
				{
					battle_point = temp;
					best_deck_type = deck_type;
				}
			}
		}

		return battle_point;
	}

	public int GetAngleStoneScore()
	{
		int score = 0;
		int point = 0;
		foreach (fcSkill skill in p_skill_list.Values)
		{
			// Each skill adds grade point times skill level plus a fixed amount per reinforcement
			// level; point 10, level 5, amount 2 and reinforcement 3 give 56.
			point = fcSingleton<fcDataManager>.Instance._other_data.GetEndlessDungeonAngelstonePoint(skill.p_skill_grade);
			score += point * skill.p_skill_level;
			score += fcSingleton<fcDataManager>.Instance._other_data._angelstone_point_add_reinforce_value * skill.p_reinforce_level;
		}
		return score;
	}

	public string GetUseSkillMessage( int skill_key)
	{
		// Empty when there is no AI file or no entry for the skill.
		if (_ai_info == null)
		{
			return string.Empty;
		}

		fcSkillEnableInfo skill_info = _ai_info.FindSkillEnableInfo(skill_key);
		if (skill_info == null)
		{
			return string.Empty;
		}
		return skill_info.use_message;
	}

	// 캐릭터가 Hide 상태 값을 설정해 준다.
	public void SetHide(bool is_my_team, bool set)
	{
		// 같은 팀원이거나, 플레이어가 관전모드(Protected)일 때 일 경우
		if (is_my_team || fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer)
		{
			// Allies and observers see a fade of the whole object; for enemies every direct child
			// is switched off or back on.
			if (set)
			{
				fcTimer_CharacterAlpha.Begin(m_GameObject, 0.5f, 0.4f);
			}
			else
			{
				fcTimer_CharacterAlpha_Return.Begin(m_GameObject, 0.3f, 1.0f);
			}
		}
		else	// 다른 팀일 경우
		{
			foreach (Transform child in m_GameObject.transform)
			{
				if (set)
				{
					child.gameObject.SetActive(false);
				}
				else
				{
					child.gameObject.SetActive(true);
				}
			}
		}
	}
}
