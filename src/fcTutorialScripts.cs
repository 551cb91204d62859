/*
 * Defines the data-driven tutorial entries and the conditions that decide when each one may start.
 * A fcTutorial is built from its data record, then Init turns each listed condition key into a
 * condition object through the data and tutorial managers. Each later call to Update polls every
 * condition and combines the results with the record's "and"/"or" order. Subclasses of
 * fcTutorialCondition override Update to test one kind of game state, such as mission type, hero
 * level, main quest progress or whether an earlier tutorial succeeded.
 */
using UnityEngine;
using Global;
using System.Collections.Generic;
using System;


public class fcTutorial
{
    enum fcE_ORDER_TYPE
    {
        And,
        Or,
    }

    fcDataInfoTutorial _data_tutorial;
    fcE_ORDER_TYPE _order;
    fcE_TUTORIAL_STATE _state;
    fcUITutorial _ui_tutorial;

    List<fcTutorialCondition> _condition_list;
    public fcDataInfoTutorial p_data_tutorial { get { return this._data_tutorial; } }
    public int p_key { get { return _data_tutorial._key; } }
    public fcE_TUTORIAL_STATE p_state { get { return _state; } set { _state = value; } }
    public fcUITutorial p_ui_tutorial { get { return _ui_tutorial; } set { _ui_tutorial = value; } }

    public fcTutorial(fcDataInfoTutorial data, int step = 0)
    {
        _condition_list = new List<fcTutorialCondition>();
        this._data_tutorial = data;
    }
    public void Init()
    {
        // Keys with no data record, or for which the manager creates no condition, are skipped, so
        // the final list can be shorter than the key list.
        fcTutorialCondition _condition = null;
        foreach (var key in _data_tutorial._condition_list)
        {
            fcDataInfoTutorialCondition _data_condition = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoTutorialCondition>(key, fcE_DATAINFO_TYPE.TutorialCondition);
            if (_data_condition == null)
                continue;

            _condition = fcSingleton<fcTutorialManager>.Instance.CreateCondition(_data_condition);
            if (_condition == null)
                continue;

            // A PrevTutorial condition always waits on the tutorial whose key is one less than
            // this one; tutorial 7 waits on tutorial 6.
            if(_data_condition._condition_type == fcE_TUTORIAL_CONDITION_TYPE.PrevTutorial)
            {
                ((fcTC_PrevTutorial)_condition).m_key = p_key -1;
            }

            _condition_list.Add(_condition);
        }
        // Only the exact string "and" selects And; any other value, including "And" or an empty
        // string, gives Or.
        _order = _data_tutorial._order == "and" ? fcE_ORDER_TYPE.And : fcE_ORDER_TYPE.Or;
    }

    /// <summary>
    /// Every condition is polled on every call, with no early exit, so each condition's Update runs
    /// even after the result is decided.
    /// </summary>
    public bool Update()
    {
        int ok_count = 0;
        foreach (var condition in _condition_list)
        {
            if (condition.Update())
                ok_count++;
        }

        // With an empty condition list, And returns true (0 == 0) and Or returns false (0 > 0
        // fails).
        if ((_order == fcE_ORDER_TYPE.Or && ok_count > 0) || (_order == fcE_ORDER_TYPE.And && ok_count == _condition_list.Count))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Puts the tutorial back in the Ready state and drops its UI reference so it can be started
    /// again.
    /// </summary>
    public void Reset()
    {
        _state = fcE_TUTORIAL_STATE.Ready;
        if (_ui_tutorial != null)
        {
            _ui_tutorial = null;
        }
    }
}
public class fcTutorialCondition
{
    public fcDataInfoTutorialCondition _data_condition;

    public virtual void SetData(fcDataInfoTutorialCondition data)
    {
        this._data_condition = data;
    }
    /// <summary>
    /// The base condition is always met.
    /// </summary>
    public virtual bool Update()
    {
        return true;
    }
}

public class fcTC_TutorialMap : fcTutorialCondition
{
    public override void SetData(fcDataInfoTutorialCondition data)
    {
        this._data_condition = data;
    }
    public override bool Update()
    {
        if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data != null && fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Tutorial)
        {
            return true;
        }
        return false;
    }
}

public class fcTC_HeroLevel : fcTutorialCondition
{
    public override void SetData(fcDataInfoTutorialCondition data)
    {
        this._data_condition = data;
    }
    public override bool Update()
    {
        // True once the player hero's level reaches _int_data1; a value of 5 is met at level 5 and
        // above.
        return fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level >= this._data_condition._int_data1;
    }
}

public class fcTC_MainQuest : fcTutorialCondition
{
    private fcE_MAIN_QUEST_STATE _step;     // 시작은 Ready로 해놈

    public fcTC_MainQuest()
    {
        _step = fcE_MAIN_QUEST_STATE.Ready;
    }
    /// <summary>
    /// Picks the enum member whose integer value equals _int_data2; if none matches, _step stays
    /// Ready.
    /// </summary>
    public override void SetData(fcDataInfoTutorialCondition data)
    {
        this._data_condition = data;

        foreach (fcE_MAIN_QUEST_STATE state in Enum.GetValues(typeof(fcE_MAIN_QUEST_STATE)))
        {
            if (data._int_data2 == (int)state)
                _step = state;
        }
    }
    public override bool Update()
    {
        return fcSingleton<fcMainQuestManager>.Instance.IsDone(_data_condition._int_data1, _step);
    }
}

public class fcTC_PrevTutorial : fcTutorialCondition
{
    public int m_key;
    public override void SetData(fcDataInfoTutorialCondition data)
    {
        this._data_condition = data;
    }
    /// <summary>
    /// A tutorial the manager does not know (null) counts as met, as does one whose state is
    /// Success.
    /// </summary>
    public override bool Update()
    {
        fcTutorial _tuto = fcSingleton<fcTutorialManager>.Instance.GetTutorial(m_key);
        if(_tuto == null || _tuto != null && _tuto.p_state == fcE_TUTORIAL_STATE.Success)
        {
            _tuto = null;
            return true;
        }
        return false;
    }
}
