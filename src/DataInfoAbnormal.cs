/*
 * Describes one abnormal effect (buff, debuff, status or special action) loaded from a data sheet,
 * along with the enums that name effect types, icon kinds and condition kinds.
 * fcDataInfoAbnormal.Load reads a row column by column, rejects bad types, turns Param1 into a
 * number or a type list depending on the effect, and derives flags from the type. DoAfterLoad then
 * links the row to its skill and, for a few types, to sub-abnormal rows, preferring PVP versions
 * for PVP rows. DoSubAfterLoad fills in default grade bounds. The ToGameText methods build tooltip
 * text by filling placeholders in game-text templates, using the static helpers to format stat
 * values and percentages.
 */
#pragma warning disable 0219


/// <summary>
/// 공용 Define
/// </summary>

// 이상(Abnormal) 효과 타입
public enum fcE_ABNORMAL_TYPE
{
	/// <summary>
	/// Load rejects both None and Count, so a row must name a real effect; Count marks the end of
	/// the list. Members are also turned into text keys with ToString, as in
	/// "GT_ITEM_ABNORMAL_TYPE_" plus the name, so renaming one changes which game text is found.
	/// </summary>
	None	=	0,

	/// <summary>
	/// ConvertAbnormalToStat maps each Inc/Dec pair to a single character stat. Load sets
	/// _is_minus_value only on the Dec member, and DecMoveSpeed also counts as crowd control.
	/// </summary>
	IncMoveSpeed,
	DecMoveSpeed,

	IncAttack,
	DecAttack,

	IncAttackSpeed,
	DecAttackSpeed,

	IncDefense,
	DecDefense,

	IncPoisonResistance,
	DecPoisonResistance,

	IncBleedingResistance,
	DecBleedingResistance,

	IncBurnResistance,
	DecBurnResistance,

	IncCurseResistance,
	DecCurseResistance,

	/// <summary>
	/// From CriticalChance through DecBattlezoneDamage, each member maps one-to-one to the stat of
	/// the same name in ConvertAbnormalToStat, and Load sets no flags for them.
	/// </summary>
	CriticalChance, //< 치명 확률
	CriticalDamage, //< 치명 데미지
	AddDamage,	//< 추가 데미지   몬스터와 충돌해서 발생하는 데미지도 몬스터의 Attack에 비례합니다. 이것 때문에 몬스터의 Attack값이 작음
	BossAddDamage,	//< 보스 추가 데미지
	NormalEvade,	//< 일반 회피
	DecSkillCooltime,	//< 스킬 쿨타임 감소
	DecBossDamage,	//< 보스 데미지 감소
	DecShortDamage,	//< 근거리 데미지 감소
	DecLongDamage,	//< 원거리 데미지 감소
    DecCCAbnormalTime,  //< 군중제어 감소
    HP,			//< HP
	Mana,		//< Mana
	RecoveryMana,	//< 마나재생
	DecUseMana,		//< 마나소비 감소
	PotionDropRate,	//< 포션 드롭률
	PotionRecoveryHp,	//< 포션 체력회복량

	DefensePenetration,	//< 방어력 관통
	CriticalChanceResistance,	//< 치명확률 저항
	CriticalDamageResistance,	//< 치명데미지 저항
	PoisonAddDamage,	//< 중독 추가데미지
	BleedingAddDamage,	//< 출혈 추가데미지
	BurnAddDamage,		//< 화상 추가데미지
	CurseAddDamage,		//< 저주 추가데미지

	AddHeroDamage,		//< 대전 추가 데미지
	DecHeroDamage,		//< 대전 감소 데미지
	AddBattlezoneDamage,//< 전투지역 추가 데미지
	DecBattlezoneDamage,//< 전투지역 감소 데미지

	/// <summary>
	/// Load marks all six of these, Snare through Ice, as both crowd-control and character-disable
	/// effects.
	/// </summary>
	Snare,		//< 속박 : Agent 연동
	Blind,		//< 암흑 : Agent 연동
	Silence,	//< 침묵 : Agent 연동
	Sleep,		//< 기절
	Stun,		//< 마비
	Ice,		//< 빙결

	/// <summary>
	/// For PlusHp, PlusMana, DotDamage and the four damage kinds, Load sets
	/// _apply_per_second_abnormal only when Time is above zero. With Time 0, IsEnableImmunity also
	/// returns false for DotDamage and the four damage kinds.
	/// </summary>
	PlusHp,		//< Hp를 증가시킨다. Percent이면 최대 Hp, Value이면 추가
	PlusMana,	//< Mana를 증가시킨다. Percent이면 최대 Mana, Value이면 추가
	DotDamage,	//< 중독, 출혈, 화상, 저주를 한꺼번에 넣어준다.
	Poison,		//< 중독
	Bleeding,	//< 출혈
	Burn,		//< 화상
	Curse,		//< 저주

	Summon,		//< 소환
	/// <summary>
	/// Load parses Param1 as an integer into _param1. ToGameText_Abnormal picks the removal text
	/// when _param1 is 1; any other value, including 0 left by an empty or unparsable Param1, gets
	/// the other text.
	/// </summary>
	Dispel,		//< Percent가 0이면 몹에게만 Buff, Percent가 1이면 Debuff 제거
	/// <summary>
	/// Param1 holds a fcE_ABNORMAL_LIST_TYPE name. Value and ValueLevel hold the keys of up to two
	/// sub-abnormals, which DoAfterLoad loads into _sub_abnormal_list.
	/// </summary>
	ConditionAbnormal,	//< 조건 이상, Percent가 0이면 hp가 n 이하, 1은 low mana, mana가 n 이하
	Invincible,		//< 무적

	Immunity,	//< 면역
	/// <summary>
	/// Param1 must parse to an integer above 0 or Load fails. Load also clears _is_apply_live for
	/// this type, and, like ConditionAbnormal, its Value and ValueLevel name sub-abnormals.
	/// </summary>
	RangeAbnormal,//< 지정 한 범위 내 몹들에게 지정한 이상 상태 적용

	AIOrder,	//< 몬스터 AI 명령
    /// <summary>
    /// Suicide shares Dispel's lenient Param1 parsing and ConditionAbnormal's sub-abnormal lookup
    /// from Value and ValueLevel in DoAfterLoad.
    /// </summary>
    Suicide,    //< 자살   Value : 자살 후 사용할 스킬키 , Param1 : 1 이면 목숨이 남는다. 
    AddAggro,       //< 어그로

    Provoke,    //< 도발

    SetValue,     //< Char 스탯에 그대로 적용

    SetAgentObject,     //< 에이전트 알고리즘 사용여부

    Hide,       //< 은신

    Fear,       //< 공포

    /// <summary>
    /// Dash, KnockBack, PreventBuff and PreventBuff_1Time have no case in Load's last switch.
    /// Loading them therefore logs the "Can not find abnormal type" message, but Load still returns
    /// true.
    /// </summary>
    Dash,       //< 대쉬효과

    KnockBack,  //< 넉백효과

    PreventBuff,   //< 버프방지
    PreventBuff_1Time,   //< 버프방지 1번     누적되지 않는다.

	Count
}

/// <summary>
/// None is -1, so InheritSkill is 0. The p_is_skill_icon, p_is_auto_icon and p_is_buff_icon
/// properties group these members.
/// </summary>
public enum fcE_ABNORMAL_ICON_TYPE
{
	None = -1,
	InheritSkill,		//< 스킬 아이콘을 상속 받는다.
	SkillIcon_Auto,		//< Skill Buff,Debuff, Other에 따라
	SkillIcon_Buff,		//< Skill Buff
	SkillIcon_Debuff,	//< Skill Debuff
	AbnormalIcon_Auto,	//< Abnormal Buff,Debuff, Other에 따라
	AbnormalIcon_Buff,	//< Abnormal Buff
	AbnormalIcon_Debuff,//< Abnormal Debuff
	Count
}

