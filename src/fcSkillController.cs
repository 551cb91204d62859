/*
 * Owns every skill a character has and decides which of them are active in a battle. Each owned
 * skill is kept twice: a normal instance and a versus-mode instance, built from separate data when
 * that data exists. Both instances are keyed by the normal skill key. InitBattleSkill fills the
 * battle set from the character's base and added skills and, for the player's hero, from a
 * tutorial list or a saved deck of slot assignments. ApplyBattleSkill then prepares those skills,
 * and UpdateBattleSkill ticks them each frame. Deck slots are stored per deck type and also feed
 * the battle-point totals.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class fcSkillController
{
    protected fcCharacter _character;
    /// <summary>
    /// Owned skills keyed by skill data key; level-up queries and most battle-point sums read this
    /// list.
    /// </summary>
    protected Dictionary<int, fcSkill> _skill_list = new Dictionary<int, fcSkill>();
    protected Dictionary<int, fcSkill> _pvp_skill_list = new Dictionary<int, fcSkill>();

    /// <summary>
    /// Per deck type, the skill placed in each slot; the slot-level setter keeps one entry per slot
    /// index.
    /// </summary>
    private Dictionary<fcE_DECK_TYPE, List<fcSkillSlotInfo>> _skill_deck_list = new Dictionary<fcE_DECK_TYPE, List<fcSkillSlotInfo>>();

    /// <summary>
    /// The skills active in the current battle, keyed by data key; only these are ticked by
    /// UpdateBattleSkill and reset by ResetCooltime.
    /// </summary>
    protected Dictionary<int, fcSkill> _battle_skill_list = new Dictionary<int, fcSkill>();

    public fcSkillController(fcCharacter character)
    {
        _character = character;
        _skill_list.Clear();
        _pvp_skill_list.Clear();
    }

    public Dictionary<int, fcSkill> p_skill_list { get { return _skill_list; } }

    public Dictionary<int, fcSkill> GetBattleSkillList()
    {
        return _battle_skill_list;
    }

    public void ClearSkillList()
    {
        _skill_list.Clear();
        _pvp_skill_list.Clear();
        _battle_skill_list.Clear();
        _skill_deck_list.Clear();
    }

    public fcSkill AddSkill(fcDataInfoSkill data_skill, int skill_level, int grade, int point, int reinforce_level)
    {
        // An existing skill is returned unchanged and the level, grade and other arguments are
        // ignored; UpdateSkillInfo is the path that changes them.
        fcSkill skill = FindSkill(data_skill._key);
        if (skill == null)
        {
            // Null here means the player's hero was given a skill of another character type;
            // nothing is stored then.
            skill = _CreateSkill(data_skill, skill_level, grade, _character, point,reinforce_level);
            if (skill != null)
            {
                _skill_list.Add(data_skill._key, skill);

                fcDataInfoSkill pvp_data = null;


                // Falls back to the normal data, so every owned skill also gets its own separate
                // versus-mode instance.
                fcDataInfoSkill pvp_skill = fcSingleton<fcDataManager>.Instance.GetDataInfoPVPSkill(data_skill._key);
                if (pvp_skill != null)
                {
                    pvp_data = pvp_skill;
                }
                else
                {
                    pvp_data = data_skill;
                }

                fcSkill pvp_skc = _CreateSkill(pvp_data, skill_level, grade, _character, point, reinforce_level);
                if (pvp_skc != null)
                {
                    // Keyed by data_skill._key, not the versus-mode data's own key, so
                    // FindPVPSkill and RemoveSkill find it by the normal key.
                    _pvp_skill_list.Add(data_skill._key, pvp_skc);
                }
            }
        }

        return skill;
    }

    public void UpdateSkillInfo(fcDataInfoSkill data_skill, int skill_level, int grade, int point, int reinforce_level)
    {
        // Updates both stored instances in place so they stay in step, adding the skill when it is
        // not yet owned.
        fcSkill skill = FindSkill(data_skill._key);
        if (skill != null)
        {
            skill.p_skill_point = point;
            skill.p_skill_level = skill_level;
            skill.p_skill_grade = grade;
            skill.p_reinforce_level = reinforce_level;
        }
        else
        {
            AddSkill(data_skill, skill_level, grade, point, reinforce_level);
        }

        fcSkill pvp_skill = FindPVPSkill(data_skill._key);
        if (pvp_skill != null)
        {
            pvp_skill.p_skill_point = point;
            pvp_skill.p_reinforce_level = reinforce_level;
            pvp_skill.p_skill_level = skill_level;
            pvp_skill.p_skill_grade = grade;
        }
    }
    public fcSkill AddBattleSkill(fcDataInfoSkill data_skill, int skill_level, int grade, int index, int point, int reinforce_level)
    {
        // An owned skill is reused as is, keeping its own level and grade; otherwise a new
        // instance is made that goes only into the battle set, not the owned lists.
        fcSkill skill = FindSkill(data_skill._key);
        if (skill == null)
        {
            skill = _CreateSkill(data_skill, skill_level, grade, _character, point, reinforce_level);
        }

        if (skill != null)
        {
            AddBattleSkill(skill, index);
        }

        return skill;
    }

    // Another player's hero: its skills come at the hero's base level and grade, in list order.
    public fcSkill AddBattleSkill(fcDataInfoSkill data_skill)
    {
        return AddBattleSkill(data_skill, _character.p_base_skill_level, _character.p_base_skill_grade, _battle_skill_list.Count, 0, 0);
    }

    public void AddBattleSkill(fcSkill skill, int index)
    {
        // A skill of grade zero or below never enters battle, and its position is not set.
        if(skill.p_skill_grade <= 0)
            return;
        
        // A key already present keeps its first entry, yet the index is still written onto the
        // passed skill.
        if (FindBattleSkill(skill.p_data_skill._key) == null)
        {
            _battle_skill_list.Add(skill.p_data_skill._key, skill);
        }

        skill.skill_position = index;
    }
    public void RemoveSkill(fcDataInfoSkill data_skill)
    {
        // The battle set is not touched, so a removed skill stays active until the next
        // InitBattleSkill.
        _skill_list.Remove(data_skill._key);
        _pvp_skill_list.Remove(data_skill._key);
    }

    public fcSkill FindSkill(int skill_key)
    {
        fcSkill skc = null;
        if (_skill_list.TryGetValue(skill_key, out skc))
        {
            return skc;
        }

        return null;
    }

    public fcSkill FindPVPSkill(int skill_key)
    {
        fcSkill skc = null;
        if(_pvp_skill_list.TryGetValue(skill_key,out skc))
        {
            return skc;
        }
        return null;
    }
    public void InitBattleSkill(fcDataInfoMission data_mission)
    {
        // The battle set is rebuilt from scratch on each call.
        _battle_skill_list.Clear();

        int index = 0;
        // Versus missions swap in the versus base list; the added-skill list is swapped only when
        // its versus list exists.
        List<fcDataInfoSkill> skill_list = _character.p_Info._data_character._base_skill_list;
        if (data_mission!=null && data_mission._is_apply_pvp_skill)
        {
            skill_list = _character.p_Info._data_character._base_pvp_skill_list;
        }

        foreach (fcDataInfoSkill data_skill in skill_list)
        {
            // index advances even when a skill is rejected, so base and added skills take
            // consecutive positions in list order; for example, three base and two added skills
            // take 0 to 4.
            AddBattleSkill(data_skill, _character.p_base_skill_level, _character.p_base_skill_grade, index++,0,0);
        }
        if (_character.p_add_skill_list != null)
        {
            List<fcDataInfoSkill> add_skill = _character.p_add_skill_list;
            if (data_mission != null && data_mission._is_apply_pvp_skill && _character.p_add_pvp_skill_list != null)
            {
                add_skill = _character.p_add_pvp_skill_list;
            }

            foreach (fcDataInfoSkill data_skill in add_skill)
            {
                AddBattleSkill(data_skill, _character.p_base_skill_level, _character.p_base_skill_grade, index++, 0, 0);
            }
        }

        // Only the player's hero gets tutorial or deck skills, and only when a mission is given.
        if (_character.p_IsPlayerHero && data_mission != null)
        {
            if (data_mission._mission_type == fcE_MISSION_TYPE.Tutorial)
            {
                _ApplyTutorialSkill();
            }
            else
            {
                List<fcSkillSlotInfo> deck_list = GetSkillDeckList(data_mission._deck_type);
                if (deck_list != null)
                {
                    foreach (fcSkillSlotInfo info_skill in deck_list)
                    {
                        fcSkill skc = null;
                        // In versus missions the versus instance is preferred, with the normal one
                        // as fallback for keys that lack it.
                        if (data_mission._is_apply_pvp_skill)
                        {
                            skc = FindPVPSkill(info_skill._skill_key);
                        }
                        if (skc == null)
                        {
                            skc = FindSkill(info_skill._skill_key);
                        }

                        if (skc != null)
                        {
                            if(data_mission._is_not_use_summon_skill && skc.p_data_skill._item_skillstone_type == fcE_ITEM_SKILLSTONE_TYPE.Summon)
                                continue;

                            // Deck skills use the saved slot index as their position; a key
                            // already added from the base lists keeps its earlier entry.
                            AddBattleSkill(skc, info_skill._slot_index);
                        }
                    }
                }
            }
        }
    }

    private void _ApplyTutorialSkill()
    {
        List<int> list = fcSingleton<fcDataManager>.Instance._other_data.GetTutorialSkillKey(_character.p_data_character._character_type);

        if(list != null)
        {
            // Positions restart at zero here, independent of the base-skill positions; keys
            // missing from the data are skipped without using a position.
            int index = 0;
            foreach(int key in list)
            {
                fcDataInfoSkill skill = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(key, fcE_DATAINFO_TYPE.Skill);
                if(skill != null)
                {
                    // Tutorial skills are always level 1 and grade 1, with no point or reinforce.
                    AddBattleSkill(skill, 1, 1, index++,0,0);
                }
            }
        }
    }

    public fcSkill FindBattleSkill(int skill_key)
    {
        fcSkill skc = null;
        if(_battle_skill_list.TryGetValue(skill_key,out skc))
        {
            return skc;
        }

        return null;
    }

    public void UpdateBattleSkill()
    {
        // Only battle skills advance their cooldowns; other owned skills stay frozen.
        foreach (fcSkill skc in _battle_skill_list.Values)
        {
            skc.Update();
        }
    }

    virtual protected fcSkill _CreateSkill(fcDataInfoSkill data_skill, int skill_level, int grade, fcCharacter character, int point, int reinforce_level)
    {
        // A player's hero may only hold skills of its own character type; other characters accept
        // any skill.
        if (character.p_IsPlayerHero && character.p_data_character._character_type != data_skill._character_type)
            return null;

        fcSkill skc = null;

        switch (data_skill._skill_type)
        {
            case fcE_SKILL_TYPE.Aura:
                skc = new fcSkill_Aura(data_skill, skill_level, character);
                break;
            case fcE_SKILL_TYPE.Target:
                skc = new fcSkill_Target(data_skill, skill_level, character);
                break;
            case fcE_SKILL_TYPE.Passive:
                // Passive and unknown types use the base class, whose UpdateSkill does nothing.
                skc = new fcSkill(data_skill, skill_level, character);
                break;
            case fcE_SKILL_TYPE.Position:
                skc = new fcSkill_Position(data_skill, skill_level, character);
                break;
            case fcE_SKILL_TYPE.RangeMoving:
                skc = new fcSkill_RangeMoving(data_skill, skill_level, character);
                break;
            case fcE_SKILL_TYPE.Range:
                skc = new fcSkill_Range(data_skill, skill_level, character);
                break;
            case fcE_SKILL_TYPE.Rush:
                skc = new fcSkill_Rush(data_skill, skill_level, character);
                break;
            case fcE_SKILL_TYPE.ForceMove:
                skc = new fcSkill_ForceMove(data_skill, skill_level, character);
                break;
            default:
                skc = new fcSkill(data_skill, skill_level, character);
                break;
        }
        if (skc != null)
        {
            // Grade, point and reinforce are set after construction because the constructors take
            // only the level.
            skc.p_skill_grade = grade;
            skc.p_skill_point = point;
            skc.p_reinforce_level = reinforce_level;
        }
        return skc;
    }

    public void ApplyBattleSkill()
    {
        foreach(var item in _battle_skill_list.Values)
        {
            // The order matters: the abnormal list must be built before ApplyPassiveSkill reads
            // it. Cooldowns are then filled, so every battle skill starts ready, and reinforce
            // bonuses are added to the character's stats.
            item.AddAbnormalList();

            item.ApplyPassiveSkill();

            item.ResetCooltime();

            item.ApplyReinforceLevelStat();
        }
    }

    public void ResetCooltime(bool skill_use = false)
    {
        foreach (var item in _battle_skill_list.Values)
        {
            // With true every battle skill is set to just used; with false all become ready.
            item.ResetCooltime(skill_use);
        }
    }

    public void Reset()
    {
        // Covers both owned lists; battle-only instances made in AddBattleSkill for unowned keys
        // are not reset here.
        foreach (var item in _skill_list.Values)
        {
            item.p_abnormal_list.Clear();
            item.Reset();
            item.ResetCooltime();
        }

        foreach (var item in _pvp_skill_list.Values)
        {
            item.p_abnormal_list.Clear();
            item.Reset();
            item.ResetCooltime();
        }
    }


    #region 스킬 슬롯 관련

    public   List<fcSkillSlotInfo> GetSkillDeckList(fcE_DECK_TYPE type)
    {
        // Returns null, not an empty list, when no deck is stored for the type, so callers check
        // for it.
        if (_skill_deck_list.ContainsKey(type) == false)
            return null;

        return _skill_deck_list[type];
    }

    public bool SetSkillDeckInfo(fcE_DECK_TYPE type, int slot, int key)
    {
        // A slot of -1 and deck types the data manager does not enable are rejected with false; a
        // deck list is created on first use.
        if (slot == -1)
            return false;

        if (fcDataManager.EnableDeckList(type) == false)
            return false;

        if (_skill_deck_list.ContainsKey(type) == false)
        {
            _skill_deck_list[type] = new List<fcSkillSlotInfo>();
        }

        return SetSkillDeckInfo(_skill_deck_list[type], slot, key);
    }

    public bool SetSkillDeckInfo(fcE_DECK_TYPE type, List<fcSkillSlotInfo> info_list)
    {

        if (info_list == null)
        {
            info_list = new List<fcSkillSlotInfo>();
        }
        else
        {
            // The caller's list is copied so later changes to it don't alter the stored deck,
            // though the slot objects themselves are shared; null stores an empty deck.
            info_list = new List<fcSkillSlotInfo>(info_list);
        }

        if (_skill_deck_list.ContainsKey(type) == false)
        {
            _skill_deck_list.Add(type, info_list);
        }
        else
        {
            _skill_deck_list[type] = info_list;
        }
        
        return true;
    }
    public bool SetSkillDeckInfo(List<fcSkillSlotInfo> deck_list, int slot, int key)
    {
        if (deck_list == null)
            return false;

        // The first entry with this slot index is updated or, when there is none, a new one is
        // appended.
        fcSkillSlotInfo info = deck_list.Find((item) => { return item._slot_index == slot; });

        // Key 0 clears the slot; removing when no entry exists has no effect.
        if (key == 0)
        {
            deck_list.Remove(info);
            return true;
        }
        
        if (info == null)
        {
            info = new fcSkillSlotInfo();
            deck_list.Add(info);
        }

        info._skill_key = key;
        info._slot_index = slot;

        return true;
    }

    public void SkillDeckClear()
    {
        _skill_deck_list.Clear();
    }
    #endregion

    #region 스킬 배틀 포인트 계산 관련

    public  int GetSkillListBattlePoint(ref List<fcSkillSlotInfo> skill_list)
    {
        int battle_point = 0;

        if (skill_list != null)
        {
            foreach (fcSkillSlotInfo info in skill_list)
            {
                // Keys are looked up in the normal owned list, not the versus one, and slots whose
                // key is not owned add nothing.
                fcSkill item = this.FindSkill(info._skill_key);
                if (item != null)
                {
                    battle_point += item.GetSkillBattlePoint();
                }
            }
        }

        return battle_point;
    }

    public int GetAllSkillBattlePoint()
    {
        int battle_point = 0;

        foreach (fcSkill item in _skill_list.Values)
        {
            // Only skills with a positive grade and a positive data order are counted.
            if (item != null && item.p_skill_grade > 0 && item.p_data_skill._order > 0)
            {
                int skill_battle_point = item.GetSkillBattlePoint();
                battle_point += skill_battle_point;
            }
        }

        return battle_point;
    }

    public int GetSkillDeckBattlePoint(fcE_DECK_TYPE deck_type)
    {
        List<fcSkillSlotInfo> skill_deck_list = GetSkillDeckList(deck_type);
        // A type with no deck sums to 0.
        return GetSkillListBattlePoint(ref skill_deck_list);
    }
    #endregion

    public List<fcSkill> GetLevelUpAbleList(int level)
    {
        List<fcSkill> result = new List<fcSkill>();

        foreach (fcSkill item in _skill_list.Values)
        {
            // The check is strictly below the given level: with level 10, a skill at 9 is listed
            // and one at 10 is not; skills of grade zero or below are left out.
            if (item != null && item.p_skill_grade > 0 && item.p_skill_level < level)
            {
                result.Add(item);
            }
        }

        return result;
    }
    public int GetLevelUpAbleCount(int level)
    {
        List<fcSkill> result = GetLevelUpAbleList(level);
        return result.Count;
    }
}
