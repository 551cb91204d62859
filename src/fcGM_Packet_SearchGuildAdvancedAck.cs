/// <summary>
/// Adds the guilds found by the nation, level and join-type filter to the guild list UI.
/// </summary>
public class fcGM_Packet_SearchGuildAdvancedAck : fcGameMessage
{
	fcPacket_SearchGuildAdvancedAck _ack;

	public fcGM_Packet_SearchGuildAdvancedAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_SearchGuildAdvancedAck packet = new fcPacket_SearchGuildAdvancedAck();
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
