using System.Collections.Generic;

/// <summary>
/// Collects a guild's learned skills page by page, into the player's own guild skills or the
/// visited guild's. With the last page the guild skill UI is refreshed.
/// </summary>
public class fcGM_Packet_GuildSkillListAck : fcGameMessage
{
	fcPacket_GuildSkillListAck _ack;

	public fcGM_Packet_GuildSkillListAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_GuildSkillListAck packet = new fcPacket_GuildSkillListAck();
		packet.ByteToPacket(pData);

		_ack = packet;
	}

	public override bool Update()
	{
		fcPlayerGuildInfo guild = fcSingleton<fcPlayerInfo>.Instance.p_guild_info;
		Dictionary<fcE_GUILD_SKILL, fcPlayerGuildSkillInfo> list = _ack.guild_no == guild._guild_no ? guild._guild_skill_list : guild._other_guild_skill_list;

		if (_ack.start)
			list.Clear();

		for (int i = 0; i < _ack.skill_count; i++)
		{
			fcDataInfoGuildSkill data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoGuildSkill>(_ack.skill_infos[i].skill_key, fcE_DATAINFO_TYPE.GuildSkill);
			if (data == null)
				continue;

			fcPlayerGuildSkillInfo skill = new fcPlayerGuildSkillInfo();
			skill._point = _ack.skill_infos[i].skill_level;
			skill._data = data;
			list[data._type] = skill;
		}

		if (_ack.end && fcSingleton<fcUIManager>.Instance.p_guild_ui != null)
			fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_skill.SetSkillList();
		return false;
	}
}
