/// <summary>
/// A skill entry of an AI file: the message shown when the unit uses it.
/// </summary>
public class fcSkillEnableInfo
{
	public int skill_key;
	public string use_message = string.Empty;
}
