using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows where a skill will land, per caster: a line from the caster toward the aimed point as
/// long as the skill's reach and as wide as its damage range, or a circle of the damage range at
/// the point. Hide removes the caster's guide.
/// </summary>
public class fcSkillGuideLine : fcSingleton<fcSkillGuideLine>
{
	const string _DEFAULT_SHADER = fcUIB_FingerControl._valrelio_line_name;
	const int _CIRCLE_POINT_COUNT = 24;

	Dictionary<fcCharacter, LineRenderer> _guide_list = new Dictionary<fcCharacter, LineRenderer>();

	LineRenderer _GetLine(fcCharacter character, fcSkill skill, float width, int point_count)
	{
		Hide(character);
		string shader = skill.p_data_skill._line_shader.Length > 0 ? skill.p_data_skill._line_shader : _DEFAULT_SHADER;
		LineRenderer line = fcSingleton<fcLineRenderer>.Instance.CreateLine(width, point_count, Color.white, shader);
		_guide_list.Add(character, line);
		return line;
	}

	public void Add(fcCharacter character, fcSkill skill, Vector3 pos)
	{
		LineRenderer line = _GetLine(character, skill, Mathf.Max(skill.p_data_skill._damage_range, 0.1f), 2);
		Vector3 start = character.p_Position;
		Vector3 dir = pos - start;
		dir.y = 0.0f;
		if (dir == Vector3.zero)
		{
			dir = character.p_dir;
		}
		line.SetPosition(0, start);
		line.SetPosition(1, start + dir.normalized * skill.p_data_skill._distance);
	}

	public void DrawCircle(fcCharacter character, fcSkill skill, float range, Vector3 pos)
	{
		LineRenderer line = _GetLine(character, skill, 0.1f, _CIRCLE_POINT_COUNT + 1);
		for (int i = 0; i <= _CIRCLE_POINT_COUNT; ++i)
		{
			double angle = i * System.Math.PI * 2.0 / _CIRCLE_POINT_COUNT;
			line.SetPosition(i, pos + new Vector3((float)System.Math.Cos(angle), 0.0f, (float)System.Math.Sin(angle)) * range);
		}
	}

	public void Hide(fcCharacter character)
	{
		LineRenderer line = null;
		if (character != null && _guide_list.TryGetValue(character, out line))
		{
			_guide_list.Remove(character);
			if (line != null)
			{
				Destroy(line.gameObject);
			}
		}
	}

	public void Clear()
	{
		foreach (LineRenderer line in _guide_list.Values)
		{
			if (line != null)
			{
				Destroy(line.gameObject);
			}
		}
		_guide_list.Clear();
	}

	// The guide materials of the hero's battle skills.
	public List<string> PreloadBattleResource()
	{
		List<string> result = new List<string>();
		result.Add(_DEFAULT_SHADER + ".mat");
		foreach (fcSkill skill in fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.GetBattleSkillList().Values)
		{
			string name = skill.p_data_skill._line_shader + ".mat";
			if (skill.p_data_skill._line_shader.Length > 0 && !result.Contains(name))
			{
				result.Add(name);
			}
		}
		return result;
	}
}
