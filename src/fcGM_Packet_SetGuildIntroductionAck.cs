/// <summary>
/// Stores the guild's new introduction and refreshes the guild info page when it shows the player's
/// guild.
/// </summary>
public class fcGM_Packet_SetGuildIntroductionAck : fcGameMessage
{
	int _result;
	char[] _introduction;

	public fcGM_Packet_SetGuildIntroductionAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_SetGuildIntroductionAck packet = new fcPacket_SetGuildIntroductionAck();
		packet.ByteToPacket(pData);

		_result = packet.result;
		_introduction = packet.introduction;
	}

	public override bool Update()
	{
		if (_result != fcGlobal_Define.NET_SUCCESS)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Request_Error_" + _result, fcE_MESSAGE_BOX_TYPE.OK);
			return false;
		}

		fcPlayerGuildInfo guild = fcSingleton<fcPlayerInfo>.Instance.p_guild_info;
		if (guild._guild_info == null)
			return false;

		guild._guild_info.public_info.introduction = _introduction;

		fcUIM_Guild guild_ui = fcSingleton<fcUIManager>.Instance.p_guild_ui;
		if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Guild && guild_ui != null && guild_ui.p_guild_no == guild._guild_no)
			guild_ui.p_guild_info.AddGuildInfo(guild._guild_info);
		return false;
	}
}
