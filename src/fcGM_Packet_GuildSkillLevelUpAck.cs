/// <summary>
/// Stores a guild skill's new level and the guild's remaining points, then refreshes the guild
/// skill UI.
/// </summary>
public class fcGM_Packet_GuildSkillLevelUpAck : fcGameMessage
{
	int _skill_key;
	int _level;
	int _point;

	public fcGM_Packet_GuildSkillLevelUpAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_GuildSkillLevelUpAck packet = new fcPacket_GuildSkillLevelUpAck();
		packet.ByteToPacket(pData);

		_skill_key = (int)packet.skill_key;
		_level = packet.ret_level;
		_point = (int)packet.ret_point;
	}

	public override bool Update()
	{
		fcPlayerGuildInfo guild = fcSingleton<fcPlayerInfo>.Instance.p_guild_info;
		// An unknown skill key skips the skill update, but the points and the UI refresh below
		// still happen.
		fcDataInfoGuildSkill data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoGuildSkill>(_skill_key, fcE_DATAINFO_TYPE.GuildSkill);
		if (data != null)
		{
			fcPlayerGuildSkillInfo skill;
			// Skills are keyed by skill type; a type the guild has not learned yet gets a new
			// entry holding the data.
			if (guild._guild_skill_list.TryGetValue(data._type, out skill) == false)
			{
				skill = new fcPlayerGuildSkillInfo();
				skill._data = data;
				guild._guild_skill_list.Add(data._type, skill);
			}
			// The new level is stored in the entry's _point field.
			skill._point = _level;
		}

		// Remaining guild points are written only when the player's guild info is loaded.
		if (guild._guild_info != null)
			guild._guild_info.public_info.point = _point;

		if (fcSingleton<fcUIManager>.Instance.p_guild_ui != null)
			fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_skill.SetSkillList();
		return false;
	}
}
