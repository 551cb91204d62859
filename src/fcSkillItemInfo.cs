/// <summary>
/// A skill stone row of the skill select list: the hero's skill and the deck it is shown for.
/// </summary>
public class fcSkillItemInfo
{
	public fcSkill info;
	public fcE_DECK_TYPE type;
}
