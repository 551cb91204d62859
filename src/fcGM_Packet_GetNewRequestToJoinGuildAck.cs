/// <summary>
/// Keeps whether the guild has unread join requests and refreshes the main screen's guild mark.
/// </summary>
public class fcGM_Packet_GetNewRequestToJoinGuildAck : fcGameMessage
{
	bool _new_request;

	public fcGM_Packet_GetNewRequestToJoinGuildAck(){}

	public override void SetData(byte[] pData)
	{
		fcPacket_GetNewRequestToJoinGuildAck packet = new fcPacket_GetNewRequestToJoinGuildAck();
		packet.ByteToPacket(pData);

		_new_request = packet.new_request;
	}

	public override bool Update()
	{
		fcSingleton<fcPlayerInfo>.Instance.p_guild_info._new_guild_request = _new_request;

		if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main)
			fcSingleton<fcUIManager>.Instance.p_main_ui.GuildCheck();
		return false;
	}
}
