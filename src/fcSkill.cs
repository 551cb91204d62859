/*
 * Holds one character's runtime instance of a skill: its level, grade, reinforce level and point,
 * a cooldown timer, the grade-filtered abnormal list and an optional looping visual effect. The
 * owner calls Update each frame. Update fills the cooldown toward a stat-reduced maximum, runs the
 * UpdateSkill hook that subtypes override, and times out a looping effect. A skill counts as
 * usable once the timer sits at that maximum. ResetCooltime empties the timer after use or fills
 * it for a fresh start. AddAbnormalList must collect the abnormal effects before ApplyPassiveSkill
 * reads them, and battle points and reinforce stats are derived from shared game data.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcSkill
{
    protected fcDataInfoSkill _data_skill;
    protected fcCharacter _attacker;
    protected int _skill_level = 1;
    protected int _reinforce_level = 0;

    protected List<fcDataInfoAbnormal> _abnormal_list = new List<fcDataInfoAbnormal>();

    /// <summary>
    /// Counts up from zero toward p_max_cooltime rather than down; the skill is ready when the
    /// timer reaches that maximum.
    /// </summary>
    protected float _current_cooltime;
    /// <summary>
    /// Base cooldown copied from the skill data at construction; the effective value is
    /// p_max_cooltime.
    /// </summary>
    private float _max_cooltime;

    protected float _pull_push_speed = 10f;

    protected int _skill_grade;
    protected int _skill_point;

    public int skill_position = 0;
    /// <summary>
    /// Only a looping effect is kept here; _skill_effect_time measures how long it has lived.
    /// </summary>
    fcEffectObject _skill_effect = null;
    float _skill_effect_time = 0f;

    fcBullet _bullet;
    public fcSkill(fcDataInfoSkill data_skill, int skill_level, fcCharacter character)
    {
        _data_skill = data_skill;
        _attacker = character;
        _skill_level = skill_level;
        _max_cooltime = this.p_data_skill._cooltime;
        // Starting at the base maximum makes a newly built skill ready at once.
        _current_cooltime = _max_cooltime;
    }

    public int p_reinforce_level { get { return _reinforce_level; } set { _reinforce_level = value; } }
    public fcCharacter p_attacker { get { return _attacker; } }
    public int p_skill_level { get { return _skill_level; } set { _skill_level = value; } }
    public int p_skill_grade { get { return _skill_grade; } set { _skill_grade = value; } }
    public int p_skill_point { get { return _skill_point; } set { _skill_point = value; } }

    public fcDataInfoSkill p_data_skill { get { return _data_skill; } }
    public float p_current_cooltime { get { return _current_cooltime; } set { _current_cooltime = value; } }
    public float p_max_cooltime
    {
        get
        {
            // Example: a base of 10 seconds with a DecSkillCooltime value of 20 gives 10 -
            // 10*20*0.01 = 8 seconds.
            return _max_cooltime - (_max_cooltime * _attacker.GetPercentApplyMinMaxValue(fcE_CHARACTER_STAT_TYPE.DecSkillCooltime)) * 0.01f;
        }
    }
    public fcE_SKILL_TYPE p_skill_type { get { return _data_skill._skill_type; } }
    public bool p_is_ready_skill { get { return _data_skill._is_ready_skill; } }
    public bool p_is_not_check_target { get { return p_skill_type == fcE_SKILL_TYPE.Aura || (p_skill_type == fcE_SKILL_TYPE.ForceMove && _data_skill._param1 == 4f); } }

    public List<fcDataInfoAbnormal> p_abnormal_list { get { return _abnormal_list; } }

    public fcBullet p_bullet { get { return _bullet; } set { _bullet = value; } }
    // Update is called once per frame
    public virtual void Update()
    {
        _current_cooltime = _current_cooltime + Time.deltaTime;
        float max_time = p_max_cooltime;
        // Clamping keeps the timer exactly at the maximum so IsUseSkillTime can match it; it also
        // pulls the timer down when a stat change lowers the maximum.
        if (_current_cooltime > max_time)
        {
            _current_cooltime = max_time;
        }

        UpdateSkill();
        
        if(_skill_effect != null)
        {
            _skill_effect_time = _skill_effect_time + Time.deltaTime;
            // A looping effect is destroyed once it has lived longer than the skill data's effect
            // time, and the timer restarts for the next one.
            if(_skill_effect_time > _data_skill._skill_effect_time)
            {
                GameObject.Destroy(_skill_effect.gameObject);
                _skill_effect = null;
                _skill_effect_time = 0f;
            }
        }
    }

    public virtual void ResetCooltime(bool skill_use = false)
    {
        // true marks the skill as just used, so it must fill again; false makes it ready
        // immediately.
        if (skill_use == true)
        {
            _current_cooltime = 0f;
        }
        else
        {
            _current_cooltime = p_max_cooltime;
        }
    }

    public bool IsUseSkillTime()
    {
        // Compared with a 0.01 tolerance rather than equality; since Update clamps the timer, this
        // is true from the frame the cooldown completes.
        bool result = Mathf.Abs(p_max_cooltime - _current_cooltime) <= 0.01f;

        return result;
    }
    public virtual bool IsTeleport()
    {
        return _data_skill.p_is_teleport;
    }
    public virtual bool IsMoveMySelf()
    {
        return _data_skill._is_move_my_self;
    }
    public virtual bool IsLoopSkill()
    {
        return _data_skill._is_loop_skill;
    }
    public virtual bool IsUseTarget()
    {
        return _data_skill._is_use_target;
    }
    public virtual bool IsChangeTargetDir()
    {
        return _data_skill._is_change_target_dir;
    }

    public virtual bool IsUseBullet()
    {
        return _data_skill._is_use_bullet;
    }

    public virtual bool IsLongAttack()
    {
        return _data_skill._is_long_attack;
    }

    virtual protected void StartSkill()
    {
    }
    virtual protected void UpdateSkill()
    {
    }
    virtual public void Reset()
    {
    }
    public void AddAbnormalList()
    {
        // Clearing first lets this be called again without doubling entries; AddAbnormal below
        // appends with no such check.
        _abnormal_list.Clear();

        foreach (fcDataInfoAbnormal abnormal in _data_skill._abnormal_list)
        {
            if (abnormal.IsEnableGrade(_skill_grade))
                _abnormal_list.Add(abnormal);
        }
    }

    public void ApplyPassiveSkill()
    {
        if (_data_skill._skill_type != fcE_SKILL_TYPE.Passive)
            return;

        // Reads the list built by AddAbnormalList, so that must run first or nothing is applied.
        foreach (fcDataInfoAbnormal abnormal in _abnormal_list)
        {
            _attacker.ApplySkillPassiveAbnormal(abnormal, _skill_level, _skill_grade);
        }
    }
    public void AddAbnormal(fcDataInfoAbnormal data_abnormal)
    {
        if (data_abnormal.IsEnableGrade(_skill_grade))
            _abnormal_list.Add(data_abnormal);
    }
    public void RunStartSkill()
    {
        StartSkill();

        if (_data_skill != null && _attacker != null && _data_skill._skill_effect.Length > 0)
        {
            // The effect is parented to the attacker so it follows them; non-looping effects are
            // not tracked, so Update never destroys them.
            _skill_effect = fcSingleton<fcEffectManager>.Instance.CreateEffect(_data_skill._skill_effect, _attacker.p_Position, Quaternion.identity, 1f, 1f, true);
            if (_skill_effect)
            {
                _skill_effect.gameObject.transform.parent = _attacker.m_GameObject.transform;
                if(_skill_effect.p_is_loop_effect == false)
                {
                    _skill_effect = null;
                }
            }
        }
    }

    public bool EnableSkill()
    {
        // Both conditions are needed: the attacker must accept orders and the cooldown must be
        // full.
        if (_attacker.IsOrderEnable(true) && IsUseSkillTime())
        {
            return true;
        }

        return false;
    }

    public bool IsUsefulSkillToTarget()
    {
        foreach (fcDataInfoAbnormal data_abnormal in _data_skill._sub_apply_condition_abnormal_list)
        {
            if (data_abnormal.IsEnableGrade(p_skill_grade))
            {
                // True when any grade-enabled condition entry finds its state on the living target
                // or, failing that, its self state on the living attacker; entry types of None are
                // ignored.
                if (data_abnormal._apply_type != fcE_ABNORMAL_TYPE.None && _attacker.p_Target != null && _attacker.p_Target.p_live && _attacker.p_Target.IsAbnormalState(data_abnormal._apply_type))
                {
                    return true;
                }
                else if ( data_abnormal._my_apply_type != fcE_ABNORMAL_TYPE.None && _attacker.p_live && _attacker.IsAbnormalState(data_abnormal._my_apply_type))
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void CompleteConditionSkill()
    {
        // Only the player's hero held by fcPlayerInfo reports to the battle UI, and only while a
        // battle UI exists.
        if (_attacker == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero && IsUsefulSkillToTarget() && fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_battle_ui.ConditionSkillComplete(this);
        }
    }

    public void ApplyReinforceLevelStat()
    {
        fcOtherData.fcSkillReinforceNeedMaterial skill_reinforce_info = fcSingleton<fcDataManager>.Instance._other_data.GetSkillReinforceNeedMaterial(_data_skill._item_skillstone_type);

        if(skill_reinforce_info != null)
        {
            // The bonus scales linearly: reinforce level 3 with an increase of 5 adds 15 attack.
            if(skill_reinforce_info._increase_attack > 0)
                _attacker.p_stat_add.AddStat(fcE_CHARACTER_STAT_TYPE.Attack, _reinforce_level * skill_reinforce_info._increase_attack, true);

            if(skill_reinforce_info._increase_hp > 0)
                _attacker.p_stat_add.AddStat(fcE_CHARACTER_STAT_TYPE.HP, _reinforce_level * skill_reinforce_info._increase_hp, true);
        }
    }

    public int GetSkillBattlePoint()
    {
        // Summon-type skills never contribute battle points.
        if(_data_skill._item_skillstone_type == fcE_ITEM_SKILLSTONE_TYPE.Summon)
        {
            return 0;
        }

        int result = 0;

        // Example: 100 grade points, level 5 at 10 per level and reinforce 2 at 3 each gives 100 +
        // 50 + 6 = 156; the reinforce product is cast to int, dropping any fraction.
        result += fcSingleton<fcDataManager>.Instance._other_data.GetAngelstoneBattlePoint(_skill_grade);
        result += _skill_level * fcSingleton<fcDataManager>.Instance._other_data._battle_point_per_skill_level;
        result += (int)(_reinforce_level * fcSingleton<fcDataManager>.Instance._other_data._battle_point_per_skill_reinforce);

        return result;
    }
}