// Object 상태
public enum fcE_OBJECT_STATE
{
	Idle,
	Move,
	Attack,
	CrossAttack,		//< 클로스어택
	Disturb,	//< 방해
	Down,		//< 넘어짐
	Informed,	//< 통보		상태 완료
	Revive,
	Death,		//< 죽음 상태		상태 완료
	Knockback,
    Stun,       //< 기절   행동 불가능
    Petrified,  //< 돌화      행동 불가능

    MonsterThrow, //< 몬스터 던지기

	Count
}

// 쿼터뷰 방향
public enum fcE_QUARTERVIEW_DIRECTION
{
	/// <summary>
	/// Eight directions, four Near and four Far, numbered 0 to 7, with Count equal to 8.
	/// </summary>
	NearLeftUp	=	0,
	NearLeftDown,
	NearRightDown,
	NearRightUp,
	FarLeftUp,
	FarLeftDown,
	FarRightDown,
	FarRightUp,
	Count
}


// 조건 이상 타입
public enum fcE_ABNORMAL_LIST_TYPE
{
	/// <summary>
	/// For ConditionAbnormal, Load stores the parsed member as an int in _param1, and
	/// ToGameText_Abnormal builds the text key from that number. So HpLow (1) reads
	/// "GT_ITEM_ABNORMAL_ConditionAbnormal_1", and inserting or reordering members changes these
	/// keys. A Count result from parsing makes Load fail.
	/// </summary>
	None	=	0,
	HpLow,
	ManaLow,
	Bleeding,
	Burn,
	Poison,
	Curse,
	AbnormalBuff,
	SkillBuff,
	Same_Abnormal_In_Target,	//< 대상들에게 적용된 이상효과와 같은것이 있나???
    Level_500_or_more,  //< 레벨 500 이상
	Count
}


/// <summary>
/// Four area kinds numbered 0 to 3, with Count equal to 4.
/// </summary>
public enum fcE_BOSS_AREA_TYPE
{
	Normal	=	0,	//< 평범구역
	Strong,		//< 강적구역
	Boss,		//< 보스구역
	Epic,		//< 에픽구역
	Count
}
/// <summary>
/// fcDataInfoAbnormal
/// 아이템 옵션등에 사용(Target_Self or Line Test)
/// </summary>
public class fcDataInfoAbnormal : fcDataInfoBase
{
	/// <summary>
	/// One row of the abnormal sheet, filled by Load and then linked by DoAfterLoad. The abnormal
	/// type decides how _value, _value_level and _param1 are read and which derived flags are set.
	/// </summary>
	public fcE_ABNORMAL_TYPE	_abnormal_type;			//< Abnormal Type
	/// <summary>
	/// Base amount that GetAbnormalValue scales. For ConditionAbnormal, Suicide and RangeAbnormal,
	/// DoAfterLoad reads it as a sub-abnormal key; for Summon, ToGameText_Summon reads it as a
	/// character key.
	/// </summary>
	public int					_value;					//< Abnormal 적용값
	/// <summary>
	/// Added once per skill level above 1. For the three sub-abnormal types it is truncated to int
	/// and used as a second sub-abnormal key.
	/// </summary>
	public float				_value_level;			//< 레벨당 적용값
	public float				_grade_value;			//< 스킬 단계당 적용값
	/// <summary>
	/// Read from the sheet as an integer and converted. ToGameText_Abnormal shows it with one
	/// decimal and a percent sign when nothing scales the value, so 15 shows as "15.0%".
	/// </summary>
	public float				_rate_value;			//< Value가 float로 변환될수 있다.
	/// <summary>
	/// In seconds. A positive value turns on per-second application for the damage-over-time types,
	/// and the text always shows its absolute value.
	/// </summary>
	public float				_time;					//< 지속시간
	/// <summary>
	/// Parsed from _str_param1 only for Dispel, Suicide, ConditionAbnormal and RangeAbnormal, and 0
	/// for other types. For Immunity the string instead feeds _check_immunity_abnormal_type and
	/// _check_immunity_abnormal_list.
	/// </summary>
	public int					_param1;				//< Abnormal Type에 따른 변수값
	public string				_str_param1 = string.Empty;			//< Abnormal Type에 따른 문자열 변수값
	/// <summary>
	/// Stored in tenths of a percent. Load multiplies the sheet value by 10 and ToGameText_Abnormal
	/// multiplies by 0.1 again, so 35 in the sheet is 350 here and shows as "35.0".
	/// </summary>
	public int					_run_rate;				//< 시전확률
	public fcE_TARGET_TYPE		_target_type;			//< 목표 타입
	public fcE_ABNORMAL_ICON_TYPE	_icon_type;			//< Icon 종류
	public string				_effect = string.Empty;	//< effect 파일명
	/// <summary>
	/// Stays Top when the EffectPosition text matches no member name.
	/// </summary>
	public fcEffectMarker.eMarkingPosition		_effect_pos = fcEffectMarker.eMarkingPosition.Top;			//< Effect 위치

	/// <summary>
	/// This flag and the two below are derived from the type in Load, not read from the sheet.
	/// </summary>
	public bool					_apply_per_second_abnormal;		//< 1초마다 값을 적용시키는 이상효과
	public bool					_is_crowd_control_abnormal;		//< 군중제어 이상효과
	public bool					_is_character_disable_abnormal;	//< 행동 불가 이상효과
	/// <summary>
	/// Inclusive grade range checked by IsEnableGrade. DoSubAfterLoad turns a 0 start into 1 and a
	/// 0 end into the configured maximum skill grade.
	/// </summary>
	public int					_apply_start_skill_grade = 1;			//< 적용 단계
	public int					_apply_end_skill_grade = 1;				//< 적용 단계

	/// <summary>
	/// When true, DoAfterLoad does not add this row to its skill's abnormal list, and
	/// ToGameText_Abnormal wraps the text in the item-option template.
	/// </summary>
	public bool					_is_item_option;	//< 아이템 옵션이냐?

	public bool					_is_change_pvp;		// Pvp로 변환 되었나?
	/// <summary>
	/// Both this and _my_apply_type are replaced in the text by a game text keyed on their member
	/// name, or by nothing when they are None.
	/// </summary>
	public fcE_ABNORMAL_TYPE	_apply_type;		//< 남에게 주는 버프 디버프
	public fcE_ABNORMAL_TYPE	_my_apply_type;		//< 자신에게 주는 버프 디버프
	/// <summary>
	/// For rows that are not item options, values above 1 add the stack-count text in
	/// ToGameText_Abnormal.
	/// </summary>
	public int					_stack_count;

	/// <summary>
	/// Load sets this false only for RangeAbnormal.
	/// </summary>
	public bool					_is_apply_live = true;
	public bool					_is_minus_value;
	/// <summary>
	/// Load sets this true only for the four move-speed and attack-speed types.
	/// </summary>
	public bool					_send_stat_info_type = false;	//< Stat에 영향을 주는 Abnormal이라면 여기에 보낸다.

	/// <summary>
	/// Filled by ConvertAbnormalToStat in Load; None for types that have no stat.
	/// </summary>
	public fcE_CHARACTER_STAT_TYPE		_character_stat_type;
	/// <summary>
	/// Load sets this true only for SetValue.
	/// </summary>
	public bool				_not_remove_buff = false;

	/// <summary>
	/// This class only reads _is_pvp. When it is true, DoAfterLoad and _GetAbnoramlData look for
	/// the PVP version of skills and abnormals before the normal ones.
	/// </summary>
	public bool				_is_pvp;

	public fcE_IMMUNITY_ABNORMAL_TYPE	_check_immunity_abnormal_type;
	/// <summary>
	/// Used as a set: each abnormal type named in an Immunity row's Param1 is stored as both key
	/// and value, and duplicates are skipped.
	/// </summary>
	public System.Collections.Generic.Dictionary< fcE_ABNORMAL_TYPE, fcE_ABNORMAL_TYPE> _check_immunity_abnormal_list = new System.Collections.Generic.Dictionary<fcE_ABNORMAL_TYPE, fcE_ABNORMAL_TYPE>();

