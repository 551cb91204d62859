/// <summary>
/// Stores the guild's new nation code and refreshes the guild info page when it shows the player's
/// guild.
/// </summary>
public class fcGM_Packet_SetGuildNationCodeAck : fcGameMessage
{
	int _result;
	char[] _nation_code;

	public fcGM_Packet_SetGuildNationCodeAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_SetGuildNationCodeAck packet = new fcPacket_SetGuildNationCodeAck();
		packet.ByteToPacket(pData);

		_result = packet.result;
		_nation_code = packet.nation_code;
	}

	public override bool Update()
	{
		fcUIM_Guild_GuildInfo.ChangeMyGuild(_result, info => info.public_info.nation_code = _nation_code);
		return false;
	}
}
