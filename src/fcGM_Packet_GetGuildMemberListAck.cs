using System.Collections.Generic;

/// <summary>
/// Collects a guild's members page by page, into the player's own member list or the visited
/// guild's list. With the last page the player's own grade is taken and the list goes to the guild
/// info UI.
/// </summary>
public class fcGM_Packet_GetGuildMemberListAck : fcGameMessage
{
	fcPacket_GetGuildMemberListAck _ack;

	public fcGM_Packet_GetGuildMemberListAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_GetGuildMemberListAck packet = new fcPacket_GetGuildMemberListAck();
		packet.ByteToPacket(pData);

		_ack = packet;
	}

	public override bool Update()
	{
		fcPlayerGuildInfo guild = fcSingleton<fcPlayerInfo>.Instance.p_guild_info;
		bool is_mine = _ack.guild_no == guild._guild_no;
		List<GuildMemberInfo> list = is_mine ? guild._guild_member_list : guild._other_guild_member_list;

		if (_ack.start)
			list.Clear();

		for (int i = 0; i < _ack.guild_member_count; i++)
		{
			GuildMemberInfo member = _ack.guild_member_infos[i];
			list.Add(member);
			if (is_mine && member.player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
				guild._grade = (fcE_GUILD_MEMBER_GRADE)member.grade;
		}

		fcUIM_Guild guild_ui = fcSingleton<fcUIManager>.Instance.p_guild_ui;
		if (_ack.end && guild_ui != null)
		{
			if (is_mine)
				guild_ui.p_my_grade = guild._grade;
			if (guild_ui.p_guild_no == _ack.guild_no)
				guild_ui.p_guild_info.SetMemberList(list);
		}
		return false;
	}
}