	public int					_skill_key;				// 어느스킬에 들어 있는지?
	/// <summary>
	/// Resolved from _skill_key in DoAfterLoad, and left null when _skill_key is 0 or less.
	/// </summary>
	private fcDataInfoSkill		_skill_data;			// SkillData

	/// <summary>
	/// Filled only in DoAfterLoad, with at most two entries, and only for ConditionAbnormal,
	/// Suicide and RangeAbnormal.
	/// </summary>
	public System.Collections.Generic.List< fcDataInfoAbnormal>	_sub_abnormal_list = new System.Collections.Generic.List<fcDataInfoAbnormal>();// Value or ValueLevel의 List값

	public bool p_is_skill_icon
	{
		get
		{
			// True for the three SkillIcon members; InheritSkill and None give false here.
			if( _icon_type == fcE_ABNORMAL_ICON_TYPE.SkillIcon_Auto ||
				_icon_type == fcE_ABNORMAL_ICON_TYPE.SkillIcon_Buff ||
				_icon_type == fcE_ABNORMAL_ICON_TYPE.SkillIcon_Debuff )
			{
				return true;
			}
			return false;
		}
	}

	public bool p_is_auto_icon
	{
		get
		{
			// True only for the two Auto members; p_is_buff_icon is false for both of them.
			if( _icon_type == fcE_ABNORMAL_ICON_TYPE.SkillIcon_Auto ||
				_icon_type == fcE_ABNORMAL_ICON_TYPE.AbnormalIcon_Auto )
			{
				return true;
			}
			return false;
		}
	}

	public bool p_is_buff_icon
	{
		get
		{
			// True only for the two explicit Buff members; Auto and Debuff members both give
			// false.
			if( _icon_type == fcE_ABNORMAL_ICON_TYPE.SkillIcon_Buff ||
				_icon_type == fcE_ABNORMAL_ICON_TYPE.AbnormalIcon_Buff)
			{
				return true;
			}
			return false;
		}
	}

	public fcDataInfoSkill p_skill_data
	{
		get
		{
			return _skill_data;
		}
	}


