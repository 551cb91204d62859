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
		fcPlayerGuildInfo guild = fcSingleton<fcPlayerInfo>.Instance.p_guild_info;
		if (guild._guild_info == null)
			return false;

		guild._guild_info.public_info.level = _level;
		guild._guild_info.public_info.point = _point;

		fcUIM_Guild guild_ui = fcSingleton<fcUIManager>.Instance.p_guild_ui;
		if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Guild && guild_ui != null && guild_ui.p_guild_no == guild._guild_no)
			guild_ui.p_guild_info.AddGuildInfo(guild._guild_info);
		return false;
	}
}
