/// <summary>
/// Adds the pending join requests to the guild info UI.
/// </summary>
public class fcGM_Packet_GetRequestsToJoinGuildAck : fcGameMessage
{
	fcPacket_GetRequestsToJoinGuildAck _ack;

	public fcGM_Packet_GetRequestsToJoinGuildAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_GetRequestsToJoinGuildAck packet = new fcPacket_GetRequestsToJoinGuildAck();
		packet.ByteToPacket(pData);

		_ack = packet;
	}

	public override bool Update()
	{
		if (_ack != null && fcSingleton<fcUIManager>.Instance.p_guild_ui != null)
			fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.AddRequestList(_ack);
		return false;
	}
}
