using UnityEngine;
using SOLRABEX;
using System;
using System.Collections.Generic;
using System.Text;
using fcDataManager_Client;

//	☆☆ ---------- 스킬 데이터 테이블 ---------- ☆☆
//	DB명: Common_Game_Skill.xml
//	<summary>
//	해당 스킬은 클라이언트에서는 표시만 하고 모든 동작은 서버에서만 할것.	☆★☆★
//	즉, 보스가 스킬 패턴을 사용할 경우 서버가 계산하여 몬스터가 어떻게
//	동작해야 할지 클라이언트로 패킷전송.
//	</summary>
public class fcDataInfoSkill : fcDataInfoBase
{
	public fcE_SKILL_TYPE			_skill_type;				// 타입
	public fcE_CHARACTER_TYPE		_character_type;			// 캐릭터 타입
	public bool						_is_long_attack;			// 원거리(true), 근거리(false)
	public bool						_is_use_bullet;				// 이 스킬이 투사체를 사용하는 스킬인가?
	public bool						_is_summon_skill;			// 서머너 소환 스킬인지 확인하기 위한 변수
	public int						_use_mana;					// 사용 마나량
	public float					_cooltime;					// 쿨타임
	public float					_attack_speed = 1f;			// 공격 속도
	public float					_set_attack_time;			// 스킬(ani) 동작 시작 후 공격 받는 시간
	public float					_attack_time;				// 스킬(ani) 동작 시작 후 크리티컬 시스템을 사용하지 않는 순수 공격 받는 시간
	public int						_damage_value;				// 기본 요구 스텟값
	public int						_damage_value_level;		// 요구 스텟값 레벨 증가량
	public int						_damage_rate;				// 기본 요구 스텟 비율
	public int						_damage_rate_grade;			// 요구 스텟 비율 등급 증가량
	public float					_add_grade_rate;			// 요구 스텟 비율 등급 증가 비율
	public int						_trancendence_damage_value;	// 초월 등급에 따른 기본 요구 스텟값 (5성 초과분부터 적용됨)
	public int						_run_rate;					// 발동 확률 (첫타 발동에만 적용됨)
	public float					_distance;					// 스킬 제한 거리
	public float					_damage_range;				// 스킬이 속해있는 범위
	public float					_ready_time;				// 준비 시간
	public float					_force_move_target;			// 강제 이동 대상 거리
	public float					_param1;					// 사거리 타입에서는 스킬 대미지 적용 타입으로 사용 (0, 1, 2)
																// 타겟 타입에서는 스킬 대미지 적용 타입으로 사용 (3, 4)
																// 강제이동 타입에서는 강제이동된 대상 보호치의 적용 타입으로 사용 (1, 2, 3, 4)
																// 근거리/원거리: 0인 경우 동작, 1 이상인 경우 {param_1}만큼 원거리 스킬 동작
	public float					_param2;					// 사거리 타입에서는 스킬 대미지 최대값으로 사용 (0 이상 1 이하)
	public int						_order;						// DB에 입력된 순서 값을 저장한다.
	public List<int>				_group_index = new List<int>();	// 스킬 그룹 인덱스
	public fcE_Effect_Height_Pos_Type	_hit_effect_height_pos_type;// 피격 이펙트 height 위치 오프셋 타입
	public fcE_Effect_Distance_Pos_Type	_hit_effect_distance_pos_type = fcE_Effect_Distance_Pos_Type.Bound;	// 피격 이펙트 distance 위치 오프셋 타입
	public bool						_is_ready_skill;			// 준비 동작을 타입으로 통해 알수 없는 경우 사용
	public string					_ani_name = string.Empty;	// 스킬에서 사용하는 ani 동작명
	public string					_wait_ani_name = string.Empty;	// '준비' 스킬에서 사용하는 대기 ani 동작명
	public string					_hitEffect = string.Empty;	// 피격 이펙트 경보
	public float					_skill_effect_time;			// 스킬 이펙트 유지 시간
	public int						_buy_gold;					// 구매에 필요한 골드
	public bool						_is_buy_carat;				// 캐럿 상점에서 구매하는 스킬인가?
	public bool						_show_guideline;			// 가이드 라인 표시
	public bool						_show_shop;					// 상점 표시
	public string					_line_shader = string.Empty;// 가이드 라인에 적용할 쉐이더명
	public string					_skill_effect = string.Empty;// 스킬 이펙트
	public fcDataBullet				_bullet_info = new fcDataBullet();	// 투사체 (화살, 총알 등...)
	public List<string>				_hit_sound_name_list = new List<string>();	// 히트 사운드 리스트
	private bool					_is_hide_skill;				// 숨김 스킬(실제 보여주지 않지만 대미지만 주는 스킬)
	public string					_icon_name;					// 아이콘 경보
	public bool						_is_move_my_self;			// 시전자 본인이 이동하는가?(돌진, 텔레포트 스킬)
	public bool						_is_loop_skill;				// 반복 스킬인가(돌진, 전진 이동 스킬)
	public bool						_is_immediately_run;		// 메시지 받자마자 즉시 실행하는 스킬(왕자 파이어볼, 로우프로파일 등...)
	public bool						_is_use_target;				// 타겟이 사용되는지 타입을 통해서만 할수 없는 경우 대비
	public bool						_is_range_skill;			// 범위 스킬인지 타입을 통해서만 할수 없는 경우 대비
	public bool						_is_change_target_dir;		// 타겟에 따라 방향을 변경하는가?
	public bool						_is_reverse_target_dir;		// 타겟의 반대 방향으로 실행하는가?
	public bool						_is_drop_mission;			// 드랍 미션 사용 여부
	public bool						_is_pvp;					// PVP인가..
	public bool						_is_cc_ignore;				// CC 면역 스킬 여부
	public bool						_is_change_pvp;				// PVP용 스킬에서 설정을 달라지게 하는 스킬
	public fcE_ITEM_SKILLSTONE_TYPE	_item_skillstone_type;		// 스킬석 타입
	public List<fcDataInfoAbnormal>	_abnormal_list = new List<fcDataInfoAbnormal>();		// 가지고 있는 이상 상태 리스트
	public List<fcDataInfoMission>	_drop_mission_list = new List<fcDataInfoMission>();		// 드랍 5종 미션 리스트
	public List<fcE_RANDOMSHOP_BUY_TYPE>	_drop_random_shop_list = new List<fcE_RANDOMSHOP_BUY_TYPE>();		// 드랍 캐쉬 미션 리스트
	// 이상 상태 중 발동 조건에 해당하는 서브 이상 상태 리스트
	public List<fcDataInfoAbnormal> _sub_apply_condition_abnormal_list = new List<fcDataInfoAbnormal>();
	private int						_skill_attribute;			// 속성

