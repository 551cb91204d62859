using UnityEngine;

/// <summary>
/// A charge: the caster dashes to the aimed point (teleport skills jump there at once) while the
/// skill runs; Reset stops the dash.
/// </summary>
public class fcSkill_Rush : fcSkill
{
	protected bool _is_moving = false;

	public fcSkill_Rush(fcDataInfoSkill data_skill, int skill_level, fcCharacter character)
		: base(data_skill, skill_level, character)
	{
	}

	protected override void StartSkill()
	{
		if (!IsMoveMySelf() || _attacker.m_GameObject == null)
		{
			return;
		}
		if (IsTeleport())
		{
			_attacker.SetPositionV3(_attacker.p_target_position);
			return;
		}
		_attacker.SetTargetDir(false, true);
		_is_moving = true;
	}

	protected override void UpdateSkill()
	{
		if (!_is_moving)
		{
			return;
		}
		if (_attacker.m_GameObject == null || _attacker.ForceMoveToPosition(_attacker.p_play_move_speed * 3.0f, false))
		{
			_is_moving = false;
		}
	}

	public override void Reset()
	{
		_is_moving = false;
	}
}
