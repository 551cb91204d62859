/// <summary>
/// An accepted request leaves the request list, and the guild info page reloads to show the new
/// member.
/// </summary>
public class fcGM_Packet_AcceptRequestToJoinGuildAck : fcGameMessage
{
	int _result;
	ulong _player_no;

	public fcGM_Packet_AcceptRequestToJoinGuildAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_AcceptRequestToJoinGuildAck packet = new fcPacket_AcceptRequestToJoinGuildAck();
		packet.ByteToPacket(pData);

		_result = packet.result;
		_player_no = packet.accept_player_no;
	}

	public override bool Update()
	{
		if (_result != fcGlobal_Define.NET_SUCCESS)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Request_Error_" + _result, fcE_MESSAGE_BOX_TYPE.OK);
			return false;
		}

		if (fcSingleton<fcUIManager>.Instance.p_guild_ui != null)
		{
			fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.RemoveRequest(_player_no);
			fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_check_time = new System.DateTime(0);
		}
		return false;
	}
}
