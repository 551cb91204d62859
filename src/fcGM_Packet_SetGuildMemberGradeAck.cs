/// <summary>
/// Applies a member's new grade to the member list, and to the player's own grade when it is the
/// player, then reloads the guild info page.
/// </summary>
public class fcGM_Packet_SetGuildMemberGradeAck : fcGameMessage
{
	int _result;
	ulong _player_no;
	fcE_GUILD_MEMBER_GRADE _grade;

	public fcGM_Packet_SetGuildMemberGradeAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_SetGuildMemberGradeAck packet = new fcPacket_SetGuildMemberGradeAck();
		packet.ByteToPacket(pData);

		_result = packet.result;
		_player_no = packet.grade_player_no;
		_grade = (fcE_GUILD_MEMBER_GRADE)packet.grade;
	}

	public override bool Update()
	{
		if (_result != fcGlobal_Define.NET_SUCCESS)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Request_Error_" + _result, fcE_MESSAGE_BOX_TYPE.OK);
			return false;
		}

		fcPlayerGuildInfo guild = fcSingleton<fcPlayerInfo>.Instance.p_guild_info;
		GuildMemberInfo member = guild._guild_member_list.Find(item => item.player_no == _player_no);
		if (member != null)
			member.grade = (byte)_grade;

		if (_player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
			guild._grade = _grade;

		if (fcSingleton<fcUIManager>.Instance.p_guild_ui != null)
		{
			fcSingleton<fcUIManager>.Instance.p_guild_ui.p_my_grade = guild._grade;
			fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_check_time = new System.DateTime(0);
		}
		return false;
	}
}
