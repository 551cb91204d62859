/// <summary>
/// A skill on one target unit: the caster turns to the target when it starts.
/// </summary>
public class fcSkill_Target : fcSkill
{
	public fcSkill_Target(fcDataInfoSkill data_skill, int skill_level, fcCharacter character)
		: base(data_skill, skill_level, character)
	{
	}

	public override bool IsUseTarget()
	{
		return true;
	}

	protected override void StartSkill()
	{
		if (_attacker.p_Target != null && !_attacker.p_is_no_rotation)
		{
			_attacker.SetTargetDir(true, true, _data_skill._is_reverse_target_dir);
		}
	}
}
