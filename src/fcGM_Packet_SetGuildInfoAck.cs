/// <summary>
/// Hands the result of the guild option change to the option window, which applies the saved
/// options on success.
/// </summary>
public class fcGM_Packet_SetGuildInfoAck : fcGameMessage
{
	byte _result;

	public fcGM_Packet_SetGuildInfoAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_SetGuildInfoAck packet = new fcPacket_SetGuildInfoAck();
		packet.ByteToPacket(pData);

		_result = packet.result;
	}

	public override bool Update()
	{
		if (_result != fcGlobal_Define.NET_SUCCESS)
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Request_Error_" + _result, fcE_MESSAGE_BOX_TYPE.OK);

		if (fcSingleton<fcUIManager>.Instance.p_guild_ui != null && fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_option != null)
			fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_option.SetSaveData(_result);
		return false;
	}
}
