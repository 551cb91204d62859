/// <summary>
/// A skill over an area in front of the caster, turned toward its target or aimed point.
/// </summary>
public class fcSkill_Range : fcSkill
{
	public fcSkill_Range(fcDataInfoSkill data_skill, int skill_level, fcCharacter character)
		: base(data_skill, skill_level, character)
	{
	}

	protected override void StartSkill()
	{
		if (IsChangeTargetDir() && !_attacker.p_is_no_rotation)
		{
			_attacker.SetTargetDir(IsUseTarget() && _attacker.p_Target != null, true, _data_skill._is_reverse_target_dir);
		}
	}
}
