/// <summary>
/// Stores the guild's new introduction and refreshes the guild info page when it shows the player's
/// guild.
/// </summary>
public class fcGM_Packet_SetGuildIntroductionAck : fcGameMessage
{
	int _result;
	char[] _introduction;

	public fcGM_Packet_SetGuildIntroductionAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_SetGuildIntroductionAck packet = new fcPacket_SetGuildIntroductionAck();
		packet.ByteToPacket(pData);

		_result = packet.result;
		_introduction = packet.introduction;
	}

	public override bool Update()
	{
		fcUIM_Guild_GuildInfo.ChangeMyGuild(_result, info => info.public_info.introduction = _introduction);
		return false;
	}
}
