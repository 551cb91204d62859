/// <summary>
/// Pairs a guild skill's point value with its data entry.
/// </summary>
public class fcPlayerGuildSkillInfo {
	public int _point;
	public fcDataInfoGuildSkill _data;
}
