/// <summary>
/// Taking over the master makes the player master; the guild info page reloads.
/// </summary>
public class fcGM_Packet_TakeOverGuildMasterAck : fcGameMessage
{
	int _result;

	public fcGM_Packet_TakeOverGuildMasterAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_TakeOverGuildMasterAck packet = new fcPacket_TakeOverGuildMasterAck();
		packet.ByteToPacket(pData);

		_result = packet.result;
	}

	public override bool Update()
	{
		// On failure the result code picks the message key, e.g. result 3 shows
		// "GT_Guild_Request_Error_3", and no guild data changes.
		if (_result != fcGlobal_Define.NET_SUCCESS)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Request_Error_" + _result, fcE_MESSAGE_BOX_TYPE.OK);
			return false;
		}

		fcPlayerGuildInfo guild = fcSingleton<fcPlayerInfo>.Instance.p_guild_info;
		// The player's own member entry and the stored guild grade both become master; a missing
		// entry is skipped, but guild._grade is still set.
		GuildMemberInfo me = guild._guild_member_list.Find(item => item.player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no);
		if (me != null)
			me.grade = (byte)fcE_GUILD_MEMBER_GRADE.MASTER;
		guild._grade = fcE_GUILD_MEMBER_GRADE.MASTER;

		if (fcSingleton<fcUIManager>.Instance.p_guild_ui != null)
		{
			fcSingleton<fcUIManager>.Instance.p_guild_ui.p_my_grade = guild._grade;
			// A zero check time marks the info page as stale so it reloads; all of this is skipped
			// when the guild UI isn't open.
			fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_check_time = new System.DateTime(0);
		}
		return false;
	}
}
