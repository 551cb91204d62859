/// <summary>
/// Stores the guild's new notice and refreshes the guild info page when it shows the player's
/// guild.
/// </summary>
public class fcGM_Packet_SetGuildNoticeAck : fcGameMessage
{
	int _result;
	char[] _notice;

	public fcGM_Packet_SetGuildNoticeAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_SetGuildNoticeAck packet = new fcPacket_SetGuildNoticeAck();
		packet.ByteToPacket(pData);

		_result = packet.result;
		_notice = packet.notice;
	}

	public override bool Update()
	{
		fcUIM_Guild_GuildInfo.ChangeMyGuild(_result, info => info.notice = _notice);
		return false;
	}
}
