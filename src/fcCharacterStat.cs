/*
 * Holds a character's combat stats as two parallel 36-slot arrays, one of absolute values and one
 * of percentage values, both indexed by the stat enum cast to int. SetStates seeds the absolute
 * array from character data and level. ApplyAddStates, AddStat, AddRateStat and ApplyRateStates
 * then layer bonuses on top, and ComputePercentValue folds percent-type absolute values into the
 * percent array. SetMaxState records HP and mana overrides, SetNetworkValue writes them back into
 * the stat array, and ResetMaxState clears them. Copy gives an independent snapshot, while the
 * static converters translate between absolute and percent forms using the hero level and
 * data-manager constants.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcCharacterStat
{
    /// <summary>
    /// 현 상태의 최대 체력/마나 값 ( 기본은 _stat_list의 값이 될 것입니다. )
    /// </summary>
    int _max_hp;
    /// <summary>
    /// A value of 0 means no override; SetMaxState stores only positive values and SetNetworkValue
    /// reapplies only positive ones.
    /// </summary>
    int _max_mana;

    /// <summary>
    /// 최종 능력치 리스트 (절대값)
    /// </summary>
    int[] _stat_list = new int[36];

    /// <summary>
    /// 최종 능력치 리스트 (비율값)
    /// </summary>
    float[] _percent_stat_list = new float[36];

    public fcCharacterStat()
    {
        // Both arrays are already zero when freshly allocated, so Reset here only makes the
        // starting state explicit.
        Reset();

        _max_hp = 0;
        _max_mana = 0;
    }

    /// <summary>
    /// 해당 스탯타입의 최종값 리턴
    /// </summary>
    /// <param name="stat_type"></param>
    /// <returns></returns>
    public int GetStatValue(fcE_CHARACTER_STAT_TYPE stat_type)
    {
        // Any stat type whose int value falls outside 0..35 throws IndexOutOfRangeException; the
        // int overloads have the same limit.
        return _stat_list[(int)stat_type];
    }
    public int GetStatValue(int stat_type)
    {
        return _stat_list[stat_type];
    }
    /// <summary>
    /// 해당 스탯타입의 비율 리턴
    /// </summary>
    /// <param name="stat_type"></param>
    /// <returns></returns>
    public float GetPercentValue(fcE_CHARACTER_STAT_TYPE stat_type)
    {
        return _percent_stat_list[(int)stat_type];
    }
    public float GetPercentValue(int stat_type)
    {
        return _percent_stat_list[stat_type];
    }

    #region copy , reset
    /// <summary>
    /// 결산하기위해 Copy해서 사용할수 있게 supply
    /// </summary>
    /// <returns></returns>
    public fcCharacterStat Copy()
    {
        // MemberwiseClone copies the array references, so both arrays are replaced with fresh
        // copies below. Without that, changes to the copy would also change this object. The max
        // HP and mana ints are copied by value.
        fcCharacterStat new_stat = (fcCharacterStat)this.MemberwiseClone();
        new_stat._stat_list = new int[36];
        this._stat_list.CopyTo(new_stat._stat_list, 0);

        new_stat._percent_stat_list = new float[36];
        this._percent_stat_list.CopyTo(new_stat._percent_stat_list, 0);

        return new_stat;
    }

    /// <summary>
    /// 값을 초기화 시킴
    /// </summary>
    public void Reset()
    {
        // Both arrays have length 36, so one loop clears both.
        for (int i = 0; i < _stat_list.Length; ++i)
        {
            _stat_list[i] = 0;
            _percent_stat_list[i] = 0f;
        }
    }
    #endregion

    /// <summary>
    /// fight에서 쓰이는 기본 영웅상태값을 설정함
    /// </summary>
    /// <param name="data_character"></param>
    /// <param name="level"></param>
    public void SetStates(fcDataInfoCharacter data_character, int level)
    {
        // Reset first so every stat not assigned below is zero rather than left over from an
        // earlier call.
        Reset();

        // The per-level gain starts at level 2. For example, base 100, per-level 5 and level 3
        // give 100 + 5 * 2 = 110, while level 1 yields the base value alone.
        _stat_list[(int)fcE_CHARACTER_STAT_TYPE.HP] = data_character._hp + (int)(data_character._level_stat._hp_per_level * (level - 1));
        _stat_list[(int)fcE_CHARACTER_STAT_TYPE.Mana] = data_character._level_stat._base_mana;
        _stat_list[(int)fcE_CHARACTER_STAT_TYPE.RecoveryMana] = data_character._level_stat._base_recovery_mana;
        _stat_list[(int)fcE_CHARACTER_STAT_TYPE.Attack] = data_character._attack + (int)(data_character._level_stat._attack_per_level * (level - 1));
        _stat_list[(int)fcE_CHARACTER_STAT_TYPE.Defense] = data_character._defense + (int)(data_character._level_stat._defense_per_level * (level - 1));
        // Attack speed and move speed are fixed at 1000 regardless of character data or level.
        _stat_list[(int)fcE_CHARACTER_STAT_TYPE.AttackSpeed] = 1000;
        _stat_list[(int)fcE_CHARACTER_STAT_TYPE.MoveSpeed] = 1000;
        // Unlike HP, Attack and Defense, these multiply by the full level. At level 1 they equal
        // the base rate, and at level 4 they are four times it.
        _stat_list[(int)fcE_CHARACTER_STAT_TYPE.PotionDropRate] = fcSingleton<fcDataManager>.Instance._other_data._start_potion_drop_rate * level;
        _stat_list[(int)fcE_CHARACTER_STAT_TYPE.PotionRecoveryHp] = fcSingleton<fcDataManager>.Instance._other_data._start_potion_recovery_rate * level;
        _stat_list[(int)fcE_CHARACTER_STAT_TYPE.CriticalChance] = data_character._level_stat._base_critical_chance * level;
        _stat_list[(int)fcE_CHARACTER_STAT_TYPE.CriticalDamage] = data_character._level_stat._base_critical_damage * level;
        _stat_list[(int)fcE_CHARACTER_STAT_TYPE.DecShortDamage] = data_character._level_stat._base_dec_short_damage * level;
        _stat_list[(int)fcE_CHARACTER_STAT_TYPE.DecLongDamage] = data_character._level_stat._base_dec_long_damage * level;
        // Mana, mana recovery and the four resistances take base values only and do not scale with
        // level.
        _stat_list[(int)fcE_CHARACTER_STAT_TYPE.PoisonResistance] = data_character._level_stat._base_poison_resistance;
        _stat_list[(int)fcE_CHARACTER_STAT_TYPE.BleedingResistance] = data_character._level_stat._base_bleeding_resistance;
        _stat_list[(int)fcE_CHARACTER_STAT_TYPE.BurnResistance] = data_character._level_stat._base_burn_resistance;
        _stat_list[(int)fcE_CHARACTER_STAT_TYPE.CurseResistance] = data_character._level_stat._base_curse_resistance;
    }

    #region Apply
    /// <summary>
    /// 추가 상태값을 적용함.
    /// </summary>
    /// <param name="add_stat"></param>
    public void ApplyAddStates(fcCharacterStat add_stat)
    {
        for (int i = 0; i < _stat_list.Length; ++i)
        {
            // Only absolute values are summed; the percent array of add_stat is ignored here.
            _stat_list[i] = _stat_list[i] + add_stat.GetStatValue(i);
        }
    }
    /// <summary>
    /// 스탯 값을 더해줌
    /// </summary>
    /// <param name="stat_type"></param>
    /// <param name="stat_value"></param>
    /// <param name="is_set"></param>
    public void AddStat(fcE_CHARACTER_STAT_TYPE stat_type, int stat_value, bool is_set)
    {
        if (is_set == false)
        {
            // With is_set false the same amount is subtracted, so a true call followed by a false
            // call with equal values cancels out. No clamping is applied, so values may go
            // negative.
            stat_value = -stat_value;
        }

        _stat_list[(int)stat_type] += stat_value;
    }
    /// <summary>
    /// 스탯 값을 비율로 더해줌
    /// </summary>
    /// <param name="stat_type"></param>
    /// <param name="stat_value"></param>
    /// <param name="is_set"></param>
    public void AddRateStat(fcE_CHARACTER_STAT_TYPE stat_type, float stat_value, bool is_set)
    {
        if (is_set == false)
        {
            stat_value = -stat_value;
        }

        // Same add-or-subtract rule as AddStat, but applied to the percent array.
        _percent_stat_list[(int)stat_type] += stat_value;
    }
    /// <summary>
    /// 해당 스탯타입의 최종값 세팅
    /// </summary>
    /// <param name="stat_type"></param>
    /// <param name="stat_value"></param>
    public void SetStat(fcE_CHARACTER_STAT_TYPE stat_type, int stat_value)
    {
        _stat_list[(int)stat_type] = stat_value;
    }

    /// <summary>
    /// 추가 상태 비율값을 적용 
    /// ※지금까지 쌓인 기본 능력치값인 base_stat과 현재적용하고자 하는 스킬의 비율값을 적용시킴
    /// </summary>
    /// <param name="base_stat"></param>
    /// <param name="rate_stat"></param>
    public void ApplyRateStates(fcCharacterStat base_stat, fcCharacterStat rate_stat)
    {
        for (int i = 0; i < _stat_list.Length; ++i)
        {
            fcE_CHARACTER_STAT_TYPE stat_type = (fcE_CHARACTER_STAT_TYPE)i;

            // Only stats with a nonzero rate in rate_stat change this object.
            float per_stat = rate_stat.GetPercentValue(i);

            if (per_stat != 0)
            {
                if (fcDataManager.IsPercentValue(stat_type))
                {
                    // Percent-type stats accumulate the rate directly instead of scaling a base
                    // value.
                    _percent_stat_list[i] += per_stat;
                }
                else
                {
                    // Adds base * rate / 100, rounded up. Base 250 at rate 10 adds 25, and at rate
                    // 3 adds 7.5, which rounds to 8.
                    _stat_list[i] += Mathf.CeilToInt(base_stat.GetStatValue(i) * per_stat * 0.01f);
                }
            }
        }
    }
    #endregion

    #region utill function
    public void SetMaxState(int max_hp, int max_mana)
    {
        // A zero or negative argument leaves both that stat slot and its stored maximum unchanged.
        if (max_hp > 0)
        {
            _stat_list[(int)fcE_CHARACTER_STAT_TYPE.HP] = max_hp;
            _max_hp = max_hp;
        }
        if (max_mana > 0)
        {
            _stat_list[(int)fcE_CHARACTER_STAT_TYPE.Mana] = max_mana;
            _max_mana = max_mana;
        }
    }
    public void ResetMaxState()
    {
        _max_hp = 0;
        _max_mana = 0;
    }
    public void SetNetworkValue()
    {
        // Restores HP and Mana from the stored maxima, overwriting whatever those slots hold now.
        // A stored 0 leaves the slot alone.
        if (_max_hp > 0)
        {
            _stat_list[(int)fcE_CHARACTER_STAT_TYPE.HP] = _max_hp;
        }
        if (_max_mana > 0)
        {
            _stat_list[(int)fcE_CHARACTER_STAT_TYPE.Mana] = _max_mana;
        }
    }

    public void ComputePercentValue(int level)
    {
        for (int i = 0; i < _stat_list.Length; ++i)
        {
            fcE_CHARACTER_STAT_TYPE stat_type = (fcE_CHARACTER_STAT_TYPE)i;
            if (fcDataManager.IsPercentValue(stat_type))
            {
                // Adds rather than assigns, so calling this twice adds the converted value twice.
                // The absolute value stays in _stat_list.
                _percent_stat_list[i] += ConvertValueStatToPercent(stat_type, level, _stat_list[i]);
            }
        }
    }

    /// <summary>
    /// 일반 값을 비율 값으로 다시 재조정한다.
    /// </summary>
    /// <param name="stat_type"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static float ConvertValueStatToPercent(fcE_CHARACTER_STAT_TYPE stat_type, int hero_level, int value)
    {
        // Non-percent stats, and percent stats that match neither branch, return the input
        // unchanged as a float.
        float calc_value = value;

        if (fcDataManager.IsPercentValue(stat_type))
        {
            if (fcDataManager.IsConvertStatValue(stat_type))
            {
                // This is float division, so value / (hero_level * per_level) keeps its fraction
                // before it is multiplied. A hero_level of 0 gives an infinite or NaN result.
                calc_value = value / (hero_level * fcSingleton<fcDataManager>.Instance._other_data._convert_stat_value_per_level) * fcSingleton<fcDataManager>.Instance._other_data._convert_stat_formula_value;
            }
            else if (fcDataManager.IsFloatToIntValue(stat_type))
            {
                // Example: 155 becomes 15.5.
                calc_value = value * 0.1f;
            }
        }

        return calc_value;
    }
    /// <summary>
    /// 비율 값을 일반 값으로 다시 재조정한다.
    /// </summary>
    /// <param name="stat_type"></param>
    /// <param name="percent"></param>
    /// <returns></returns>
    public static int ConvertPercentToValueStat(fcE_CHARACTER_STAT_TYPE stat_type, int hero_level, float percent)
    {
        // The cast truncates toward zero, so 12.9 becomes 12 for non-percent stats.
        int calc_value = (int)percent;

        if (fcDataManager.IsPercentValue(stat_type))
        {
            if (fcDataManager.IsConvertStatValue(stat_type))
            {
                // This is the inverse of ConvertValueStatToPercent. With a formula value of 100,
                // per-level 10 and level 5, a percent of 20 gives 20 / 100 * 50 = 10, and
                // converting 10 back gives 10 / 50 * 100 = 20.
                calc_value = (int)(percent / fcSingleton<fcDataManager>.Instance._other_data._convert_stat_formula_value * 
                                   (hero_level * fcSingleton<fcDataManager>.Instance._other_data._convert_stat_value_per_level));
            }
            else if (fcDataManager.IsFloatToIntValue(stat_type))
            {
                // This is the inverse of the 0.1 scaling: 15.5 becomes 155.
                calc_value = (int)(percent * 10);
            }
        }

        return calc_value;
    }
    #endregion
}
