/*
 * Moves the caster's current target along the horizontal caster-to-target line. StartSkill fixes
 * the destination once, and UpdateSkill steps the target toward it each frame until it is within
 * 0.1 units.
 */
using UnityEngine;

/// <summary>
/// Pulls or pushes the target (fcE_ForceMove_Type in _param1) by _force_move_target units at the
/// pull/push speed; the server sends the final positions.
/// </summary>
public class fcSkill_ForceMove : fcSkill
{
	fcCharacter _target = null;
	Vector3 _dest = Vector3.zero;

	public fcSkill_ForceMove(fcDataInfoSkill data_skill, int skill_level, fcCharacter character)
		: base(data_skill, skill_level, character)
	{
	}

	protected override void StartSkill()
	{
		_target = _attacker.p_Target;
		if (_target == null || _target.m_GameObject == null || _attacker.m_GameObject == null)
		{
			_target = null;
			return;
		}

		Vector3 dir = _target.p_Position - _attacker.p_Position;
		dir.y = 0.0f;
		dir.Normalize();
		fcE_ForceMove_Type type = (fcE_ForceMove_Type)(int)_data_skill._param1;
		bool is_pull = type == fcE_ForceMove_Type.Pull_Single || type == fcE_ForceMove_Type.Pull_Range;
		// Example: with the target 5 units east of the caster and _force_move_target 2, a pull
		// ends 3 units east of the caster and a push ends 7.
		_dest = _target.p_Position + (is_pull ? -dir : dir) * _data_skill._force_move_target;
	}

	protected override void UpdateSkill()
	{
		if (_target == null)
		{
			return;
		}
		if (_target.m_GameObject == null)
		{
			_target = null;
			return;
		}
		Vector3 pos = Vector3.MoveTowards(_target.p_Position, _dest, _pull_push_speed * Time.deltaTime);
		_target.SetPosition(pos.x, pos.z);
		// A sqrMagnitude under 0.01 means a distance under 0.1 units; clearing _target ends the
		// movement.
		if ((pos - _dest).sqrMagnitude < 0.01f)
		{
			_target = null;
		}
	}

	public override void Reset()
	{
		_target = null;
	}
}
