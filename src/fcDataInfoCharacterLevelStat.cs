public class fcDataInfoCharacterLevelStat : fcDataInfoBase
{

	/// <summary>
	/// The per-level values are floats, while the base stats below are whole numbers.
	/// </summary>
	public float			_attack_per_level;			// 레벨 당 증가시키는 공격력 값
	public float			_defense_per_level;			// 레벨 당 증가시키는 방어력 값
	public float			_hp_per_level;				// 레벨 당 증가시키는 체력 값
	public int				_base_mana;					// 기본 마나
	public int				_base_recovery_mana;		// 기본 마나 회복력
	public int				_base_critical_chance;		// 기본 치명타 확률
	public int				_base_critical_damage;		// 기본 치명타 피해량
	public int				_base_dec_short_damage;		// 기본 근거리 피해 감소
	public int				_base_dec_long_damage;		// 기본 원거리 피해 감소
	/// <summary>
	/// GetStrongAttributeString treats a resistance of 70 or more as strong.
	/// </summary>
	public int				_base_poison_resistance;	// 기본 중독 저항도
	public int				_base_bleeding_resistance;	// 기본 출혈 저항도
	public int				_base_burn_resistance;		// 기본 화상 저항도
	public int				_base_curse_resistance;		// 기본 저주 저항도
	/// <summary>
	/// UseAdmin is required like every other column; any missing column rejects the row.
	/// </summary>
	public bool				_use_admin;					// 어드민 효과 등록여부

	public fcE_MANA_PLUS_TYPE	_mana_plus_type;			// 마나 증가 타입
	public float			_mana_plus_time;			// 마나 증가 시간

	public fcDataInfoCharacterLevelStat()
	{
	}

	public override bool Load( fcDataSheet dataSheet )
	{
		if ( !base.Load( dataSheet ) )
			return false;

		if ( !dataSheet.GetData( "AttackPerLevel", ref _attack_per_level, false ) )
			return false;
		if ( !dataSheet.GetData( "DefensePerLevel", ref _defense_per_level, false ) )
			return false;
		if ( !dataSheet.GetData( "HPPerLevel", ref _hp_per_level, false ) )
			return false;

		if ( !dataSheet.GetData( "BaseMana", ref _base_mana, false ) )
			return false;
		if ( !dataSheet.GetData( "BaseRecoveryMana", ref _base_recovery_mana, false ) )
			return false;
		if ( !dataSheet.GetData( "BaseCriticalChance", ref _base_critical_chance, false ) )
			return false;
		if ( !dataSheet.GetData( "BaseCriticalDamage", ref _base_critical_damage, false ) )
			return false;
		if ( !dataSheet.GetData( "BaseDecShortDamage", ref _base_dec_short_damage, false ) )
			return false;
		if ( !dataSheet.GetData( "BaseDecLongDamage", ref _base_dec_long_damage, false ) )
			return false;
		if ( !dataSheet.GetData( "BasePoisonResistance", ref _base_poison_resistance, false ) )
			return false;
		if ( !dataSheet.GetData( "BaseBleedingResistance", ref _base_bleeding_resistance, false ) )
			return false;
		if ( !dataSheet.GetData( "BaseBurnResistance", ref _base_burn_resistance, false ) )
			return false;
		if ( !dataSheet.GetData( "BaseCurseResistance", ref _base_curse_resistance, false ) )
			return false;

		if ( !dataSheet.GetData( "UseAdmin", ref _use_admin, false ) )
			return false;

		string temp_string = string.Empty;
		if ( !dataSheet.GetData( "ManaPlusType", ref temp_string, false ) )
			return false;
		// ManaPlusType is read as text and turned into the enum before ManaPlusTime is read.
		_mana_plus_type = fcDataType.GetManaPlusType( temp_string );

		if ( !dataSheet.GetData( "ManaPlusTime", ref _mana_plus_time, false ) )
			return false;

		return true;
	}
}
