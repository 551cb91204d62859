/*
 * Holds PVP-specific overrides for an abnormal-state entry: Load reads six values from a sheet
 * row, and SetConvertData later copies each nonzero one onto a matching fcDataInfoAbnormal and
 * marks it as changed for PVP.
 */
using UnityEngine;

public class fcDataInfoPVPAbnormal : fcDataInfoBase
{
    public int _value = 0;
    public float _value_level = 0f;
    public float _grade_value = 0f;
    public float _rate_value = 0f;
    public float _time = 0f;
    public int _run_rate = 0;

    #region GameDevelopment

    public override bool Load(fcDataSheet dataSheet)
    {
        if (!base.Load(dataSheet))
            return false;

        if (!dataSheet.GetData<int>("Value", ref _value)) // throw
            return false;

        if (!dataSheet.GetData<float>("ValueLevel", ref _value_level)) // throw
            return false;

        if (!dataSheet.GetData<float>("GradeValue", ref _grade_value)) // throw
            return false;

        // RateValue is read as an int and widened into the float field, so a cell of 15 is stored
        // as 15f.
        int temp = 0;
        if (!dataSheet.GetData<int>("RateValue", ref temp)) // throw
            return false;
        _rate_value = temp;

        if (!dataSheet.GetData<float>("Time", ref _time)) // throw
            return false;

        if (!dataSheet.GetData<int>("RunRate", ref _run_rate)) // throw
            return false;
        // RunRate is scaled by ten on load, so a cell of 5 is stored as 50; a 0 cell stays 0 and
        // therefore never overrides in SetConvertData.
        _run_rate *= 10;

        return true;
    }

    /// <summary>
    /// Zero means no override for every field: only nonzero values replace the target's, and
    /// _is_change_pvp is set once any field is copied, so an override can never set a value to
    /// zero. A base_data that is not an fcDataInfoAbnormal is left untouched.
    /// </summary>
    public override void SetConvertData(fcDataInfoBase base_data)
    {
        fcDataInfoAbnormal data = base_data as fcDataInfoAbnormal;
        if (data != null)
        {
            if (_value != 0)
            {
                data._value = _value;
                data._is_change_pvp = true;
            }
            if (_value_level != 0f)
            {
                data._value_level = _value_level;
                data._is_change_pvp = true;
            }
            if (_grade_value != 0f)
            {
                data._grade_value = _grade_value;
                data._is_change_pvp = true;
            }
            if (_rate_value != 0f)
            {
                data._rate_value = _rate_value;
                data._is_change_pvp = true;
            }
            if (_time != 0f)
            {
                data._time = _time;
                data._is_change_pvp = true;
            }
            if (_run_rate != 0)
            {
                data._run_rate = _run_rate;
                data._is_change_pvp = true;
            }
        }
    }
    #endregion
}
