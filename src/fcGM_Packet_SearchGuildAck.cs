/// <summary>
/// Adds the guilds found by name to the guild list UI.
/// </summary>
public class fcGM_Packet_SearchGuildAck : fcGameMessage
{
	fcPacket_SearchGuildAck _ack;

	public fcGM_Packet_SearchGuildAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_SearchGuildAck packet = new fcPacket_SearchGuildAck();
		packet.ByteToPacket(pData);

		_ack = packet;
	}

	public override bool Update()
	{
		if (_ack != null && fcSingleton<fcUIManager>.Instance.p_guild_list_ui != null)
			fcSingleton<fcUIManager>.Instance.p_guild_list_ui.p_scroll.AddItemList(_ack);
		return false;
	}
}