	//< 데이타 Load
	public override bool Load( fcDataSheet dataSheet )
	{
		// Reads one sheet row in a fixed order and returns false as soon as GetData cannot read a
		// column. It then validates the type, interprets Param1 per type and derives flags in
		// three switches. Every column is read even when the type ignores it, so any unreadable
		// column fails the whole row.
		if( false == base.Load( dataSheet ) )	return false;

		string val_str = string.Empty;

		// Abnormal 종류
		if( false == dataSheet.GetData( "AbnormalType", ref val_str ) )	return false;
		// The same val_str is reused for every text column below, so each GetData call overwrites
		// it.
		_abnormal_type = fcDataType.GetAbnormalType( val_str );

		// Count is checked as well as None, so neither end of the enum can load.
		if( _abnormal_type == fcE_ABNORMAL_TYPE.None || _abnormal_type == fcE_ABNORMAL_TYPE.Count )
		{
			PrintError( "AbnormalType is None", true );
			return false;
		}

		if( false == dataSheet.GetData( "IsItemOption", ref _is_item_option ) )	return false;

		// 수치
		if( false==dataSheet.GetData("Value", ref _value))	return false;
		if( false == dataSheet.GetData("ValueLevel", ref _value_level ) )	return false;
		if( false == dataSheet.GetData("GradeValue", ref _grade_value ) )	return false;

		 int rate = 0;
		if( false == dataSheet.GetData( "RateValue", ref rate ) )	return false;
		_rate_value = (float)rate;

		if( false==dataSheet.GetData( "Time", ref _time ) )	return false;

		if( false==dataSheet.GetData( "StackCount", ref _stack_count ) )	return false;

		// Icon 종류
		if( false==dataSheet.GetData("IconType", ref val_str ) )	return false;
		_icon_type = fcDataType.GetAbnormalIcon( val_str );

		if( false==dataSheet.GetData("ApplyType", ref val_str ) )	return false;
		_apply_type = fcDataType.GetAbnormalType( val_str );

		if( false==dataSheet.GetData("MyApplyType", ref val_str ) )	return false;
		_my_apply_type = fcDataType.GetAbnormalType( val_str );

		// Effect 파일명
		if( false == dataSheet.GetData("EffectFile", ref _effect ) )	return false;

		if( false==dataSheet.GetData("EffectPosition", ref val_str ) )	return false;

		// Matches by exact member name. With no match, _effect_pos keeps its initial Top and no
		// error is logged.
		foreach( fcEffectMarker.eMarkingPosition type in System.Enum.GetValues( typeof( fcEffectMarker.eMarkingPosition ) ) )
		{
			if( val_str == type.ToString() )
			{
				_effect_pos = type;
			}
		}

		if( false==dataSheet.GetData("StartSkillGrade", ref _apply_start_skill_grade ) )	return false;
		if( false==dataSheet.GetData("EndSkillGrade", ref _apply_end_skill_grade ) )	return false;

		if( false==dataSheet.GetData("Param1", ref _str_param1 ) )	return false;
		// Param1 is first read as text because its meaning depends on the type; only the cases
		// below turn it into _param1.
		switch( _abnormal_type )
		{
			case fcE_ABNORMAL_TYPE.Dispel:
			case fcE_ABNORMAL_TYPE.Suicide:
				// An empty Param1 leaves _param1 at 0, and a non-numeric one is only logged, so
				// loading continues with 0.
				if( _str_param1.Length>0 )
				{
					try
					{
						_param1 = System.Convert.ToInt32( _str_param1 );
					}
					catch
					{
						PrintError( "Param value is error", true );
					}
				}
				break;

			case fcE_ABNORMAL_TYPE.ConditionAbnormal:
				{
					fcE_ABNORMAL_LIST_TYPE list_type = fcDataType.GetAbnormalListType( _str_param1 );
					// A Count result is treated as an unknown name and fails the row.
					if( list_type == fcE_ABNORMAL_LIST_TYPE.Count )
					{
						PrintError("ConditionAbnormal error!!!",true);
						return false;
					}

					_param1 = (int)list_type;
				}
				break;

			case fcE_ABNORMAL_TYPE.RangeAbnormal:
				// Unlike Dispel and Suicide, an empty or non-numeric Param1 fails the row here,
				// and so does 0 or a negative number.
				try
				{
					_param1 = System.Convert.ToInt32( _str_param1 );
				}
				catch
				{
					PrintError( "Param value is error", true );
					return false;
				}

				if( _param1 <= 0 )
				{
					PrintError( "Param value must be above 0.", true );
					return false;
				}

				_is_apply_live = false;
				break;

			case fcE_ABNORMAL_TYPE.Immunity:
				if( _str_param1.Length > 0 )
				{
					// Each comma-separated token is tried as an immunity category only while none
					// has been found yet; once one is set, later tokens go straight to the
					// abnormal-type lookup. For example, with three tokens whose first names a
					// category, that category lands in _check_immunity_abnormal_type and the other
					// two types go into the dictionary.
					string[] datas = _str_param1.Split( ',' );
					try
					{
						foreach( string data in datas )
						{
							fcE_IMMUNITY_ABNORMAL_TYPE imumnity_type = fcE_IMMUNITY_ABNORMAL_TYPE.None;
							if( _check_immunity_abnormal_type == fcE_IMMUNITY_ABNORMAL_TYPE.None )
							{
								imumnity_type = fcDataType.GetImmunityAbnormalType( data );
								if( imumnity_type != fcE_IMMUNITY_ABNORMAL_TYPE.None )
								{
									_check_immunity_abnormal_type = imumnity_type;
								}
							}

							if( imumnity_type == fcE_IMMUNITY_ABNORMAL_TYPE.None )
							{
                                fcE_ABNORMAL_TYPE abnormal_type = fcDataType.GetAbnormalType( data );
								if( abnormal_type != fcE_ABNORMAL_TYPE.None )
								{
									if( false == _check_immunity_abnormal_list.ContainsKey( abnormal_type ) )
									{
										_check_immunity_abnormal_list.Add( abnormal_type, abnormal_type );
									}
								}
								else
								{
									// An unknown name is logged and skipped, and the row still
									// loads.
									PrintError( "abnormal type is error[Param1]", true );
								}
							}
                        }
					}
					catch
					{
						PrintError( "[Param1] value is error", true );
						return false;
					}
				}
				break;

			default:
				break;
		}

		// 확률
		if( false==dataSheet.GetData("RunRate", ref _run_rate ) )	return false;
		_run_rate *= 10;

		// 스킬 key
		if( false==dataSheet.GetData( "SkillKey", ref _skill_key ) )	return false;

		// target type
		if( false==dataSheet.GetData("Target", ref val_str ) )	return false;
		_target_type = fcDataType.GetTargetType( val_str );

		switch( _abnormal_type )
		{
			case fcE_ABNORMAL_TYPE.IncMoveSpeed:
			case fcE_ABNORMAL_TYPE.DecMoveSpeed:
			case fcE_ABNORMAL_TYPE.IncAttackSpeed:
			case fcE_ABNORMAL_TYPE.DecAttackSpeed:
				_send_stat_info_type = true;
				break;
		}
		_character_stat_type = ConvertAbnormalToStat( _abnormal_type );

		// Types that need no flag still have a case here, because any type without one reaches the
		// default branch and logs an error.
		switch( _abnormal_type )
		{
			//--------------------<< 이동 속도 >>--------------------//
			case fcE_ABNORMAL_TYPE.IncMoveSpeed:

			//--------------------<< 공격 >>--------------------//
			case fcE_ABNORMAL_TYPE.IncAttack:

			//--------------------<< 공격 속도 >>--------------------//
			case fcE_ABNORMAL_TYPE.IncAttackSpeed:

			//--------------------<< 방어 >>--------------------//
			case fcE_ABNORMAL_TYPE.IncDefense:

			//--------------------<< 저항 >>--------------------//
			case fcE_ABNORMAL_TYPE.IncPoisonResistance:
			case fcE_ABNORMAL_TYPE.IncBleedingResistance:
			case fcE_ABNORMAL_TYPE.IncBurnResistance:
			case fcE_ABNORMAL_TYPE.IncCurseResistance:
				break;
			//--------------------<< 감소 >>--------------------//
			case fcE_ABNORMAL_TYPE.DecAttack:
			case fcE_ABNORMAL_TYPE.DecAttackSpeed:
			case fcE_ABNORMAL_TYPE.DecDefense:
			case fcE_ABNORMAL_TYPE.DecPoisonResistance:
			case fcE_ABNORMAL_TYPE.DecBleedingResistance:
			case fcE_ABNORMAL_TYPE.DecBurnResistance:
			case fcE_ABNORMAL_TYPE.DecCurseResistance:
				_is_minus_value = true;
				break;
			case fcE_ABNORMAL_TYPE.DecMoveSpeed:
				_is_minus_value = true;
				_is_crowd_control_abnormal = true;
				break;
			//--------------------<< 치명타 >>--------------------//
			case fcE_ABNORMAL_TYPE.CriticalChance:
			case fcE_ABNORMAL_TYPE.CriticalDamage:
			case fcE_ABNORMAL_TYPE.AddDamage:
			case fcE_ABNORMAL_TYPE.BossAddDamage:
			case fcE_ABNORMAL_TYPE.NormalEvade:
				break;
			//--------------------<< 스킬 >>--------------------//
			case fcE_ABNORMAL_TYPE.DecSkillCooltime:
			case fcE_ABNORMAL_TYPE.DecBossDamage:
			case fcE_ABNORMAL_TYPE.DecShortDamage:
			case fcE_ABNORMAL_TYPE.DecLongDamage:
			case fcE_ABNORMAL_TYPE.DecCCAbnormalTime:
				break;
			//--------------------<< 체력>>--------------------//
			case fcE_ABNORMAL_TYPE.HP:
			case fcE_ABNORMAL_TYPE.Mana:
			case fcE_ABNORMAL_TYPE.RecoveryMana:
			case fcE_ABNORMAL_TYPE.DecUseMana:
			case fcE_ABNORMAL_TYPE.PotionDropRate:
			case fcE_ABNORMAL_TYPE.PotionRecoveryHp:
				break;
			//--------------------<< 이벤트>>--------------------//
			case fcE_ABNORMAL_TYPE.DefensePenetration:
			case fcE_ABNORMAL_TYPE.CriticalChanceResistance:
			case fcE_ABNORMAL_TYPE.CriticalDamageResistance:
			case fcE_ABNORMAL_TYPE.PoisonAddDamage:
			case fcE_ABNORMAL_TYPE.BleedingAddDamage:
			case fcE_ABNORMAL_TYPE.BurnAddDamage:
			case fcE_ABNORMAL_TYPE.CurseAddDamage:
				break;

			//--------------------<< 대전 및 전투지역 데미지 >>--------------------//
			case fcE_ABNORMAL_TYPE.AddHeroDamage:
			case fcE_ABNORMAL_TYPE.DecHeroDamage:
			case fcE_ABNORMAL_TYPE.AddBattlezoneDamage:
			case fcE_ABNORMAL_TYPE.DecBattlezoneDamage:
				break;

			//--------------------<< 군중제어 >>--------------------//
			case fcE_ABNORMAL_TYPE.Snare:
			case fcE_ABNORMAL_TYPE.Blind:
			case fcE_ABNORMAL_TYPE.Silence:
			case fcE_ABNORMAL_TYPE.Sleep:
			case fcE_ABNORMAL_TYPE.Stun:
			case fcE_ABNORMAL_TYPE.Ice:
				_is_character_disable_abnormal = true;
				_is_crowd_control_abnormal = true;
				break;
			//--------------------<< 중독 출혈 화상 저주 >>--------------------//
			case fcE_ABNORMAL_TYPE.PlusHp:
			case fcE_ABNORMAL_TYPE.PlusMana:
			case fcE_ABNORMAL_TYPE.DotDamage:
			case fcE_ABNORMAL_TYPE.Poison:			case fcE_ABNORMAL_TYPE.Bleeding:		case fcE_ABNORMAL_TYPE.Burn:			case fcE_ABNORMAL_TYPE.Curse:
				// With Time 0 the per-second flag stays false, which also changes how
				// ToGameText_Abnormal fills {InTime}.
				if( _time > 0 ) _apply_per_second_abnormal = true;
				break;
			//--------------------<< 기타 >>--------------------//
			case fcE_ABNORMAL_TYPE.Summon:
			case fcE_ABNORMAL_TYPE.Dispel:
			case fcE_ABNORMAL_TYPE.ConditionAbnormal:
			case fcE_ABNORMAL_TYPE.Invincible:
			case fcE_ABNORMAL_TYPE.Immunity:
			case fcE_ABNORMAL_TYPE.RangeAbnormal:
			case fcE_ABNORMAL_TYPE.AIOrder:
            case fcE_ABNORMAL_TYPE.Suicide:
            case fcE_ABNORMAL_TYPE.AddAggro:
                break;
			case fcE_ABNORMAL_TYPE.Provoke:
				_is_crowd_control_abnormal = true;
				break;

			case fcE_ABNORMAL_TYPE.SetValue:    //< Char 스탯에 그대로 적용
				_not_remove_buff = true;
				break;

			case fcE_ABNORMAL_TYPE.SetAgentObject:
				break;

			case fcE_ABNORMAL_TYPE.Hide:
				break;

			case fcE_ABNORMAL_TYPE.Fear:
				_is_crowd_control_abnormal = true;
                break;
			default:
				// Only an error is logged; the row still loads.
				PrintError( "Can not find abnormal type : " + _abnormal_type.ToString(), true );
				break;
		}
		return true;
	}