	public bool p_is_hide_skill
	{
		get
		{
			return _is_hide_skill;
		}
	}

	public bool p_is_teleport
	{
		get
		{
			// A teleport is a self-moving RangeMoving skill whose bullet speed is exactly 0; with
			// any nonzero speed it counts as a dash instead.
			return (_skill_type == fcE_SKILL_TYPE.RangeMoving && _is_move_my_self && _bullet_info._bullet_speed == 0f);
		}
	}

	public bool p_apply_condition_skill
	{
		get
		{
			return (_sub_apply_condition_abnormal_list.Count > 0) ? true : false;
		}
	}

	public bool p_is_drop_show
	{
		get
		{
			return (_drop_mission_list.Count > 0 || _drop_random_shop_list.Count > 0);
		}
	}

	//--------------------------------------------------------------------------------------------

	public bool IsAttribute(fcE_SKILL_ATTRIBUTE value)
	{
		// This is true when any bit of the given flag is set. Flags are only ever OR-ed in and
		// never cleared, so calling Load or the after-load steps again keeps the old markers.
		return ((this._skill_attribute & (int)value) > 0);
	}

	//--------------------------------------------------------------------------------------------

	public void SetAttribute(fcE_SKILL_ATTRIBUTE value)
	{
		_skill_attribute |= (int)value;
	}

	//--------------------------------------------------------------------------------------------

