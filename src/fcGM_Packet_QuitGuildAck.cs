/// <summary>
/// Leaving the guild clears the player's guild and returns to the main screen; expelling another
/// member drops them from the member list and reloads the guild info page.
/// </summary>
public class fcGM_Packet_QuitGuildAck : fcGameMessage
{
	int _result;
	ulong _player_no;

	public fcGM_Packet_QuitGuildAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_QuitGuildAck packet = new fcPacket_QuitGuildAck();
		packet.ByteToPacket(pData);

		_result = packet.result;
		_player_no = packet.quit_player_no;
	}

	public override bool Update()
	{
		if (_result != fcGlobal_Define.NET_SUCCESS)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Request_Error_" + _result, fcE_MESSAGE_BOX_TYPE.OK);
			return false;
		}

		if (_player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
		{
			fcSingleton<fcPlayerInfo>.Instance.RemoveGuild();
			if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Guild)
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main);
			return false;
		}

		fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_member_list.RemoveAll(member => member.player_no == _player_no);
		if (fcSingleton<fcUIManager>.Instance.p_guild_ui != null)
			fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_check_time = new System.DateTime(0);
		return false;
	}
}