	// 면역 적용 가능유무
	public bool IsEnableImmunity()
	{
		// Returns false only for an instant DotDamage, Poison, Bleeding, Burn or Curse, meaning
		// Time exactly 0. Every other row returns true, including those types when they have a
		// duration.
		if( _time ==0 &&
			(_abnormal_type == fcE_ABNORMAL_TYPE.DotDamage ||
			_abnormal_type == fcE_ABNORMAL_TYPE.Poison ||
			_abnormal_type == fcE_ABNORMAL_TYPE.Bleeding ||
			_abnormal_type == fcE_ABNORMAL_TYPE.Burn ||
			_abnormal_type == fcE_ABNORMAL_TYPE.Curse) )
		{
			return false;
		}
		return true;
	}

	// abnormal 값얻기
	public int GetAbnormalValue( int skill_grade, int skill_level )
	{
		// Grows linearly with level, and the per-level step itself grows by _grade_value for each
		// grade above 1. The float result is truncated toward zero. Example: _value 100,
		// _value_level 10, _grade_value 5, grade 3 and level 4 give 100 + (10 + 2*5)*3 = 160;
		// level 1 always gives _value.
		return (int)(_value + ((_value_level + ((skill_grade-1)*_grade_value))*(skill_level-1)));
	}

	// 적용가능 단계 여부
	public bool IsEnableGrade( int grade )
	{
		// Inclusive at both ends, so with start 2 and end 4 the grades 2, 3 and 4 pass.
		if( grade>=_apply_start_skill_grade && grade<=_apply_end_skill_grade )	return true;
		return false;
	}