	public override bool Load(fcDataSheet dataSheet)
	{
		if (!base.Load(dataSheet))
			return false;

		string s = string.Empty;

		// 스킬석 타입
		if (!dataSheet.GetData<string>("ItemSkillStoneType", ref s, false))
		{
			return false;
		}
		else
		{
			_item_skillstone_type = fcDataType.GetItemSkillStoneType(s);
		}

		// 스킬 타입
		if (!dataSheet.GetData<string>("SkillType", ref s, false))
		{
			return false;
		}
		else
		{
			_skill_type = fcDataType.GetSkillType(s);
		}

		// 캐릭터 타입 (근거리: 전사, 암살자, 원거리: 왕자, 넉사, 하이서머너)
		if (!dataSheet.GetData<string>("CharacterType", ref s, false))
		{
			return false;
		}
		else
		{
			_character_type = fcDataType.GetCharacterType(s);
		}

		// 서머너 소환 스킬
		if (!dataSheet.GetData<bool>("SummonSkill", ref _is_summon_skill, false))
		{
			return false;
		}

		// 원거리 스킬
		if (!dataSheet.GetData<bool>("IsLongAttack", ref _is_long_attack, false))
		{
			return false;
		}

		// 투사체 사용 스킬
		if (!dataSheet.GetData<bool>("IsUseBullet", ref _is_use_bullet, false))
		{
			return false;
		}

		// 사용 마나량
		if (!dataSheet.GetData<int>("UseMana", ref _use_mana, false))
		{
			return false;
		}

		// 쿨타임
		if (!dataSheet.GetData<float>("Cooltime", ref _cooltime, false))
		{
			return false;
		}

		// 스킬 공격 속도
		if (!dataSheet.GetData<float>("AttackSpeed", ref _attack_speed, false))
		{
			return false;
		}

		// 스킬 동작 시간 중 공격 받는 시간
		if (!dataSheet.GetData<float>("SetAttackTime", ref _set_attack_time, false))
		{
			return false;
		}
		else
		{
			// Times read before this point are divided by the attack speed read just above, so
			// AttackSpeed must be loaded first; e.g. 0.6 at speed 1.5 gives 0.4. A speed of 0
			// gives infinity rather than an exception, since this is float division.
			_set_attack_time /= _attack_speed;
		}

		// 스킬 동작 시간 중 실제 데미지 처리 시간
		if (!dataSheet.GetData<float>("AttackTime", ref _attack_time, false))
		{
			return false;
		}
		else
		{
			// Same scaling as the set attack time: the pure hit time shrinks as attack speed
			// grows, and it relies on AttackSpeed having been read before it.
			_attack_time /= _attack_speed;
		}

		// 기본 요구 스탯 값
		if (!dataSheet.GetData<int>("DamageValue", ref _damage_value, false))
		{
			return false;
		}

		// 요구 스탯 값 레벨 증가량
		if (!dataSheet.GetData<int>("DamageValueLevel", ref _damage_value_level, false))
		{
			return false;
		}

		// 기본 요구 스탯 비율 값
		if (!dataSheet.GetData<int>("DamageRate", ref _damage_rate, false))
		{
			return false;
		}

		// 요구 스탯 비율 등급 증가량
		if (!dataSheet.GetData<int>("DamageRateGrade", ref _damage_rate_grade, false))
		{
			return false;
		}

		// 요구 스탯 비율 등급 증가 비율
		if (!dataSheet.GetData<float>("AddGradeRate", ref _add_grade_rate, false))
		{
			return false;
		}

		// 초월 등급에 따른 요구 스탯값 증가량
		if (!dataSheet.GetData<int>("TrancendenceDamageValue", ref _trancendence_damage_value, false))
		{
			return false;
		}

		// 발동 확률
		if (!dataSheet.GetData<int>("RunRate", ref _run_rate, false))
		{
			return false;
		}

		// 스킬 제한 거리
		if (!dataSheet.GetData<float>("Distance", ref _distance, false))
		{
			return false;
		}

		// 스킬 적용 범위 거리
		if (!dataSheet.GetData<float>("DamageRange", ref _damage_range, false))
		{
			return false;
		}

		// 범위 스킬인가?
		if (_damage_range > 0f)
		{
			_is_range_skill = true;
		}

		// 준비 시간
		if (!dataSheet.GetData<float>("ReadyTime", ref _ready_time, false))
		{
			return false;
		}

		// 강제 이동 대상 거리
		if (!dataSheet.GetData<float>("ForceMoveTarget", ref _force_move_target, false))
		{
			return false;
		}

		// 파라미터 1, 2
		if (!dataSheet.GetData<float>("Param1", ref _param1, false))
		{
			return false;
		}
		if (!dataSheet.GetData<float>("Param2", ref _param2, false))
		{
			return false;
		}

		// DB에 입력된 순서값
		if (!dataSheet.GetData<int>("Order", ref _order, false))
		{
			return false;
		}

		// 스킬 그룹 인덱스
		if (!this.LoadGroupIndex(dataSheet, "GroupIndex", ref _group_index, true))
		{
			return false;
		}

		// 구매에 필요한 골드
		if (!dataSheet.GetData<int>("BuyGold", ref _buy_gold, false))
		{
			return false;
		}

		// 구매에 필요한 캐럿인가?
		if (!dataSheet.GetData<bool>("IsBuyCarat", ref _is_buy_carat, false))
		{
			return false;
		}

		// 상점 표시 여부
		if (!dataSheet.GetData<bool>("ShowShop", ref _show_shop, false))
		{
			return false;
		}

		// 가이드 라인 표시 여부
		if (!dataSheet.GetData<bool>("ShowGuideline", ref _show_guideline, false))
		{
			return false;
		}

		// ani명
		if (!dataSheet.GetData<string>("Ani", ref _ani_name, false))
		{
			return false;
		}

		// wait ani명
		if (!dataSheet.GetData<string>("WaitAni", ref _wait_ani_name, false))
		{
			return false;
		}

		// 피격 효과
		if (!dataSheet.GetData<string>("HitEffect", ref _hitEffect, false))
		{
			return false;
		}

		// 피격 이펙트 height 위치 오프셋 타입
		s = string.Empty;
		// The same buffer is reused for every string column, so it is reset first. An empty cell
		// keeps the field's current value, and an unknown name falls back to Center.
		if (!dataSheet.GetData<string>("HitEffectHeightPosType", ref s, false))
		{
			return false;
		}
		else if (s.Length > 0)
		{
			try
			{
				_hit_effect_height_pos_type = (fcE_Effect_Height_Pos_Type)Enum.Parse(typeof(fcE_Effect_Height_Pos_Type), s, true);
			}
			catch (ArgumentException)
			{
				_hit_effect_height_pos_type = fcE_Effect_Height_Pos_Type.Center;
			}
		}

		// 피격 이펙트 distance 위치 오프셋 타입
		s = string.Empty;
		// An empty cell keeps the declared default, Bound; an unparsable name also falls back to
		// Bound.
		if (!dataSheet.GetData<string>("HitEffectDistancePosType", ref s, false))
		{
			return false;
		}
		else if (s.Length > 0)
		{
			try
			{
				_hit_effect_distance_pos_type = (fcE_Effect_Distance_Pos_Type)Enum.Parse(typeof(fcE_Effect_Distance_Pos_Type), s, true);
			}
			catch (ArgumentException)
			{
				_hit_effect_distance_pos_type = fcE_Effect_Distance_Pos_Type.Bound;
			}
		}

		// 스킬 이펙트
		if (!dataSheet.GetData<string>("SkillEffect", ref _skill_effect, false))
		{
			return false;
		}

		// 스킬 이펙트 유지 시간
		if (!dataSheet.GetData<float>("SkillEffectTime", ref _skill_effect_time, false))
		{
			return false;
		}

		// 가이드 라인 쉐이더명
		if (!dataSheet.GetData<string>("LineShader", ref _line_shader, false))
		{
			return false;
		}

		// 투사체
		if (!_bullet_info.Load(dataSheet, true))
		{
			return false;
		}

		// 히트 사운드 리스트
		if (!dataSheet.GetData<string>("HitSoundMain", ref s, false))
		{
			return false;
		}
		else if (s.Length > 0)
		{
			_hit_sound_name_list = s.GetSplitStringList();
		}

		// 아이콘명
		if (!dataSheet.GetData<string>("Icon", ref _icon_name, false))
		{
			return false;
		}

		// CC 면역 여부
		if (!dataSheet.GetData<bool>("CC_Ignore", ref _is_cc_ignore, false))
		{
			return false;
		}

		// 스킬 타입에 따른 보정
		switch (_skill_type)
		{
			case fcE_SKILL_TYPE.Aura:
				_is_immediately_run = true;
				break;
			case fcE_SKILL_TYPE.Position:
			case fcE_SKILL_TYPE.Range:
				_is_ready_skill = true;
				_is_change_target_dir = true;
				break;
			case fcE_SKILL_TYPE.RangeMoving:
				_is_ready_skill = true;

				_is_immediately_run = true;	// (돌진, 이동시 공격(유성)) 스킬인 경우. (투사체를 사용한다 하더라도 즉시 실행을 사용함)

				if (!_is_use_bullet)
				{
					_is_move_my_self = true;    // (돌진 스킬, 원거리 텔레포트 이동 스킬)
				}
				// The loop flag follows the move flag, so a RangeMoving skill that uses a bullet
				// never loops.
				_is_loop_skill = _is_move_my_self; // (돌진 스킬) 돌진인 경우 계속 이동해야 하기때문에 루프 스킬이 인식되도록 함.

				_is_change_target_dir = true;
				break;
			case fcE_SKILL_TYPE.MovingShoot:
				_is_immediately_run = true;

				_is_ready_skill = true;
				_is_change_target_dir = true;
				_is_move_my_self = true;	// 이동하면서 공격하는 스킬인 경우
				if (_is_use_bullet)			// 투사체를 사용하는 스킬인 경우
				{
					_is_reverse_target_dir = true;	// 이동하는 시전자 방향만큼 반대로 투사체 방향을 이동시킴...
				}
				break;
			case fcE_SKILL_TYPE.Rush:
				_is_loop_skill = true;
				_is_use_target = true;
				_is_move_my_self = true;
				break;
			case fcE_SKILL_TYPE.ForceMove:
				// 단일 대상(당기기, 밀기)인 경우만 타겟 설정하도록 함..
				if (_param1 == (float)fcE_ForceMove_Type.Pull_Single ||
					_param1 == (float)fcE_ForceMove_Type.Push_Single)
				{
					_is_use_target = true;
					_is_range_skill = false;	// 단일 타입인 경우 범위 스킬이 아님...
				}

				// 타겟 사용 여부에 따라 기생자처럼 방향을 바꾸도록함....
				_is_change_target_dir = _is_use_target;
				break;
			case fcE_SKILL_TYPE.Target:
				_is_use_target = true;
				_is_change_target_dir = true;
				break;
		}

		return true;
	}

