/// <summary>
/// The player's own guild info is kept in the player's guild state; another guild's info is kept
/// by the guild UI, which is opened in visit mode when it is not showing yet.
/// </summary>
public class fcGM_Packet_GetGuildInfoAck : fcGameMessage
{
	int _result;
	GuildInfo _info;

	public fcGM_Packet_GetGuildInfoAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_GetGuildInfoAck packet = new fcPacket_GetGuildInfoAck();
		packet.ByteToPacket(pData);

		_result = packet.result;
		_info = packet.guild_info;
	}

	public override bool Update()
	{
		if (_result != fcGlobal_Define.NET_SUCCESS)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Request_Error_" + _result, fcE_MESSAGE_BOX_TYPE.OK);
			return false;
		}

		// A received guild number equal to the player's stored guild number marks the player's own
		// guild; only then is the player's guild state overwritten.
		long guild_no = _info.public_info.no;
		bool is_mine = guild_no == fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no;
		fcUIM_Guild guild_ui = fcSingleton<fcUIManager>.Instance.p_guild_ui;

		if (is_mine)
		{
			fcSingleton<fcPlayerInfo>.Instance.p_guild_info.SetData(_info);
			// The main screen's icons are refreshed only when the main screen is current and its
			// UI object exists.
			if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main && fcSingleton<fcUIManager>.Instance.p_main_ui != null)
				fcSingleton<fcUIManager>.Instance.p_main_ui.SetIconInfo();
		}

		// The guild UI is not usable here: another screen is current or there is no guild UI
		// object.
		if (fcSingleton<fcUIManager>.Instance.m_iCurUIType != (int)fcE_UI_TYPE.M_Guild || guild_ui == null)
		{
			// For the player's own guild the stored state is enough, so no screen is opened.
			if (is_mine)
				return false;

			// The current screen and part are handed to SetReservationScene before the switch to
			// the guild info part.
			fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Guild, (int)fcE_UI_PART.GuildInfo);
			// guild_ui is read again after ChangeScene instead of using the value taken before the
			// switch.
			guild_ui = fcSingleton<fcUIManager>.Instance.p_guild_ui;
			guild_ui.p_other_guild_info = _info;
			guild_ui.SetSceneType(guild_no, true);
			return false;
		}

		// Another guild's info is stored on the UI even when that UI still shows a different
		// guild.
		if (is_mine == false)
			guild_ui.p_other_guild_info = _info;

		// A page already showing this guild number gets the info added. Otherwise only another
		// guild switches the UI to it, in visit mode.
		if (guild_ui.p_guild_no == guild_no)
			guild_ui.p_guild_info.AddGuildInfo(_info);
		else if (is_mine == false)
			guild_ui.SetSceneType(guild_no, true);
		return false;
	}
}
