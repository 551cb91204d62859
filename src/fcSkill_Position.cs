/// <summary>
/// A skill aimed at a point on the ground: the caster turns to the point when it starts.
/// </summary>
public class fcSkill_Position : fcSkill
{
	public fcSkill_Position(fcDataInfoSkill data_skill, int skill_level, fcCharacter character)
		: base(data_skill, skill_level, character)
	{
	}

	protected override void StartSkill()
	{
		if (IsChangeTargetDir() && !_attacker.p_is_no_rotation)
		{
			_attacker.SetTargetDir(false, true, _data_skill._is_reverse_target_dir);
		}
	}
}