    /// <summary>
    /// Shows only the normal text unless a PVP version exists for the same key and is marked as
    /// changed. In that case it shows a normal line and a PVP line, each under its own header
    /// without a lozenge, with one lozenge at the very front. The parameter order differs from
    /// ToGameText_Abnormal, where use_lozenge comes last and defaults to true.
    /// </summary>
    public string ToGameText_ItemAbnormal( int hero_level, bool use_lozenge = false, int skill_level = 1, int skill_grade = 1 )
    {
        fcDataInfoAbnormal pvpData = fcSingleton<fcDataManager>.Instance.GetDataInfoPVPAbnormal( _key );
        if( pvpData == null || pvpData._is_change_pvp == false )
        {
            return ToGameText_Abnormal( hero_level, skill_level, skill_grade, use_lozenge );
        }

        System.Text.StringBuilder builder = new System.Text.StringBuilder();

        if( use_lozenge )
        {
            builder.Append( fcSingleton<fcUIManager>.Instance.GetEmoticon( fcE_EMOTICON_TYPE.Lozenge ) );
        }

        builder.Append( fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_ABNORMAL_NORMAL" ) );
        builder.Append( ToGameText_Abnormal( hero_level, skill_level, skill_grade, false ) );
        builder.Append( "\n" );
        builder.Append( fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_ABNORMAL_PVP" ) );
        builder.Append( pvpData.ToGameText_Abnormal( hero_level, skill_level, skill_grade, false ) );

        return builder.ToString();
    }

	// 텍스트 출력
	public string ToGameText_Abnormal( int hero_level, int skill_level = 1, int skill_grade = 1, bool use_lozenge = true )
	{
		// Works in two stages. First it picks a template by type: Dispel, ConditionAbnormal and
		// Summon have their own, otherwise a per-key text is used if present, else a per-type
		// text. Then it fills {Value}, {Time}, {MyApplyType}, {ApplyType}, {InTime}, {Target} and
		// {Run_Rate} across the whole builder.
		System.Text.StringBuilder builder = new System.Text.StringBuilder();

		if( _abnormal_type == fcE_ABNORMAL_TYPE.Dispel )
		{
			if( _param1 == 1 )
			{
				builder.Append( fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_ABNORMAL_TYPE_Dispel_Bed" ) );
			}
			else
			{
				builder.Append( fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_ABNORMAL_TYPE_Dispel_Good" ) );
			}
		}
		else if( _abnormal_type == fcE_ABNORMAL_TYPE.ConditionAbnormal )
		{
            // With a positive Time the "_time" variant of the key is used and its {Time} is filled
            // at once with no decimals. The sub-abnormal texts appended next are already complete,
            // because the recursive call fills their own placeholders.
            if( _time > 0.0f )
            {
                builder.Append( fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_ABNORMAL_ConditionAbnormal_" + _param1.ToString() + "_time" ) );
                builder.Replace( "{Time}", _time.ToString( "F0" ) );
            }
            else
            {
                builder.Append( fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_ABNORMAL_ConditionAbnormal_" + _param1.ToString() ) + " " );
            }

            // Only sub-abnormals whose grade range includes skill_grade are listed, and they are
            // appended with no separator and no lozenge.
            for( int i = 0; i < _sub_abnormal_list.Count; i++ )
			{
				fcDataInfoAbnormal sub_abnormal = _sub_abnormal_list[i];
				if( sub_abnormal.IsEnableGrade( skill_grade ) )
				{
					builder.Append( sub_abnormal.ToGameText_Abnormal( hero_level, skill_level, skill_grade, false ) );
				}
			}
		}
		else if( _abnormal_type == fcE_ABNORMAL_TYPE.Summon )
		{
			string temp_str = string.Empty;
			// When ToGameText_Summon fails, the builder stays empty. The later replacements leave
			// it empty, so the method returns an empty string.
			if( ToGameText_Summon( skill_level, skill_grade, false, use_lozenge ,ref temp_str ) )
			{
				builder.Append( temp_str );
			}
		}
		else if( fcSingleton<fcGameText>.Instance.IsHasText( "GT_ITEM_ABNORMAL_TYPE_" + _key.ToString() ) )
		{
			builder.Append( fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_ABNORMAL_TYPE_" + _key.ToString() ) );
		}
		else
		{
			builder.Append( fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_ABNORMAL_TYPE_" + _abnormal_type.ToString() ) );
		}

		// Grade 0 is treated as 1, so GetAbnormalValue never applies a grade step of -1.
		if( skill_grade == 0 ) skill_grade = 1;
		int abnormal_value = GetAbnormalValue( skill_grade, skill_level );

		string value_string = GetValueString( _abnormal_type, hero_level, abnormal_value );

		// The value is coloured green when it scales with level or grade, or when the grade range
		// neither starts at 1 nor ends at the maximum grade. Otherwise a positive _rate_value is
		// shown as a percent in place of the computed value.
		if( _value_level > 0 || _grade_value > 0 || ( (_apply_start_skill_grade != 1) && (_apply_end_skill_grade != fcSingleton<fcDataManager>.Instance._other_data._max_skill_grade) ) )
		{
			builder.Replace( "{Value}", "[00ff00]" + value_string + "[-]" );
		}
		else if( _rate_value > 0 )	builder.Replace( "{Value}", _rate_value.ToString( "F1" ) + "%" );
		else
		{
			builder.Replace( "{Value}", value_string );
		}

		// Uses the absolute value, so a negative duration still reads as positive seconds.
		builder.Replace( "{Time}", System.Math.Abs( _time ).ToString() );

		if( _my_apply_type != fcE_ABNORMAL_TYPE.None )	builder.Replace( "{MyApplyType}", fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_ABNORMAL_MYAPPLY_" + _my_apply_type.ToString() ) );
		else							builder.Replace( "{MyApplyType}", string.Empty );
		if( _apply_type != fcE_ABNORMAL_TYPE.None )		builder.Replace( "{ApplyType}", fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_ABNORMAL_APPLY_" + _apply_type.ToString() ) );
		else							builder.Replace( "{ApplyType}", string.Empty );

		// Per-second effects use the damage-over-time duration text, other timed effects use the
		// generic seconds text, and untimed rows drop the placeholder.
		if( _time > 0 )
		{
			if( _apply_per_second_abnormal )		builder.Replace( "{InTime}", fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_ABNORMAL_DOT_TIME" ).Replace( "{Time}", System.Math.Abs( _time ).ToString() ) );
			else if( _abnormal_type != fcE_ABNORMAL_TYPE.Summon ) builder.Replace( "{InTime}", fcSingleton<fcGameText>.Instance.GetText( "GT_InTime_Seconds" ).Replace( "{Value}", System.Math.Abs( _time ).ToString() ) );
		}
		else
		{
			builder.Replace( "{InTime}", string.Empty );
		}

		builder.Replace( "{Target}", fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_ABNORMAL_TAGET_" + _target_type.ToString() ) );

		// Converts tenths back to a percent. A rate of 100 or more shows no rate text, so a sheet
		// value of 100 shows nothing and 35 shows "35.0".
		float temp_rate = (_run_rate*0.1f);
		if( temp_rate < 100 )
		{
			builder.Replace( "{Run_Rate}", fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_ABNORMAL_RUN_RATE" ).Replace( "{Rate}", temp_rate.ToString( "F1" ) ) );
		}
		else
		{
			builder.Replace( "{Run_Rate}", string.Empty );
		}

		// An empty template leaves nothing to show, so no lozenge or suffix is added.
		if( builder.Length <= 0 )		return string.Empty;

		// Item options go into their own template, which takes {skill} and {abnormal}. The stack
		// and crowd-control suffixes below apply only to rows that are not item options.
		if( _is_item_option == true )
		{
			string temp_str = ( use_lozenge ? fcSingleton<fcUIManager>.Instance.GetEmoticon( fcE_EMOTICON_TYPE.Lozenge ) : string.Empty) + fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_SKILL_ABNORMAL_DESC" );
			// DoAfterLoad sets _skill_data. An item option with SkillKey 0 has no
			// skill here, so the skill name is left empty.
			temp_str = temp_str.Replace( "{skill}", _skill_data != null ? _skill_data._name : string.Empty );
			temp_str = temp_str.Replace( "{abnormal}", builder.ToString() );

			return temp_str;
		}
		else
		{
			if( _stack_count > 1 )
			{
				builder.Append( " " );
				builder.Append( fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_SKILL_ABNORMAL_STATCK" ) );
				builder.Replace( "{count}", _stack_count.ToString() );
			}

			if( _is_crowd_control_abnormal ) //< 군중제어 이상효과
			{
				builder.Append( " " );
				builder.Append( fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_ABNORMAL_CROWD_CONTROL" ) );
			}
		}

		return ( use_lozenge ? fcSingleton<fcUIManager>.Instance.GetEmoticon( fcE_EMOTICON_TYPE.Lozenge ) : string.Empty) + builder.ToString();
	}

	// abnormal type변환
	public static fcE_CHARACTER_STAT_TYPE ConvertAbnormalToStat( fcE_ABNORMAL_TYPE abn_type )
	{
		 // Each Inc/Dec pair shares one stat, so the sign is not carried here; Load tracks it in
		 // _is_minus_value instead. None and every type from Snare onward return None.
		 fcE_CHARACTER_STAT_TYPE stat_type = fcE_CHARACTER_STAT_TYPE.None;

		switch( abn_type )
		{
			//--------------------<< 이동 속도 >>--------------------//
			case fcE_ABNORMAL_TYPE.IncMoveSpeed:
			case fcE_ABNORMAL_TYPE.DecMoveSpeed:
				stat_type = fcE_CHARACTER_STAT_TYPE.MoveSpeed;
				break;
			//--------------------<< 공격 및 공격속도 >>--------------------//
			case fcE_ABNORMAL_TYPE.IncAttack:
			case fcE_ABNORMAL_TYPE.DecAttack:
				stat_type = fcE_CHARACTER_STAT_TYPE.Attack;
				break;
			case fcE_ABNORMAL_TYPE.IncAttackSpeed:
			case fcE_ABNORMAL_TYPE.DecAttackSpeed:
				stat_type = fcE_CHARACTER_STAT_TYPE.AttackSpeed;
				break;
			//--------------------<< 방어 >>--------------------//
			case fcE_ABNORMAL_TYPE.IncDefense:
			case fcE_ABNORMAL_TYPE.DecDefense:
				stat_type = fcE_CHARACTER_STAT_TYPE.Defense;
				break;
			//--------------------<< 저항 >>--------------------//
			case fcE_ABNORMAL_TYPE.IncPoisonResistance:
			case fcE_ABNORMAL_TYPE.DecPoisonResistance:
				stat_type = fcE_CHARACTER_STAT_TYPE.PoisonResistance;
				break;
			case fcE_ABNORMAL_TYPE.IncBleedingResistance:
			case fcE_ABNORMAL_TYPE.DecBleedingResistance:
				stat_type = fcE_CHARACTER_STAT_TYPE.BleedingResistance;
				break;
			case fcE_ABNORMAL_TYPE.IncBurnResistance:
			case fcE_ABNORMAL_TYPE.DecBurnResistance:
				stat_type = fcE_CHARACTER_STAT_TYPE.BurnResistance;
				break;
			case fcE_ABNORMAL_TYPE.IncCurseResistance:
			case fcE_ABNORMAL_TYPE.DecCurseResistance:
				stat_type = fcE_CHARACTER_STAT_TYPE.CurseResistance;
				break;
			//--------------------<< 치명타 >>--------------------//
			case fcE_ABNORMAL_TYPE.CriticalChance:
				stat_type = fcE_CHARACTER_STAT_TYPE.CriticalChance;
				break;
			case fcE_ABNORMAL_TYPE.CriticalDamage:
				stat_type = fcE_CHARACTER_STAT_TYPE.CriticalDamage;
				break;
			case fcE_ABNORMAL_TYPE.AddDamage:
				stat_type = fcE_CHARACTER_STAT_TYPE.AddDamage;
				break;
			case fcE_ABNORMAL_TYPE.BossAddDamage:
				stat_type = fcE_CHARACTER_STAT_TYPE.BossAddDamage;
				break;
			case fcE_ABNORMAL_TYPE.NormalEvade:
				stat_type = fcE_CHARACTER_STAT_TYPE.NormalEvade;
				break;
			case fcE_ABNORMAL_TYPE.DecSkillCooltime:
				stat_type = fcE_CHARACTER_STAT_TYPE.DecSkillCooltime;
				break;
			case fcE_ABNORMAL_TYPE.DecBossDamage:
				stat_type = fcE_CHARACTER_STAT_TYPE.DecBossDamage;
				break;
			case fcE_ABNORMAL_TYPE.DecShortDamage:
				stat_type = fcE_CHARACTER_STAT_TYPE.DecShortDamage;
				break;
			case fcE_ABNORMAL_TYPE.DecLongDamage:
				stat_type = fcE_CHARACTER_STAT_TYPE.DecLongDamage;
				break;
            case fcE_ABNORMAL_TYPE.DecCCAbnormalTime:
                stat_type = fcE_CHARACTER_STAT_TYPE.DecCCAbnormalTime;
                break;
            //--------------------<< HP MP >>--------------------//
            case fcE_ABNORMAL_TYPE.HP:
				stat_type = fcE_CHARACTER_STAT_TYPE.HP;
				break;
			case fcE_ABNORMAL_TYPE.Mana:
				stat_type = fcE_CHARACTER_STAT_TYPE.Mana;
				break;
			case fcE_ABNORMAL_TYPE.RecoveryMana:
				stat_type = fcE_CHARACTER_STAT_TYPE.RecoveryMana;
				break;
			case fcE_ABNORMAL_TYPE.DecUseMana:
				stat_type = fcE_CHARACTER_STAT_TYPE.DecUseMana;
				break;
			case fcE_ABNORMAL_TYPE.PotionDropRate:
				stat_type = fcE_CHARACTER_STAT_TYPE.PotionDropRate;
				break;
			case fcE_ABNORMAL_TYPE.PotionRecoveryHp:
				stat_type = fcE_CHARACTER_STAT_TYPE.PotionRecoveryHp;
				break;
			case fcE_ABNORMAL_TYPE.DefensePenetration:
				stat_type = fcE_CHARACTER_STAT_TYPE.DefensePenetration;
				break;
			case fcE_ABNORMAL_TYPE.CriticalChanceResistance:
				stat_type = fcE_CHARACTER_STAT_TYPE.CriticalChanceResistance;
				break;
			case fcE_ABNORMAL_TYPE.CriticalDamageResistance:
				stat_type = fcE_CHARACTER_STAT_TYPE.CriticalDamageResistance;
				break;
			case fcE_ABNORMAL_TYPE.PoisonAddDamage:
				stat_type = fcE_CHARACTER_STAT_TYPE.PoisonAddDamage;
				break;
			case fcE_ABNORMAL_TYPE.BleedingAddDamage:
				stat_type = fcE_CHARACTER_STAT_TYPE.BleedingAddDamage;
				break;
			case fcE_ABNORMAL_TYPE.BurnAddDamage:
				stat_type = fcE_CHARACTER_STAT_TYPE.BurnAddDamage;
				break;
			case fcE_ABNORMAL_TYPE.CurseAddDamage:
				stat_type = fcE_CHARACTER_STAT_TYPE.CurseAddDamage;
				break;
			case fcE_ABNORMAL_TYPE.AddHeroDamage:
				stat_type = fcE_CHARACTER_STAT_TYPE.AddHeroDamage;
				break;
			case fcE_ABNORMAL_TYPE.DecHeroDamage:
				stat_type = fcE_CHARACTER_STAT_TYPE.DecHeroDamage;
				break;
			case fcE_ABNORMAL_TYPE.AddBattlezoneDamage:
				stat_type = fcE_CHARACTER_STAT_TYPE.AddBattlezoneDamage;
				break;
			case fcE_ABNORMAL_TYPE.DecBattlezoneDamage:
				stat_type = fcE_CHARACTER_STAT_TYPE.DecBattlezoneDamage;
				break;
			default:
				break;
		}
		return stat_type;
	}

	//< 이상상태 스트링 값
	static public string GetValueString( fcE_ABNORMAL_TYPE abn_type, int hero_level, int value )
	{
		// Always formats the absolute value, so a debuff of -30 shows as 30. Types without a stat
		// show the bare number; others go through the stat's percent conversion at hero_level.
		fcE_CHARACTER_STAT_TYPE stat_type = ConvertAbnormalToStat( abn_type );

		value = System.Math.Abs( value );
		if( stat_type != fcE_CHARACTER_STAT_TYPE.None )
		{
			float percent_value = fcCharacterStat.ConvertValueStatToPercent( stat_type, hero_level, value );
			return GetStatValueString( stat_type, value, percent_value );
		}
		return value.ToString();
	}

	// 이상상태 스트링 값
	static public string GetValueString( fcE_CHARACTER_STAT_TYPE stat_type, int hero_level, int value, bool is_avatar = false )
	{
		// Avatar values are in tenths of a percent, so 125 shows as "12.5%", with no hero-level
		// conversion.
		value = System.Math.Abs( value );
		if( true == is_avatar )	return ( value * 0.1f ).ToString( "F1" ) + "%";
		return GetStatValueString( stat_type, value, fcCharacterStat.ConvertValueStatToPercent( stat_type, hero_level, value ) );
	}

	/// <summary>
	/// Picks one of three formats. Percent stats get the percent text; attribute stats with a zero
	/// percent value show the raw value plus a resistance percent; anything else shows only the
	/// number.
	/// </summary>
	static public string GetStatValueString( fcE_CHARACTER_STAT_TYPE stat_type, int stat_value, float stat_percent_value )
	{
		// percent value가 존재하면 그것을 출력한다.
		if( fcDataManager.IsPercentValue( stat_type ) )
		{
			return GetPercentValueString( stat_type, stat_value, stat_percent_value );
		}
		else if( stat_percent_value == 0 && fcDataManager.IsAttributeStatValue( stat_type ) )
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// ComputeResistanceRate returns C/(C+x), where C is the configured attribute
			// resistance constant, so this value is x/(C+x)*100. With C at 100 and x at 100 it
			// gives 50, shown as "100 (50%)" unless the stat maximum colours it.
			float value_percent = ( 1.0f - ComputeResistanceRate( stat_value ) ) * 100.0f;

			builder.Append( stat_value.ToString() );
			builder.Append( " (" );
			builder.Append( GetPercentValueString( value_percent, stat_type ) );
			builder.Append( "%)" );
			return builder.ToString();
		}

		return stat_value.ToString();
	}

	// 저항률 계산
	static public float ComputeResistanceRate( int resistance_value )
	{
		// 근본 공식 x/[상수 + x] 다르게 표현하면 1 - 1/1+(x/상수)
		return 1.0f - ((float)resistance_value/(float)( fcSingleton<fcDataManager>.Instance._other_data._attribute_resistance_value+resistance_value));
	}

	// Percent값 출력
	static public string GetPercentValueString( fcE_CHARACTER_STAT_TYPE stat_type, int value, float percent_value )
	{
		// Convertible stats show the raw value followed by the percent in brackets; other stats
		// show the percent alone.
		System.Text.StringBuilder builder = new System.Text.StringBuilder();

		if(fcDataManager.IsConvertStatValue( stat_type ))
		{
			builder.Append( value.ToString() );
			builder.Append( " (" );
			builder.Append( GetPercentValueString( percent_value, stat_type ) );
			builder.Append( "%)" );
		}
		else
		{
			builder.Append( GetPercentValueString( percent_value, stat_type ) );
			builder.Append( "%" );
		}

		return builder.ToString();
	}
    
	// Percent값 출력
	public static string GetPercentValueString( float percent_value, fcE_CHARACTER_STAT_TYPE type )
	{
		// Zero prints as "0". Otherwise each pass replaces the remainder with itself modulo a
		// scale that starts at 1 and shrinks 100-fold, stopping once it is within 0.01 of zero;
		// the format digits are the pass count minus one, so at most F2. Example: 12 is 0 after
		// one pass, so it prints with F0 as "12". The absolute value is printed, but the signed
		// value is compared against a positive stat maximum, and reaching it turns the text green.
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
        int max_value = fcSingleton<fcDataManager>.Instance._other_data.GetStatMaxValue( type );
        if ( percent_value == 0.0f )
        {
            builder.Append( "0" );
		}
		else
		{
            float scale = 1.0f;
			int decimal_count = 0;
			float check_value = percent_value;

			while( decimal_count < 3 )
			{
				if( check_value <= 0.01f && check_value >= -0.01 )	break;

				check_value = check_value%scale;
				decimal_count++;
				scale *= 0.01f;
			}

			decimal_count--;

			string value_string = "F" + decimal_count.ToString();
			builder.Append( System.Math.Abs( percent_value ).ToString( value_string ) );
		}
		if( max_value > 0 && percent_value >= max_value )
        {
			return "[00ff00]" + builder.ToString() + "[-]";
		}
		return builder.ToString();
	}
    
	/// <summary>
	/// SubClass에 대한 데이타 처리
	/// 데이타의 나머지 처리
	/// </summary>
	public override bool DoAfterLoad()
	{
		// Only rows with a positive skill key are linked. PVP rows try the PVP skill first, then
		// every row falls back to the normal skill, and a key that finds neither fails the row.
		if( _skill_key>0 )
		{
			if( _is_pvp )
			{
				_skill_data = fcSingleton<fcDataManager>.Instance.GetDataInfoPVPSkill( _skill_key );
			}

			if( _skill_data == null )
			{
				_skill_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>( _skill_key, fcE_DATAINFO_TYPE.Skill );
			}

			if( _skill_data == null )
			{
				PrintError( "Can not find [SkillKey]. : " + _skill_key , true);
				return false;
			}

			// A changed PVP row marks its skill as changed too.
			if( true == _is_pvp && true == _is_change_pvp )
			{
				_skill_data._is_change_pvp = true;
			}

			if( _is_item_option == false )
			{
				// Registers this row with its skill by key. A normal row is added only when its
				// key is not there yet, while a PVP row replaces an existing entry with itself,
				// moving it to the end of the list.
				fcDataInfoAbnormal skill_abnormal = _skill_data._abnormal_list.Find( item => item._key == _key );
				if( skill_abnormal != null )
				{
					if( _is_pvp )
					{
						_skill_data._abnormal_list.Remove( skill_abnormal );
						_skill_data._abnormal_list.Add( this );
					}
				}
				else
				{
					_skill_data._abnormal_list.Add( this );
				}
			}
		}

		// These three types point at other abnormal rows through Value and ValueLevel. A positive
		// key that cannot be resolved fails this row, and _sub_abnormal_list keeps Value's entry
		// before ValueLevel's.
		if( _abnormal_type == fcE_ABNORMAL_TYPE.ConditionAbnormal ||
            _abnormal_type == fcE_ABNORMAL_TYPE.Suicide ||
            _abnormal_type == fcE_ABNORMAL_TYPE.RangeAbnormal )
		{
			if( _value > 0 )
			{
				fcDataInfoAbnormal sub_info1 = _GetAbnoramlData( _value );
				if( sub_info1 == null )   return false;
				_sub_abnormal_list.Add( sub_info1 );
			}

			if( (int)_value_level > 0 )
			{
				fcDataInfoAbnormal sub_info2 = _GetAbnoramlData( (int)_value_level );
				if( sub_info2 == null )		return false;
				_sub_abnormal_list.Add( sub_info2 );
			}

			if( _value > 0 && _value == (int)_value_level )
			{
				PrintError( "[Value] and [RateValue] are same.", true );
			}
		}
		return true;
	}

	/// <summary>
	/// Resolves a sub-abnormal key, trying the PVP version first for PVP rows. It logs and returns
	/// null when the key is unknown or when the found row is itself linked to a skill. When the
	/// sub-row is a changed PVP row, it marks this row's PVP skill as changed.
	/// </summary>
	private fcDataInfoAbnormal _GetAbnoramlData( int key )
	{
		fcDataInfoAbnormal abnormal_data = null;
		if( _is_pvp )
		{
			abnormal_data = fcSingleton<fcDataManager>.Instance.GetDataInfoPVPAbnormal( key );
		}

		if( abnormal_data == null )
		{
			abnormal_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoAbnormal>( key, fcE_DATAINFO_TYPE.Abnormal );
		}

		if( abnormal_data == null )
		{
			PrintError( "[ValueLevel][AbnormalKey] can not be found. : " + key.ToString(), true );
			return null;
		}

		if( _skill_data != null && _skill_data._is_pvp && _is_pvp && abnormal_data != null && abnormal_data._is_change_pvp )
		{
			_skill_data._is_change_pvp = true;
		}

		if( abnormal_data._skill_data != null )
		{
			PrintError( "[ValueLevel][AbnormalKey] can not have skill data. : " + _skill_key.ToString(), true );
			return null;
		}

		return abnormal_data;
	}

	// 데이타의 나머지 처리 (값 로드 후 실행)
	public override bool DoSubAfterLoad()
	{
		// Turns 0 grade bounds into the full range from 1 to the configured maximum, so a sheet
		// with 0 and 0 applies to every grade.
		if( _apply_start_skill_grade == 0 )	_apply_start_skill_grade = 1;
		if( _apply_end_skill_grade == 0 )	_apply_end_skill_grade = fcSingleton<fcDataManager>.Instance._other_data._max_skill_grade;

		return true;
	}

    // 소환 관련 얻기
    public bool ToGameText_Summon( int skill_level, int skill_grade, bool is_pvp, bool use_lozenge, ref string return_string)
    {
        // Returns false, leaving return_string unchanged, when the row is not a Summon or _value
        // names no character. Otherwise it returns true, even when the text is empty.
        System.Text.StringBuilder builder = new System.Text.StringBuilder();

        if( _abnormal_type != fcE_ABNORMAL_TYPE.Summon )
        {
            return false;
        }

        fcDataInfoCharacter summon_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>( _value, fcE_DATAINFO_TYPE.Character );
        if( summon_data == null )
        {
            return false;
        }

        // is_pvp selects the summoned character's PVP skill list; ToGameText_Abnormal always
        // passes false.
        System.Collections.Generic.List<fcDataInfoSkill> skill_info_list = is_pvp ? summon_data._base_pvp_skill_list : summon_data._base_skill_list;
        if( summon_data.p_is_skill_monster )
        {
            // A skill monster is described by its first skill alone, with _time passed in and
            // skill_level passed twice.
            if( skill_info_list.Count > 0 )
            {
                string skill_string = skill_info_list[0].ToGameText_SkillMonster( skill_level, skill_level, skill_grade , _time );
                if( skill_string.Length > 0 )
                {
                    if( use_lozenge )
                        builder.Append( fcSingleton<fcUIManager>.Instance.GetEmoticon( fcE_EMOTICON_TYPE.Lozenge ) );
                    builder.Append( skill_string );
                    builder.Append( "\n" );
                }
            }
        }
        else
        {
            // Builds a local character at skill_level so that ComputeTotalStates can supply the
            // HP, attack and defense shown below. The sex is fixed to Man rather than taken from
            // the data.
            fcCharacterInfo new_character_info = new fcCharacterInfo();
            new_character_info._data_character = summon_data;
            new_character_info._level = skill_level;
            new_character_info._name = new_character_info._data_character._name;
            new_character_info._sex = fcE_CHARACTER_SEX.Man;

            fcCharacter temp_character = new fcCharacter( new_character_info._data_character );
            temp_character.Init( new_character_info );
            temp_character.ComputeTotalStates( true );

            builder.Append( "[c5961a]"+fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Next_Arrow) + " "+fcSingleton<fcGameText>.Instance.GetText( "GT_Hero_Info_View_Skill_Summon_Status" ) + "\n[-]" );
            string status_color = "[d7bf75]";

            builder.Append( status_color+fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_HERO_STATUS_HP" ) + " :[-] " + temp_character.p_max_hp.ToString() );
            builder.Append( "\n" + status_color+fcSingleton<fcGameText>.Instance.GetText( "GT_ITEM_HERO_STATUS_" + fcE_CHARACTER_STAT_TYPE.Attack.ToString() ) + " :[-] " + temp_character.GetStatValueString( fcE_CHARACTER_STAT_TYPE.Attack ) );
            builder.Append( "\n" + status_color + fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_HERO_STATUS_" + fcE_CHARACTER_STAT_TYPE.Defense.ToString()) + " :[-] " + temp_character.GetStatValueString( fcE_CHARACTER_STAT_TYPE.Defense ) );

            builder.Append( "\n" );

            if( skill_info_list.Count > 0 )
            {
                builder.Append( "[888888]" );

                string cooltime_string = string.Empty;
                // Each skill gets a numbered title with its cooldown truncated to whole seconds,
                // followed by its full text. The cooltime_string returned through out by
                // ToGameText_Skill is overwritten on the next pass.
                for( int s = 0; s < skill_info_list.Count; s++ )
                {
                    fcDataInfoSkill one_skill_data = skill_info_list[s];
                    cooltime_string = fcSingleton<fcGameText>.Instance.GetText( "GT_SKILL_TYPE_Summon_Skill_Title" );
                    cooltime_string = cooltime_string.Replace( "{index}", (s+1).ToString() );
                    cooltime_string = cooltime_string.Replace( "{time}", ((int)one_skill_data._cooltime).ToString() );

                    builder.Append( "[c5961a]"+fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Next_Arrow) + " " + cooltime_string + "\n[-]" );

                    string skill_string = one_skill_data.ToGameText_Skill( skill_level, skill_level, skill_grade, 0, out cooltime_string, true );
                    if( skill_string.Length > 0 )
                        builder.Append( skill_string + "\n" );
                }

                builder.Append( "[-]" );
            }
        }
        return_string = builder.ToString();
        return true;
    }
}
