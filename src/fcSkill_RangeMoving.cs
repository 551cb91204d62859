/// <summary>
/// An area skill that carries the caster forward to the aimed point while it hits; looping
/// skills keep moving until the server ends the state.
/// </summary>
public class fcSkill_RangeMoving : fcSkill_Rush
{
	public fcSkill_RangeMoving(fcDataInfoSkill data_skill, int skill_level, fcCharacter character)
		: base(data_skill, skill_level, character)
	{
	}

	protected override void UpdateSkill()
	{
		if (!_is_moving)
		{
			return;
		}
		if (_attacker.m_GameObject == null || (_attacker.ForceMoveToPosition(0.0f, false) && !IsLoopSkill()))
		{
			_is_moving = false;
		}
	}
}
