using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the status effects the server put on one character: per-type reference counts, the
/// move/attack/skill disable counters, stat abnormals, their effects and the time left. A second
/// add with the same uid refreshes time and stacks.
/// </summary>
public class fcAbnormalController
{
	fcCharacter _character;
	Dictionary<ulong, fcAbnormal> _abnormal_list = new Dictionary<ulong, fcAbnormal>();
	List<ulong> _remove_list = new List<ulong>();

	public fcAbnormalController(fcCharacter character)
	{
		_character = character;
	}

	public Dictionary<ulong, fcAbnormal> p_abnormal_list { get { return _abnormal_list; } }

	/// <summary>
	/// Returns null when the character is immune to it.
	/// </summary>
	public fcAbnormal AddAbnormal(fcDataInfoAbnormal data_abnormal, ulong abnormal_uid, short skill_level, short skill_grade, fcCharacter attacker, float time, short stack_count)
	{
		if (data_abnormal == null)
		{
			return null;
		}

		fcAbnormal abn = null;
		if (_abnormal_list.TryGetValue(abnormal_uid, out abn))
		{
			_ApplyStat(abn, false);
			abn.Set(skill_level, skill_grade, time, stack_count);
			_ApplyStat(abn, true);
			return abn;
		}

		if (_character.IsImmunity(data_abnormal))
		{
			return null;
		}

		abn = new fcAbnormal(data_abnormal, abnormal_uid, _character, attacker);
		abn.Set(skill_level, skill_grade, time, stack_count);
		_abnormal_list.Add(abnormal_uid, abn);

		_AddRefCount(abn, 1);
		_ApplyStat(abn, true);
		if (_character.m_GameObject != null)
		{
			_character.CreateAbnormalEffect(abn);
		}
		return abn;
	}

	public void RemoveAbnormal(ulong abnormal_uid)
	{
		fcAbnormal abn = null;
		if (!_abnormal_list.TryGetValue(abnormal_uid, out abn))
		{
			return;
		}

		_abnormal_list.Remove(abnormal_uid);
		_AddRefCount(abn, -1);
		_ApplyStat(abn, false);
		if (_character.m_GameObject != null)
		{
			_character.RemoveAbnormalEffect(abn);
		}
	}

	public void Update()
	{
		foreach (fcAbnormal abn in _abnormal_list.Values)
		{
			abn.UpdateTime(Time.deltaTime);
			if (abn.p_is_expired)
			{
				_remove_list.Add(abn.p_abnormal_uid);
			}
		}

		if (_remove_list.Count > 0)
		{
			foreach (ulong uid in _remove_list)
			{
				RemoveAbnormal(uid);
			}
			_remove_list.Clear();
		}
	}

	// The character has already cleared its counters and stats; only the list goes.
	public void Reset()
	{
		_abnormal_list.Clear();
		_remove_list.Clear();
	}

	// Abnormals that only apply to the living end with the character's death.
	public void OnDeadAbnoraml()
	{
		foreach (fcAbnormal abn in _abnormal_list.Values)
		{
			if (abn.p_data_abnormal._is_apply_live)
			{
				_remove_list.Add(abn.p_abnormal_uid);
			}
		}
		foreach (ulong uid in _remove_list)
		{
			RemoveAbnormal(uid);
		}
		_remove_list.Clear();
	}

	/// <summary>
	/// True when an active Immunity abnormal covers this one: by its category (CC covers crowd
	/// control) or by its list of abnormal types.
	/// </summary>
	public bool IsImmunityAbnormal(fcDataInfoAbnormal apply_abnormal)
	{
		foreach (fcAbnormal abn in _abnormal_list.Values)
		{
			fcDataInfoAbnormal immunity = abn.p_data_abnormal;
			if (immunity._abnormal_type != fcE_ABNORMAL_TYPE.Immunity)
			{
				continue;
			}
			if (immunity._check_immunity_abnormal_type == fcE_IMMUNITY_ABNORMAL_TYPE.CC && apply_abnormal._is_crowd_control_abnormal)
			{
				return true;
			}
			if (immunity._check_immunity_abnormal_list.ContainsKey(apply_abnormal._abnormal_type))
			{
				return true;
			}
		}
		return false;
	}

	void _AddRefCount(fcAbnormal abn, int add)
	{
		int type = (int)abn.p_data_abnormal._abnormal_type;
		int[] ref_count = _character.p_abnormal_ref_count;
		if (type < ref_count.Length)
		{
			ref_count[type] = Mathf.Max(0, ref_count[type] + add);
		}

		int[] disable = _character.p_character_disable;
		switch (abn.p_data_abnormal._abnormal_type)
		{
			case fcE_ABNORMAL_TYPE.Snare:
				_AddDisable(disable, fcE_CHARACTER_DISABLE_TYPE.Move, add);
				break;
			case fcE_ABNORMAL_TYPE.Blind:
				_AddDisable(disable, fcE_CHARACTER_DISABLE_TYPE.Attack, add);
				break;
			case fcE_ABNORMAL_TYPE.Silence:
				_AddDisable(disable, fcE_CHARACTER_DISABLE_TYPE.Skill, add);
				break;
			case fcE_ABNORMAL_TYPE.Sleep:
			case fcE_ABNORMAL_TYPE.Stun:
			case fcE_ABNORMAL_TYPE.Ice:
				_AddDisable(disable, fcE_CHARACTER_DISABLE_TYPE.Move, add);
				_AddDisable(disable, fcE_CHARACTER_DISABLE_TYPE.Attack, add);
				_AddDisable(disable, fcE_CHARACTER_DISABLE_TYPE.Skill, add);
				break;
		}
	}

	static void _AddDisable(int[] disable, fcE_CHARACTER_DISABLE_TYPE type, int add)
	{
		disable[(int)type] = Mathf.Max(0, disable[(int)type] + add);
	}

	void _ApplyStat(fcAbnormal abn, bool is_set)
	{
		if (abn.p_data_abnormal._character_stat_type == fcE_CHARACTER_STAT_TYPE.None)
		{
			return;
		}
		_character.AddStatAbnormal(abn.p_data_abnormal, abn.p_skill_level, abn.p_skill_grade, is_set, abn.p_stack_count);
		_character.ComputeTotalStates();
	}
}
