/// <summary>
/// PVP override values for a skill entry: Load reads seven columns (mana use, cooldown, damage
/// value and level, damage rate and grade, added grade rate) with no scaling, and SetConvertData
/// copies each nonzero value onto a matching fcDataInfoSkill, setting its _is_change_pvp flag. Load
/// must run before SetConvertData, otherwise every field is still zero and nothing is copied.
/// </summary>
public class fcDataInfoPVPSkill : fcDataInfoBase
{
    public int _use_mana = 0;

    public float _cooltime = 0f;

    public int _damage_value = 0;
    public int _damage_value_level = 0;

    public int _damage_rate = 0;
    public int _damage_rate_grade = 0;
    public float _add_grade_rate = 0f;

    #region GameDevelopment
    /// <summary>
    /// 로드
    /// </summary>
    public override bool Load(fcDataSheet dataSheet)
    {
        // Every column is required; the first failed read ends the load with false.
        if (!base.Load(dataSheet))
            return false;

        if (!dataSheet.GetData<int>("UseMana", ref _use_mana)) // throw
            return false;

        if (!dataSheet.GetData<float>("Cooltime", ref _cooltime)) // throw
            return false;

        if (!dataSheet.GetData<int>("DamageValue", ref _damage_value)) // throw
            return false;

        if (!dataSheet.GetData<int>("DamageValueLevel", ref _damage_value_level)) // throw
            return false;

        if (!dataSheet.GetData<int>("DamageRate", ref _damage_rate)) // throw
            return false;

        if (!dataSheet.GetData<int>("DamageRateGrade", ref _damage_rate_grade)) // throw
            return false;

        if (!dataSheet.GetData<float>("AddGradeRate", ref _add_grade_rate)) // throw
            return false;

        return true;
    }

    /// <summary>
    /// Each field is checked on its own, so a row may override only some values; a 0 or 0f cell
    /// leaves the skill's own value, which means zero itself cannot be forced, and a base_data that
    /// is not an fcDataInfoSkill is ignored.
    /// </summary>
    public override void SetConvertData(fcDataInfoBase base_data)
    {
        fcDataInfoSkill data = base_data as fcDataInfoSkill;
        if (data != null)
        {
            if (_use_mana != 0)
            {
                data._use_mana = _use_mana;
                data._is_change_pvp = true;
            }
            if (_cooltime != 0f)
            {
                data._cooltime = _cooltime;
                data._is_change_pvp = true;
            }
            if (_damage_value != 0)
            {
                data._damage_value = _damage_value;
                data._is_change_pvp = true;
            }
            if (_damage_value_level != 0)
            {
                data._damage_value_level = _damage_value_level;
                data._is_change_pvp = true;
            }
            if (_damage_rate != 0)
            {
                data._damage_rate = _damage_rate;
                data._is_change_pvp = true;
            }
            if (_damage_rate_grade != 0)
            {
                data._damage_rate_grade = _damage_rate_grade;
                data._is_change_pvp = true;
            }
            if (_add_grade_rate != 0f)
            {
                data._add_grade_rate = _add_grade_rate;
                data._is_change_pvp = true;
            }
        }
    }
    #endregion
}
