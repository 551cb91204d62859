/// <summary>
/// A skill around the caster; it needs no target and its effect follows the caster.
/// </summary>
public class fcSkill_Aura : fcSkill
{
	public fcSkill_Aura(fcDataInfoSkill data_skill, int skill_level, fcCharacter character)
		: base(data_skill, skill_level, character)
	{
	}

	public override bool IsUseTarget()
	{
		return false;
	}
}
