/// <summary>
/// Stores the guild's new level and remaining guild points and refreshes the guild info page when
/// it shows the player's guild.
/// </summary>
public class fcGM_Packet_GuildLevelUpAck : fcGameMessage
{
	short _level;
	int _point;

	public fcGM_Packet_GuildLevelUpAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_GuildLevelUpAck packet = new fcPacket_GuildLevelUpAck();
		packet.ByteToPacket(pData);

		_level = (short)packet.ret_level;
		_point = (int)packet.ret_point;
	}

	public override bool Update()
	{
		fcUIM_Guild_GuildInfo.ChangeMyGuild(fcGlobal_Define.NET_SUCCESS, info =>
		{
			info.public_info.level = _level;
			info.public_info.point = _point;
		});
		return false;
	}
}
