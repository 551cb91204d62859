/// <summary>
/// A deleted guild clears the player's guild and returns to the main screen.
/// </summary>
public class fcGM_Packet_DeleteGuildAck : fcGameMessage
{
	/// <summary>
	/// Update reads _result, copied from the packet in SetData, so SetData must run first; any code
	/// other than NET_SUCCESS ends Update with an error box.
	/// </summary>
	int _result;

	public fcGM_Packet_DeleteGuildAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_DeleteGuildAck packet = new fcPacket_DeleteGuildAck();
		packet.ByteToPacket(pData);

		_result = packet.result;
	}

	public override bool Update()
	{
		if (_result != fcGlobal_Define.NET_SUCCESS)
		{
			// The text key is built from the code, e.g. result 3 looks up
			// "GT_Guild_Request_Error_3".
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Request_Error_" + _result, fcE_MESSAGE_BOX_TYPE.OK);
			return false;
		}

		// The guild is removed on any screen; only a player on the guild UI is moved to main.
		fcSingleton<fcPlayerInfo>.Instance.RemoveGuild();
		if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Guild)
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main);
		return false;
	}
}
