// Points the player has put into one player skill.
public class fcPlayerSkillInfo
{
	public fcDataInfoPlayerSkill	_data;
	public int						_point;
}
