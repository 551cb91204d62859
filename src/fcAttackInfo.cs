using UnityEngine;

/// <summary>
/// Who fires a bullet at whom, with which skill (null for a normal attack) and at which point.
/// </summary>
public class fcAttackInfo
{
	public fcCharacter _attacker;
	public fcCharacter _target;
	public fcSkill _skill;
	public Vector2 _target_position;

	public fcAttackInfo(fcCharacter attacker, fcCharacter target, fcSkill skill, Vector2 target_position)
	{
		_attacker = attacker;
		_target = target;
		_skill = skill;
		_target_position = target_position;
	}
}
