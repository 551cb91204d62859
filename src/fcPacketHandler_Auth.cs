/// <summary>
/// Handles authorization and login messages. FindPaketMessage builds a new game message for the
/// authorize, login and player list types, hides the indicator for the last two, and returns null
/// otherwise. The send methods build login, player list and keep-alive requests from singleton
/// state and pass them to fcNetManager.
/// </summary>
public class fcPacketHandler_Auth : fcPacketHandler
{
#region Find Packet
	public override fcGameMessage FindPaketMessage( fcPacketType eType )
	{
		fcGameMessage message = null;
		bool hide = false;
		
		switch( eType )
		{
		case fcPacketType.Packet_AuthorizeReq             : message = new fcGM_Net_AuthorizeReq();			    break;
		case fcPacketType.Packet_PlayerLoginAck           : message = new fcGM_Net_PlayerLoginAck();              hide = true; break;
		case fcPacketType.Packet_GetPlayerListAck		  : message = new fcGM_Net_GetPlayerListAck();            hide = true; break;
		}

		if( message != null )
		{
			message._hide_indicator = hide;
		}

		return message;
	}
#endregion

#region Send Packet
	public void Packet_PlayerLoginReq()
	{
		fcPacket_PlayerLoginReq packet = new fcPacket_PlayerLoginReq();
		packet.publisher_type			= 0;
		// Every value is read from the singletons at call time, so whatever player info, the data
		// manager and the load-balance handler hold when this runs is what gets sent. Credentials
		// and service type are cast to uint, and the client version is fixed at 24.
		packet.credentials				= (uint) fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials;
		packet.client_version			= 24u;
		packet.service_type				= (uint) fcSingleton<fcDataManager>.Instance.p_service_type;
		packet.data_version				= fcSingleton<fcDataManager>.Instance._data_version;
		packet.gameplay_no				= fcSingleton<fcNetManager>.Instance.m_packetHandler_Loadbalance.p_gameplay_no;

		packet.account_no               = (ulong)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no;
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());	// 응답이 있어야한다
	}

	public void Packet_GetPlayerListReq()
	{
		fcPacket_GetPlayerListReq packet = new fcPacket_GetPlayerListReq();

		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());	// 응답이 있어야한다
	}
	public void Packet_KeepAliveReq()
	{
		fcPacket_KeepAliveReq packet = new fcPacket_KeepAliveReq();
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte(), false);	// 응답이 없다
	}

#endregion
}