	//--------------------------------------------------------------------------------------------

	public override bool Load_Trans(fcDataSheet dataSheet, bool load_text = true)
	{
		Load_Trans_String(dataSheet, "Name", ref _name_key, ref _name, load_text);

		return true;
	}

	//--------------------------------------------------------------------------------------------

	public void AddSubApplyConditionAbnormalList(ref List<fcDataInfoAbnormal> abn_list)
	{
		// Entries whose own and self apply types are both None are skipped along with all of their
		// subs. Only one sub level is scanned, and the same entry may be added more than once
		// across calls.
		foreach (fcDataInfoAbnormal data_abn in _abnormal_list)
		{
			if (data_abn._apply_type != fcE_ABNORMAL_TYPE.None ||
				data_abn._my_apply_type != fcE_ABNORMAL_TYPE.None)
			{
				abn_list.Add(data_abn);

				foreach (fcDataInfoAbnormal sub_data_abn in data_abn._sub_abnormal_list)
				{
					if (sub_data_abn._apply_type != fcE_ABNORMAL_TYPE.None ||
						sub_data_abn._my_apply_type != fcE_ABNORMAL_TYPE.None)
					{
						abn_list.Add(sub_data_abn);
					}
				}
			}
		}
	}

	//--------------------------------------------------------------------------------------------

	/// <summary>
	/// 기본 소환몬스터에서 초기 설정한 스킬의 속성을 외부 스킬에 적용시킬때 사용하는 함수
	/// </summary>
	private void SetAttributeSkill(fcDataInfoSkill base_skill)
	{
		foreach (fcDataInfoAbnormal data_abn in _abnormal_list)
		{
			_SetAttributeAbnormal(data_abn, base_skill);
		}
	}

	//--------------------------------------------------------------------------------------------

	/// <summary>
	/// 기본 소환몬스터에서 초기 설정한 이상상태 속성을 외부 스킬에 적용시킬때 사용하는 함수
	/// </summary>
	private void _SetAttributeAbnormal(fcDataInfoAbnormal data_abnormal, fcDataInfoSkill base_skill)
	{
		// Each abnormal type maps to at most one attribute bit on base_skill; sub-abnormals are
		// then walked recursively.
		if (data_abnormal._abnormal_type == fcE_ABNORMAL_TYPE.Poison)
		{
			base_skill.SetAttribute(fcE_SKILL_ATTRIBUTE.Poison);
		}
		else if (data_abnormal._abnormal_type == fcE_ABNORMAL_TYPE.Bleeding)
		{
			base_skill.SetAttribute(fcE_SKILL_ATTRIBUTE.Bleeding);
		}
		else if (data_abnormal._abnormal_type == fcE_ABNORMAL_TYPE.Burn)
		{
			base_skill.SetAttribute(fcE_SKILL_ATTRIBUTE.Burn);
		}
		else if (data_abnormal._abnormal_type == fcE_ABNORMAL_TYPE.Curse)
		{
			base_skill.SetAttribute(fcE_SKILL_ATTRIBUTE.Curse);
		}
		else if (data_abnormal._abnormal_type == fcE_ABNORMAL_TYPE.Summon)
		{
			// For Summon, _value holds a character key. The attributes of that character's base
			// skills, taken from the PvP or normal list to match this skill, are merged into
			// base_skill. A summon chain that leads back to itself would recurse without end.
			fcDataInfoCharacter data_info_character = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(data_abnormal._value, fcE_DATAINFO_TYPE.Character);
			if (data_info_character != null)
			{
				List<fcDataInfoSkill> base_skill_list = (_is_pvp == true) ? data_info_character._base_pvp_skill_list : data_info_character._base_skill_list;

				foreach (fcDataInfoSkill data_skill in base_skill_list)
				{
					data_skill.SetAttributeSkill(base_skill);
				}
			}
		}

		foreach (fcDataInfoAbnormal data_abnormal_temp in data_abnormal._sub_abnormal_list)
		{
			_SetAttributeAbnormal(data_abnormal_temp, base_skill);
		}
	}

