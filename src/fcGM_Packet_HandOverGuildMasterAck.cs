/// <summary>
/// The chosen member becomes master and the player becomes an ordinary member; the guild info page
/// reloads.
/// </summary>
public class fcGM_Packet_HandOverGuildMasterAck : fcGameMessage
{
	int _result;
	ulong _player_no;

	public fcGM_Packet_HandOverGuildMasterAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_HandOverGuildMasterAck packet = new fcPacket_HandOverGuildMasterAck();
		packet.ByteToPacket(pData);

		_result = packet.result;
		_player_no = packet.new_master_player_no;
	}

	public override bool Update()
	{
		if (_result != fcGlobal_Define.NET_SUCCESS)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Request_Error_" + _result, fcE_MESSAGE_BOX_TYPE.OK);
			return false;
		}

		fcPlayerGuildInfo guild = fcSingleton<fcPlayerInfo>.Instance.p_guild_info;
		ulong my_no = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no;
		// Grades change in place in the player's own member list: the new master gets MASTER, the
		// player's entry MEMBER, and every other member keeps theirs.
		foreach (GuildMemberInfo member in guild._guild_member_list)
		{
			if (member.player_no == _player_no)
				member.grade = (byte)fcE_GUILD_MEMBER_GRADE.MASTER;
			else if (member.player_no == my_no)
				member.grade = (byte)fcE_GUILD_MEMBER_GRADE.MEMBER;
		}
		// The player's stored grade becomes MEMBER even if no list entry matched the player's
		// number.
		guild._grade = fcE_GUILD_MEMBER_GRADE.MEMBER;

		if (fcSingleton<fcUIManager>.Instance.p_guild_ui != null)
		{
			// The UI's copy of the grade is set from guild._grade so both agree.
			fcSingleton<fcUIManager>.Instance.p_guild_ui.p_my_grade = guild._grade;
			// The check time is reset to tick zero, the same reset the accept and quit handlers
			// use.
			fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_check_time = new System.DateTime(0);
		}
		return false;
	}
}
