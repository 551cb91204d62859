/// <summary>
/// A rejected request leaves the request list.
/// </summary>
public class fcGM_Packet_RejectRequestToJoinGuildAck : fcGameMessage
{
	/// <summary>
	/// Both fields are filled in SetData and read in Update, so SetData must run first.
	/// </summary>
	int _result;
	ulong _player_no;

	public fcGM_Packet_RejectRequestToJoinGuildAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_RejectRequestToJoinGuildAck packet = new fcPacket_RejectRequestToJoinGuildAck();
		packet.ByteToPacket(pData);

		_result = packet.result;
		_player_no = packet.reject_player_no;
	}

	public override bool Update()
	{
		if (_result != fcGlobal_Define.NET_SUCCESS)
		{
			// On failure the error box is shown and the request list is left unchanged.
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Request_Error_" + _result, fcE_MESSAGE_BOX_TYPE.OK);
			return false;
		}

		// Without a guild UI nothing is removed; unlike the accept handler, the check time is not
		// reset.
		if (fcSingleton<fcUIManager>.Instance.p_guild_ui != null)
			fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.RemoveRequest(_player_no);
		return false;
	}
}