	//--------------------------------------------------------------------------------------------

	public override bool DoAfterLoad()
	{
		// Ultimate is the only stone type kept from the table; every other value is replaced by
		// Passive, Summon or Active, in that priority order.
		if (_item_skillstone_type != fcE_ITEM_SKILLSTONE_TYPE.Ultimate)
		{
			if (_skill_type == fcE_SKILL_TYPE.Passive)
			{
				_item_skillstone_type = fcE_ITEM_SKILLSTONE_TYPE.Passive;
			}
			else if (_is_summon_skill)
			{
				_item_skillstone_type = fcE_ITEM_SKILLSTONE_TYPE.Summon;
			}
			else
			{
				_item_skillstone_type = fcE_ITEM_SKILLSTONE_TYPE.Active;
			}
		}

		// Target, range and single markers are set only for Active stones, and the tooltip reads
		// them only for Active.
		if (_item_skillstone_type == fcE_ITEM_SKILLSTONE_TYPE.Active)
		{
			if (_is_use_target == true)
			{
				this.SetAttribute(fcE_SKILL_ATTRIBUTE.TargetSkill);
			}
			else
			{
				this.SetAttribute(fcE_SKILL_ATTRIBUTE.NoneTargetSkill);
			}

			if (_damage_range > 0f)
			{
				// 강제이동 중 단일 밀기 타입은 단일...
				if (_skill_type == fcE_SKILL_TYPE.ForceMove && _param1 == (float)fcE_ForceMove_Type.Push_Single)
				{
					this.SetAttribute(fcE_SKILL_ATTRIBUTE.SingSkill);
				}
				else
				{
					this.SetAttribute(fcE_SKILL_ATTRIBUTE.RangeSkill);
				}
			}
			else
			{
				this.SetAttribute(fcE_SKILL_ATTRIBUTE.SingSkill);
			}
		}

		// Only non-PvP skills are registered in the shared stone-type and drop lists.
		if (_is_pvp == false)
		{
			fcSingleton<fcDataManager>.Instance._other_data.AddSkillstoneTypeList(this);

			fcSingleton<fcDataManager>.Instance._other_data.AddDropSkillList(this);
		}

		return true;
	}

	//--------------------------------------------------------------------------------------------

	public override bool DoSubAfterLoad()
	{
		// This runs after every entry has finished DoAfterLoad, so referenced characters and their
		// skill lists already exist when looked up.
		this.AddSubApplyConditionAbnormalList(ref _sub_apply_condition_abnormal_list);

		// 소환 몬스터 속성을 부모 몬스터에서 가져 온다.
		foreach (fcDataInfoAbnormal data_abnormal in _abnormal_list)
		{
			if (data_abnormal._abnormal_type == fcE_ABNORMAL_TYPE.Summon)
			{
				fcDataInfoCharacter data_info_character = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(data_abnormal._value, fcE_DATAINFO_TYPE.Character);
				if (data_info_character == null)
					continue;

				if (data_info_character.p_is_skill_monster == true)
				{
					List<fcDataInfoSkill> base_skill_list = (_is_pvp == true) ? data_info_character._base_pvp_skill_list : data_info_character._base_skill_list;

					foreach (fcDataInfoSkill data_skill in base_skill_list)
					{
						data_skill.AddSubApplyConditionAbnormalList(ref _sub_apply_condition_abnormal_list);

						// A single-target skill that summons a monster with a ranged base skill
						// also gains the Range marker, so both markers can be set at once.
						if (this.IsAttribute(fcE_SKILL_ATTRIBUTE.SingSkill) == true && 
							data_skill._damage_range > 0f)
						{
							this.SetAttribute(fcE_SKILL_ATTRIBUTE.RangeSkill);
						}
					}
				}
			}
			else if (data_abnormal._abnormal_type == fcE_ABNORMAL_TYPE.Hide)
			{
				_is_hide_skill = true;
			}
		}

		// The attributes of this skill's own abnormals are applied to itself only for character
		// types whose numeric value is below 4.
		if ((int)_character_type < 4)
		{
			this.SetAttributeSkill(this);
		}

		// 미션 드랍 정렬.
		// 1. 스테이지 레벨, 2. 미션 인덱스.
		_drop_mission_list.Sort(delegate(fcDataInfoMission x, fcDataInfoMission y)
		{
			int compare = x._stage_level.CompareTo(y._stage_level);
			if(compare == 0)
			{
				return x._mission_index.CompareTo(y._mission_index);
			}
			return compare;
		});

		return true;
	}

	//--------------------------------------------------------------------------------------------

	public string ToGameText_Skill(int hero_level, fcSkill skill, out string title_text)
	{
		// 스킬정보가 없을때는 Default 값을 적용한다
		int skill_level = 1;
		int skill_grade = 1;
		int reinforce_level = 0;

		// A null skill falls back to level 1, grade 1 and no reinforcement.
		if (skill != null)
		{
			skill_level = skill.p_skill_level;
			skill_grade = skill.p_skill_grade;
			reinforce_level = skill.p_reinforce_level;
		}

		return this.ToGameText_Skill(hero_level, skill_level, skill_grade, reinforce_level, out title_text);
	}

