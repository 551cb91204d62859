/// <summary>
/// A created guild makes the player its master, joins the guild chat group and opens the new
/// guild's info page.
/// </summary>
public class fcGM_Packet_CreateGuildAck : fcGameMessage
{
	/// <summary>
	/// Server result code: anything but NET_SUCCESS shows the GT_Guild_Request_Error_ text for that
	/// code, and Update then changes no state.
	/// </summary>
	int _result;
	long _guild_no;

	public fcGM_Packet_CreateGuildAck(){}

	/// <summary>
	/// SetData must run before Update; it keeps only the result code and the new guild number from
	/// the decoded ack.
	/// </summary>
	public override void SetData(byte[] pData)
	{
		fcPacket_CreateGuildAck packet = new fcPacket_CreateGuildAck();
		packet.ByteToPacket(pData);

		_result = packet.result;
		_guild_no = packet.guild_no;
	}

	public override bool Update()
	{
		if (_result != fcGlobal_Define.NET_SUCCESS)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Request_Error_" + _result, fcE_MESSAGE_BOX_TYPE.OK);
			return false;
		}

		// The guild number and MASTER grade go into the player's guild info before the chat-group
		// request and scene change below.
		fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no = _guild_no;
		fcSingleton<fcPlayerInfo>.Instance.p_guild_info._grade = fcE_GUILD_MEMBER_GRADE.MASTER;
		fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_RegisterToScalarGroupReq(fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_GUILD, _guild_no, true);

		// p_guild_ui is used only after this call opens the guild scene on its GuildInfo part.
		fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Guild, (int)fcE_UI_PART.GuildInfo);
		fcSingleton<fcUIManager>.Instance.p_guild_ui.SetSceneType(_guild_no, false);
		return false;
	}
}
