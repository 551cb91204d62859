/*
 * Describes a character row: combat stats, timing, movement, model and icon names, sound names,
 * bullet data and the skills it starts with, all read in Load from named sheet columns. Load looks
 * up level-stat and skill rows by key through the data manager and fails if they are missing. Near
 * its end it registers the character with the manager's shared data. Reward random-group keys are
 * only collected in Load, and DoAfterLoad turns them into group data. The linked level stats also
 * drive GetStrongAttributeString, which builds a display list of high resistances.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcDataInfoCharacter : fcDataInfoBase
{
	public fcE_CHARACTER_TYPE	_character_type;		// 캐릭터 타입

	public int					_attack;				// 최초공격력(이 값은 레벨에서 곱해짐)
	public int					_defense;				// 최초방어력(이 값은 레벨에서 곱해짐)
	public int					_hp;					// 최초체력(이 값은 레벨에서 곱해짐)

	/// <summary>
	/// 공격 속도. 기존 fcDataInfoCharacterLevel 에 있던 값.
	/// </summary>
	public float				_attack_speed;

	/// <summary>
	/// 대기 시간 1이 지난 후 공격 애니메이션을 실행한다.
	/// </summary>
	public float				_set_attack_time1;

	/// <summary>
	/// 대기 시간 2 만큼 소요된 후 AI 를 다시 업데이트 한다. 대기 시간 1보다 느려야 한다.
	/// </summary>
	public float				_set_attack_time2;

	/// <summary>
	/// 이동 속도
	/// </summary>
	public float				_move_speed;

	/// <summary>
	/// 데미지를 입는 시간.
	/// </summary>
	public float				_damage_time;

	/// <summary>
	/// 기본자세
	/// </summary>
	public bool					_is_start_idle = false;

	/// <summary>
	/// 리젠되는 시간
	/// </summary>
	public float				_spawn_time;

	/// <summary>
	/// 원거리
	/// </summary>
	public bool					_is_long_attack;

	/// <summary>
	/// 공격이 가능한 거리.
	/// </summary>
	public float				_attack_distance;

	/// <summary>
	/// 레벨당 스텟
	/// </summary>
	public fcDataInfoCharacterLevelStat	_level_stat;

	/// <summary>
	/// 반경
	/// </summary>
	public float				_radius;
	/// <summary>
	/// Default used when the MoveAniSpeed column holds zero or a negative number.
	/// </summary>
	public float				_move_ani_speed = 4.0f;
	public float				_scale = 1.0f;

	/// <summary>
	/// 유닛 크기 타입
	/// </summary>
	public fcE_UNIT_SIZE_TYPE	_unit_size_type = fcE_UNIT_SIZE_TYPE.Count;

	/// <summary>
	/// AI 로드 위치.
	/// </summary>
	public string				_ai_file = string.Empty;

	/// <summary>
	/// 포션 드랍 타입
	/// </summary>
	public fcE_POTION_DROP_TYPE	_potion_drop_type;

	/// <summary>
	/// 강제로 공격위치까지 이동하지 않도록한다.
	/// </summary>
	public bool	_not_force_move;

	/// <summary>
	/// 몬스터 HP 게이지 갯수. 기본 5개
	/// </summary>
	public int	_gage_count = 5;

	/// <summary>
	/// 캐릭터 아이콘
	/// </summary>
	public string _icon;
	public Texture2D _icon_texture;


	protected string _model;

	protected string _model_female;

	protected string _basebody_male;

	protected string _basebody_female;

	/// <summary>
	/// Returns the female model only for Woman; every other sex value, including the default Man,
	/// gets _model.
	/// </summary>
	public string p_model( fcE_CHARACTER_SEX sex = fcE_CHARACTER_SEX.Man )
	{
		return (fcE_CHARACTER_SEX.Woman == sex) ? _model_female : _model;
	}

	/// <summary>
	/// Same selection as p_model, applied to the base body names.
	/// </summary>
	public string p_basebody( fcE_CHARACTER_SEX sex = fcE_CHARACTER_SEX.Man )
	{
		return (fcE_CHARACTER_SEX.Woman == sex) ? _basebody_female : _basebody_male;
	}

	/// <summary>
	/// 히어로 케릭터?
	/// </summary>
	public bool p_IsPlayerHero
	{
		get
		{
			// Compares the enum's numeric value, so every character type numbered 3 or below
			// counts as a hero; reordering the enum changes this result.
			return (3 >= (int)_character_type);
		}
	}

	public bool p_IsBossMonster
	{
		get
		{
			// Likewise, any type numbered 8 or higher counts as a boss.
			return ( 8 <= (int)_character_type );
		}
	}

	public bool p_IsWorldBoss
	{
		get
		{
			return ( fcE_CHARACTER_TYPE.WorldBoss == _character_type );
		}
	}

	public bool p_is_skill_monster
	{
		get { return ( fcE_CHARACTER_TYPE.SkillMonster == _character_type ); }
	}


	/// <summary>
	/// 보상 쓰이는 그룹 랜덤 키
	/// </summary>
	private List<int>	_reward_random_group_key = new List<int>();
	/// <summary>
	/// Filled in DoAfterLoad from _reward_random_group_key and holds only the groups that were
	/// found.
	/// </summary>
	public List<fcDataRandomGroup> _reward_random_group_data = new List<fcDataRandomGroup>();

	/// <summary>
	/// 사용 하는 기본스킬 목록
	/// </summary>
	public List<fcDataInfoSkill> _base_skill_list = new List<fcDataInfoSkill>();

	/// <summary>
	/// PvP용 사용 하는 기본스킬 목록
	/// </summary>
	public List<fcDataInfoSkill> _base_pvp_skill_list = new List<fcDataInfoSkill>();

	/// <summary>
	/// 총알 정보
	/// </summary>
	public fcDataBullet _bullet_info = new fcDataBullet();

	/// <summary>
	/// 타격 효과음 이름 ( string_Format.csv )
	/// </summary>
	public List<string> _hit_sound_name_list = new List<string>();


	/// <summary>
	/// Reused by GetStrongAttributeString so that each call does not create a new builder.
	/// </summary>
	private System.Text.StringBuilder	_str_temp = new System.Text.StringBuilder();



	public fcDataInfoCharacter()
	{
	}

	public override bool Load( fcDataSheet dataSheet )
	{
		// The base reads and checks the key first; a failure there stops the row before any
		// character columns are read.
		if ( !base.Load( dataSheet ) )
			return false;

		string temp_string = string.Empty;
		if ( !dataSheet.GetData( "CharacterType", ref temp_string, false ) )
			return false;
		_character_type = fcDataType.GetCharacterType( temp_string );

		int temp_int = 0;
		// temp_int is reused for both reward columns, and a value of zero or below means no group,
		// so keys 0 and 12 give a list holding only 12.
		if ( !dataSheet.GetData( "RewardRandomGroupKey1", ref temp_int, false ) )
			return false;
		if ( 0 < temp_int )
			_reward_random_group_key.Add( temp_int );
		if ( !dataSheet.GetData( "RewardRandomGroupKey2", ref temp_int, false ) )
			return false;
		if ( 0 < temp_int )
			_reward_random_group_key.Add( temp_int );

		if ( !dataSheet.GetData( "Attack", ref _attack, false ) )
			return false;
		if ( !dataSheet.GetData( "Defense", ref _defense, false ) )
			return false;
		if ( !dataSheet.GetData( "HP", ref _hp, false ) )
			return false;

		if ( !dataSheet.GetData( "SetAttackTime1", ref _set_attack_time1, false ) )
			return false;
		if ( !dataSheet.GetData( "SetAttackTime2", ref _set_attack_time2, false ) )
			return false;
		if ( !dataSheet.GetData( "AttSpeed", ref _attack_speed, false ) )
			return false;
		if ( !dataSheet.GetData( "MoveSpeed", ref _move_speed, false ) )
			return false;
		if ( !dataSheet.GetData( "DamageTime", ref _damage_time, false ) )
			return false;

		if ( !dataSheet.GetData( "StartIdle", ref _is_start_idle, false ) )
			return false;

		if ( !dataSheet.GetData( "SpawnTime", ref _spawn_time, false ) )
			return false;

		if ( !dataSheet.GetData( "IsLongAttack", ref _is_long_attack, false ) )
			return false;

		if ( !dataSheet.GetData( "AttDistance", ref _attack_distance, false ) )
			return false;

		int data_key = 0;
		if ( !dataSheet.GetData( "LevelStatKey", ref data_key, false ) )
			return false;
		// The level-stat row must be found by this key or the row fails; GetStrongAttributeString
		// later relies on this reference being set.
		_level_stat = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacterLevelStat>( data_key, fcE_DATAINFO_TYPE.CharacterLevelStat );
		if ( null == _level_stat )
		{
			PrintError( "Can not find [LevelStatKey]. : " + data_key.ToString() );
			return false;
		}

		if ( !dataSheet.GetData( "Radius", ref _radius, false ) )
			return false;

		if ( !dataSheet.GetData( "Scale", ref _scale, false ) )
			return false;

		if ( !dataSheet.GetData( "UnitSize", ref temp_string, false ) )
			return false;
		_unit_size_type = fcDataType.GetUnitSizeType( temp_string );

		int skill_key = 0;
		// Reads columns BaseSkill1 to BaseSkill5, and a key of zero or below leaves that slot
		// empty, so the lists end up with between zero and five skills.
		for ( int index = 0; index < 5; index++ )
		{
			if ( !dataSheet.GetData( "BaseSkill" + ( index + 1 ).ToString(), ref skill_key, false ) )
				return false;
			if ( 0 < skill_key )
			{
				var skill_info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>( skill_key, fcE_DATAINFO_TYPE.Skill );
				if ( null != skill_info )
				{
					// Only hero characters must use skills of their own character type; other
					// characters may use any skill.
					if ( p_IsPlayerHero && skill_info._character_type != _character_type )
					{
						PrintError( "[CharacterType] of Character and Skill do not match each other. : BaseSkill key - " + skill_key.ToString() );
						return false;
					}

					_base_skill_list.Add( skill_info );

					// Both lists gain one entry per skill: the PvP variant when the manager has
					// one, otherwise the same skill. As a result, index i refers to the same slot
					// in each list.
					var pvp_skill_info = fcSingleton<fcDataManager>.Instance.GetDataInfoPVPSkill( skill_key );
					if ( null != pvp_skill_info )
					{
						_base_pvp_skill_list.Add( pvp_skill_info );
					}
					else
					{
						_base_pvp_skill_list.Add( skill_info );
					}
				}
				else
				{
					PrintError( "Can not find skill. : BaseSkill key - " + skill_key.ToString() );
					return false;
				}
			}
		}

		if ( !dataSheet.GetData<string>( "AI", ref _ai_file, false ) )
			return false;

		if ( !dataSheet.GetData( "PotionDropType", ref temp_string, false ) )
			return false;

		_potion_drop_type = fcDataType.GetPotionDropType( temp_string );

		if ( !dataSheet.GetData( "NotForceMove", ref _not_force_move, false ) )
			return false;

		if ( !dataSheet.GetData<string>( "Model", ref _model, false ) )
			return false;

		if ( !dataSheet.GetData<string>( "Model_Female", ref _model_female, false ) )
			return false;

		if ( !dataSheet.GetData<string>( "BaseBody_Male", ref _basebody_male, false ) )
			return false;

		if ( !dataSheet.GetData<string>( "BaseBody_Female", ref _basebody_female, false ) )
			return false;

		if ( !dataSheet.GetData<string>( "Icon", ref _icon, false ) )
			return false;

		if ( !dataSheet.GetData<float>( "MoveAniSpeed", ref _move_ani_speed, false ) )
			return false;
		// A zero or negative speed falls back to 4.0, the field's default.
		if ( 0.0f >= _move_ani_speed )
			_move_ani_speed = 4.0f;

		// 총알 정보
		if ( !_bullet_info.Load( dataSheet, false ) )
			return false;

		// 타격 효과음(리스트)
		if ( !dataSheet.GetData( "HitSoundMain", ref temp_string, false ) )
			return false;
		// An empty cell keeps the existing empty list.
		if ( 0 < temp_string.Length )
			_hit_sound_name_list = temp_string.GetSplitStringList();
			

		// 히어로
		if ( !fcSingleton<fcDataManager>.Instance._other_data.AddPlayerCharacter( this ) )
		{
			// A refusal from the manager is reported as a duplicate character type.
			PrintError( "Duplicate the [CharacterType] of player. : " + _character_type.ToString() );
			return false;
		}

		string temp_value = string.Empty;
		if ( !dataSheet.GetData( "GageCount", ref temp_value, false ) )
			return false;
		// An empty GageCount keeps the default of 5; any other text is parsed as a whole number.
		if ( 0 < temp_value.Length )
			_gage_count = int.Parse( temp_value );

		return true;
	}

	public override bool Load_Trans( fcDataSheet dataSheet, bool load_text = true )
	{
		// Fills _name_key and _name from the Name column; the helper's result is not checked, so
		// this always returns true.
		Load_Trans_String( dataSheet, "Name", ref this._name_key, ref this._name, load_text );

		return true;
	}

	public override bool DoAfterLoad()
	{
		// Each key is looked up in the shared random-group data. A missing one is logged and
		// skipped, and the method still returns true, so one bad key does not fail the character.
		if ( 0 < _reward_random_group_key.Count )
		{
			foreach ( var group_key in _reward_random_group_key )
			{
				var rand_data = fcSingleton<fcDataManager>.Instance._other_data.GetRandomGroupData( group_key );
				if ( null == rand_data )
				{
					PrintError( "Can not find [RewardRandomGroupKey]. key - " + group_key.ToString() );
					continue;
				}

				_reward_random_group_data.Add( rand_data );
			}
		}

		return true;
	}

	public string GetStrongAttributeString()
	{
		// Clears the shared builder so that text from an earlier call is not carried over.
		_str_temp.Reset();

		// 저항력이 70% 이상이면 강함을 명시
		if ( 70.0f <= _level_stat._base_poison_resistance )
		{
			// A comma goes before every name except the first. For example, poison 80 and burn 75
			// with the others below 70 give the poison text, a comma, then the burn text.
			if ( 0 < _str_temp.Length )
				_str_temp.Append( "," );
			_str_temp.Append( fcSingleton<fcGameText>.Instance.GetText( "GT_Poison" ) );
		}
		if ( 70.0f <= _level_stat._base_bleeding_resistance )
		{
			if ( 0 < _str_temp.Length )
				_str_temp.Append( "," );
			_str_temp.Append( fcSingleton<fcGameText>.Instance.GetText( "GT_Bleeing" ) );
		}
		if ( 70.0f <= _level_stat._base_burn_resistance )
		{
			if ( 0 < _str_temp.Length )
				_str_temp.Append( "," );
			_str_temp.Append( fcSingleton<fcGameText>.Instance.GetText( "GT_Burn" ) );
		}
		if ( 70.0f <= _level_stat._base_curse_resistance )
		{
			if ( 0 < _str_temp.Length )
				_str_temp.Append( "," );
			_str_temp.Append( fcSingleton<fcGameText>.Instance.GetText( "GT_Curse" ) );
		}

		// Returns an empty string when no resistance reaches 70.
		return _str_temp.ToString();
	}
}