	//--------------------------------------------------------------------------------------------

	public string GetEmoticonName()
	{
		StringBuilder sb = new StringBuilder();

		sb.Append(_name);

		if (this.IsAttribute(fcE_SKILL_ATTRIBUTE.Poison))
		{
			sb.Append("[9ecf47]" + fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Poison) + "[-]");
		}
		if (this.IsAttribute(fcE_SKILL_ATTRIBUTE.Bleeding))
		{
			sb.Append("[ff5d5d]" + fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Blood) + "[-]");
		}
		if (this.IsAttribute(fcE_SKILL_ATTRIBUTE.Burn))
		{
			sb.Append("[Ffa53c]" + fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Burn) + "[-]");
		}
		if (this.IsAttribute(fcE_SKILL_ATTRIBUTE.Curse))
		{
			sb.Append("[c470ff]" + fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Curse) + "[-]");
		}

		return sb.ToString();
	}

	//--------------------------------------------------------------------------------------------

	/// <summary>
	/// 스킬 그레이드에 의해 변경된 Damage Rate값을 가지고 온다.
	/// </summary>
	public int GetDamageRate(int skill_grade)
	{
		int _base_damage_rate_grade = this._damage_rate_grade;

		int _temp_skill_grade = skill_grade;
		if (skill_grade > 6)
			_temp_skill_grade = 6;

		if (_temp_skill_grade >= 5)
		{
			// From grade 5 up, the grade increment grows by _add_grade_rate once per grade above
			// 4; e.g. rate 0.1 at grade 6 gives 0.2, so an increment of 10 becomes 12.
			float _add_rate = this._add_grade_rate * ((_temp_skill_grade - 5) + 1);
			float _add_damage = _base_damage_rate_grade * _add_rate;
			// The bonus is truncated toward zero, so small increments can gain nothing; e.g. 4 *
			// 0.2 = 0.8 adds 0.
			_base_damage_rate_grade += (int)_add_damage;
		}

		// Worked example: rate 100, increment 10, add rate 0.1, grade 6: the increment becomes 12,
		// and 100 + 5 * 12 = 160. Grades above 6 are clamped to 6, so transcendence never raises
		// the rate.
		return this._damage_rate + (_temp_skill_grade - 1) * _base_damage_rate_grade;
	}

	//--------------------------------------------------------------------------------------------

	/// <summary>
	/// 스킬 레벨, 스킬 그레이드에 의해 변경된 Damage Value값을 가지고 온다.
	/// </summary>
	public int GetDamageValue(int skill_level, int skill_grade)
	{
		int value_base = this._damage_value;
		if (skill_grade > 6)
		{
			// Only grades above 6 add the transcendence value, once per extra grade; e.g. grade 8
			// adds it twice. The level term then adds _damage_value_level for every level above 1.
			value_base += (skill_grade - 6) * this._trancendence_damage_value;
		}
		return value_base + (skill_level - 1) * this._damage_value_level;
	}

	//--------------------------------------------------------------------------------------------

	public string ToGameText_Skill(int hero_level, int skill_level, int skill_grade, int reinforce_level, out string title_text, bool remove_title = false)
	{
		var sb = new StringBuilder();

		if (remove_title == false)
		{
			// 스킬 타이틀
			title_text = "Lv." + skill_level + " " + this.GetEmoticonName();

			// 스킬 타입 (스킬석 타입, 타겟/범위)
			string type_text = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Tool_Tip_Type", true);
			type_text = type_text.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SKILLSTONE_TYPE_" + _item_skillstone_type.ToString(), true));
			if (_item_skillstone_type == fcE_ITEM_SKILLSTONE_TYPE.Active)
			{
				string use_text = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Tool_Tip_Use_Target_Use_Range", true);
				if (IsAttribute(fcE_SKILL_ATTRIBUTE.TargetSkill))
				{
					use_text = use_text.Replace("{UseTarget}", fcSingleton<fcGameText>.Instance.GetText("GT_Target", true));
				}
				else
				{
					use_text = use_text.Replace("{UseTarget}", fcSingleton<fcGameText>.Instance.GetText("GT_NonTarget", true));
				}

				if (IsAttribute(fcE_SKILL_ATTRIBUTE.RangeSkill))
				{
					use_text = use_text.Replace("{UseRange}", fcSingleton<fcGameText>.Instance.GetText("GT_Range", true));
				}
				else
				{
					use_text = use_text.Replace("{UseRange}", fcSingleton<fcGameText>.Instance.GetText("GT_Single", true));
				}

				type_text = type_text + " " + use_text;
			}
			sb.Append(type_text + "\n");

			if (_skill_type != fcE_SKILL_TYPE.Passive)
			{
				string useManaType = fcSingleton<fcGameText>.Instance.GetText("GT_Mana_Name_" + _character_type.ToString(), true);

				if (_use_mana == 0)
				{
					string text_msg = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_HERO_MANA_COST_NONE", true);
					text_msg = text_msg.Replace("{Type}", useManaType);
					// The mana line is built in fcGameText's shared temp buffer, then read from
					// p_temp_text after the cooltime is substituted, so these calls must stay in
					// this order. A negative cost is shown as a positive amount with the SUB text.
					fcGameText.Replace("GT_Use_Mana", "{name}", text_msg);
				}
				else if (_use_mana < 0)
				{
					string text_msg = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_HERO_MANA_COST_SUB", true);
					text_msg = text_msg.Replace("{Type}", useManaType);
					text_msg = text_msg.Replace("{Value}", (-_use_mana).ToString());
					fcGameText.Replace("GT_Use_Mana", "{name}", text_msg);
				}
				else
				{
					string text_msg = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_HERO_MANA_COST_ADD", true);
					text_msg = text_msg.Replace("{Type}", useManaType);
					text_msg = text_msg.Replace("{Value}", _use_mana.ToString());
					fcGameText.Replace("GT_Use_Mana", "{name}", text_msg);
				}

				fcGameText.Replace("{cooltime}", _cooltime.ToString());
				sb.Append(fcGameText.p_temp_text);
				sb.Append("\n");
			}
		}
		else
		{
			title_text = string.Empty;
		}

		if (_is_cc_ignore)
		{
			sb.Append(fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_CC_IGNORE", true));
			sb.Append("\n");
		}

		// 강화 레벨
		if (reinforce_level > 0)
		{
			fcOtherData.fcSkillReinforceNeedMaterial data_material = fcSingleton<fcDataManager>.Instance._other_data.GetSkillReinforceNeedMaterial(_item_skillstone_type);
			if (data_material != null)
			{
				string text_msg = string.Empty;

				// If the material gives no attack bonus, the HP line is shown instead, even when
				// the HP increase is also zero.
				if (data_material._increase_attack > 0)
				{
					text_msg = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Reinforce_Increase_Attack", true);
					text_msg = text_msg.Replace("{Value}", (reinforce_level * data_material._increase_attack).ToString());
				}
				else
				{
					text_msg = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Reinforce_Increase_Hp", true);
					text_msg = text_msg.Replace("{Value}", (reinforce_level * data_material._increase_hp).ToString());
				}

				sb.Append(text_msg);
				sb.Append("\n");
			}
		}

		//-------------------------------------------------

		// 스킬 타입 텍스트.
		string gameText = string.Empty;
		// A per-skill text keyed by _key takes priority over every type-based text below; the
		// first matching branch wins, so the order of the checks matters.
		if (fcSingleton<fcGameText>.Instance.IsHasText("GT_SKILL_TYPE_" + _key.ToString()))
		{
			gameText = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_TYPE_" + _key.ToString(), true);
		}
		else if (_skill_type == fcE_SKILL_TYPE.Aura && _damage_range == 0 && _damage_value == 0 && _distance <= 0.0f)
		{
			gameText = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_TYPE_AURA_NODAMAGE", true);
		}
		else if (_skill_type == fcE_SKILL_TYPE.Aura && _param1 > 0.0f)
		{
			gameText = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_TYPE_Aura_Param1", true);
			gameText = gameText.Replace("{Param1}", _param1.ToString("F1"));
		}
		else if (_skill_type == fcE_SKILL_TYPE.Aura && _damage_value == 0 && _damage_range > 0)
		{
			gameText = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_TYPE_AURA_NODAMAGE_Range", true);
		}
		else if (_skill_type == fcE_SKILL_TYPE.Target && _damage_value == 0)
		{
			gameText = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_TYPE_TAGET_NODAMAGE", true);
		}
		else if (_skill_type == fcE_SKILL_TYPE.Position && _damage_value == 0)
		{
			gameText = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_TYPE_Position_NODAMAGE", true);
		}
		else if (_skill_type == fcE_SKILL_TYPE.Target && _damage_range > 0)
		{
			gameText = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_TYPE_Target_DamageRange", true);
		}
		else if (_skill_type == fcE_SKILL_TYPE.RangeMoving)
		{
			// 스킬: on00x(돌진: 무대미지), 거리50 & 속도0 => 텔리포트...
			if (this.p_is_teleport)
			{
				gameText = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_TYPE_RangeMoving_Teleport", true);
			}
			// 스킬: on05x(아처 샷건, 낚시질)
			else if (_is_use_bullet)
			{
				gameText = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_TYPE_RangeMoving_LongAttack", true);
			}
			else
			{
				gameText = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_TYPE_RangeMoving", true);
			}
		}
		else if (_skill_type == fcE_SKILL_TYPE.ForceMove)
		{
			if (_param1 == (float)fcE_ForceMove_Type.Pull_Single)
			{
				gameText = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_TYPE_ForceMove_Pull_Single", true);
			}
			else if (_param1 == (float)fcE_ForceMove_Type.Pull_Range)
			{
				gameText = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_TYPE_ForceMove_Pull_Range", true);
			}
			else if (_param1 == (float)fcE_ForceMove_Type.Push_Single)
			{
				gameText = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_TYPE_ForceMove_Push_Single", true);
			}
			else if (_param1 == (float)fcE_ForceMove_Type.Push_Range)
			{
				gameText = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_TYPE_ForceMove_Push_Range", true);
			}
		}
		else
		{
			gameText = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_TYPE_" + _skill_type.ToString(), true);
		}

		// The lozenge marker is added only when the text still has content once the abnormal list
		// placeholder is removed.
		string _temp_Text = gameText.Replace("{AbnormalList}", string.Empty);
		if (_temp_Text.Length > 0)
		{
			sb.Append(fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge));
		}

		sb.Append(gameText);

		if (_force_move_target > 0f)
		{
			sb.Replace("{ForceMoveTarget}", fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_FORCE_MOVE_TARGET", true));
		}
		else
		{
			sb.Replace("{ForceMoveTarget}", string.Empty);
		}

		string temp_text = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_ATTACK_RANGE", true);
		string temp_text2 = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_ATTACK_DAMAGE", true);
		string temp_text3 = fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_ATTACK_DISTANCE", true);

		if (_damage_range > 0f)
		{
			temp_text = temp_text.Replace("{Range}", _damage_range.ToString());
		}
		else
		{
			temp_text = string.Empty;
		}

		// Grade 0 is treated as 1 so the damage formulas never use a negative grade offset.
		if (skill_grade == 0) skill_grade = 1;

		int damageValue = this.GetDamageValue(skill_level, skill_grade);
		// With a total damage value of 0 or less, the whole damage line is dropped, including the
		// rate.
		if (damageValue > 0)
		{
			if (_damage_value_level > 0)
			{
				// Values that scale with level or grade are tinted green; fixed values are shown
				// plain.
				temp_text2 = temp_text2.Replace("{DamageValue}", "[00ff00]" + damageValue + "[-]");
			}
			else
			{
				temp_text2 = temp_text2.Replace("{DamageValue}", damageValue.ToString());
			}

			int damageRate = this.GetDamageRate(skill_grade);
			if (_damage_rate_grade > 0)
			{
				temp_text2 = temp_text2.Replace("{DamageRateValue}", "[00ff00]" + damageRate + "[-]");
			}
			else
			{
				temp_text2 = temp_text2.Replace("{DamageRateValue}", damageRate.ToString());
			}
		}
		else
		{
			temp_text2 = string.Empty;
		}

		if (_distance > 0f)
		{
			temp_text3 = temp_text3.Replace("{Distance}", _distance.ToString());
		}
		else
		{
			temp_text3 = string.Empty;
		}

		sb.Replace("{AttackRange}", temp_text);
		sb.Replace("{AttackDamage}", temp_text2);
		sb.Replace("{AttackDistance}", temp_text3);

		// {WarpDistance} is filled only for self-moving RangeMoving and MovingShoot skills; any
		// other text containing it keeps the raw placeholder.
		if ((_skill_type == fcE_SKILL_TYPE.RangeMoving && _is_move_my_self) ||
			_skill_type == fcE_SKILL_TYPE.MovingShoot)
		{
			sb.Replace("{WarpDistance}", _param1.ToString());
		}

		if (sb.Length > 0)
			sb.Append("\n");

		// 스킬 타입별 이상 상태 텍스트
		if (sb.ToString().Contains("{AbnormalList}"))
		{
			StringBuilder _abnormalSb = new StringBuilder();

			foreach (fcDataInfoAbnormal data_abnormal in _abnormal_list)
			{
				if (data_abnormal.IsEnableGrade(skill_grade) == true)
				{
					if (data_abnormal._abnormal_type == fcE_ABNORMAL_TYPE.Summon)
					{
						string summon_text = string.Empty;
						if (data_abnormal.ToGameText_Summon(skill_level, skill_grade, _is_pvp, true, ref summon_text) == true)
						{
							_abnormalSb.Append(summon_text);
						}
					}
					else
					{
						_abnormalSb.Append(data_abnormal.ToGameText_Abnormal(hero_level, skill_level, skill_grade, true) + "\n");
					}
				}
			}

			sb.Replace("{AbnormalList}", _abnormalSb.ToString());
		}

		return sb.ToString();
	}

	//--------------------------------------------------------------------------------------------

	public string ToGameText_SkillMonster(int hero_level, int skill_level, int skill_grade, float summon_time)
	{
		StringBuilder sb = new StringBuilder();

		// 스킬 타입 텍스트
		if (fcSingleton<fcGameText>.Instance.IsHasText("GT_SKILL_TYPE_" + _key.ToString()))
		{
			sb.Append(fcSingleton<fcGameText>.Instance.GetText("GT_SKILL_TYPE_" + _key.ToString(), true));

			if (sb.Length > 0)
			{
				sb.Replace("{SummonTime}", summon_time.ToString("F1"));
			}
		}
		else
		{
			// Monster skills have no generic fallback: without a per-key text the result is empty.
			return string.Empty;
		}

		//-------------------------------------------------

		// 스킬 타입별 이상 상태 텍스트
		if (sb.ToString().Contains("{AbnormalList}"))
		{
			StringBuilder _abnormalSb = new StringBuilder();

			foreach (fcDataInfoAbnormal data_abnormal in _abnormal_list)
			{
				if (data_abnormal.IsEnableGrade(skill_grade) == true)
				{
					_abnormalSb.Append(fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Next_Arrow) + " " +
						data_abnormal.ToGameText_Abnormal(hero_level, skill_level, skill_grade, false) + "\n");
				}
			}

			// If no abnormal is enabled, the {AbnormalList} placeholder stays in the returned
			// text.
			if (_abnormalSb.Length > 0)
			{
				sb.Replace("{AbnormalList}", "[888888]" + _abnormalSb.ToString() + "[-]");
			}
		}

		return sb.ToString();
	}

	//--------------------------------------------------------------------------------------------

	public void AddDropMission(fcDataInfoMission data_mission)
	{
		// NonePVPZone missions are added only while that content is switched on, and guild battle
		// missions are never added.
		if (data_mission._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone &&
			fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.NonePVPZone) == false)
		{
			return;
		}

		if (data_mission._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone)
		{
			return;
		}

		// The Find uses reference equality, so the same mission object is never added twice.
		fcDataInfoMission data_info_mission = _drop_mission_list.Find(item => item == data_mission);
		if (data_info_mission == null)
		{
			// Raid missions are added only when the raid is in use for that mission key.
			if(data_mission._sub_mission_type == fcE_SUB_MISSION_TYPE.Raid &&
				fcSingleton<fcDataManager>.Instance._other_data.IsUseRaid(data_mission._key) == false)
			{
				return;
			}

			this._drop_mission_list.Add(data_mission);
		}
	}
}
