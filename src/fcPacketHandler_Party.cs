/// <summary>
/// Class : fcPacketHandler_Party
/// </summary>
public class fcPacketHandler_Party : fcPacketHandler
{


	public fcPacketHandler_Party()
	{
		// Nothing ...
	}




	/// <summary>
	/// Maps an incoming party, death match or relief packet type to a new, empty message object of
	/// the matching class. Any type not listed leaves message null, and null is returned. Each call
	/// allocates a fresh instance, so no message object is shared between packets.
	/// </summary>
	public override fcGameMessage FindPaketMessage( fcPacketType eType )
	{
		fcGameMessage	message		= null;
		bool			hideIndi	= false;

		switch( eType )
		{
			case fcPacketType.Packet_CreateRaidPartyAck:			message = new fcGM_Packet_CreateRaidPartyAck();			break;
			case fcPacketType.Packet_GetRaidPartyPlayersAck:		message = new fcGM_Packet_GetRaidPartyPlayersAck();		break;
			case fcPacketType.Packet_AddRaidPartyPlayerAck:			message = new fcGM_Packet_AddRaidPartyPlayerAck();		break;
			case fcPacketType.Packet_RemoveRaidPartyPlayerAck:		message = new fcGM_Packet_RemoveRaidPartyPlayerAck();	break;
			case fcPacketType.Packet_FindRaidPartyPlayersAck:		message = new fcGM_Packet_FindRaidPartyPlayersAck();	break;
			case fcPacketType.Packet_CancelFindingRaidPartyPlayersAck:
																	message = new fcGM_Packet_CancelFindingRaidPartyPlayersAck();	break;
			case fcPacketType.Packet_RaidPartyPlayerReadyAck:		message = new fcGM_Packet_RaidPartyPlayerReadyAck();	break;

			// Death Match
			case fcPacketType.Packet_CreateDeathMatchPartyAck:		message	= new fcGM_Packet_CreateDeathMatchPartyAck();	break;
			case fcPacketType.Packet_GetDeathMatchPartyPlayersAck:	message	= new fcGM_Packet_GetDeathMatchPartyPlayersAck();	break;
			case fcPacketType.Packet_AddDeathMatchPartyPlayerAck:	message	= new fcGM_Packet_AddDeathMatchPartyPlayerAck();	break;
			case fcPacketType.Packet_RemoveDeathMatchPartyPlayerAck:message	= new fcGM_Packet_RemoveDeathMatchPartyPlayerAck();	break;
			case fcPacketType.Packet_FindDeathMatchPartyAck:		message	= new fcGM_Packet_FindDeathMatchPartyPlayersAck();	break;
			case fcPacketType.Packet_NotifyFindingDeathMatchPartyAck:
																	message	= new fcGM_Packet_NotifyFindDeathMatchPartyPlayersAck();	break;
			case fcPacketType.Packet_CancelFindingDeathMatchPartyAck:
																	message	= new fcGM_Packet_CancelFindingDeathMatchPartyPlayersAck();	break;
			case fcPacketType.Packet_DeathMatchCharacterListAck:	message	= new fcGM_Packet_DeathMatchCharacterListAck();	break;
			// The death match info, ranking and reward acks are the only cases here that set
			// hideIndi to true. They answer the requests below that call Send with true as a
			// second argument.
			case fcPacketType.Packet_DeathMatchInfoAck:				message	= new fcGM_Packet_DeathMatchInfoAck();				hideIndi = true; break;
			case fcPacketType.Packet_DeathMatchPlayerRankingAck:	message	= new fcGM_Packet_DeathMatchPlayerRankingAck();		hideIndi = true; break;
			case fcPacketType.Packet_DeathMatchGuildRankingAck:		message	= new fcGM_Packet_DeathMatchGuildRankingAck();		hideIndi = true; break;
			case fcPacketType.Packet_DeathMatchBuddyRankingAck:		message	= new fcGM_Packet_DeathMatchBuddyRankingAck();		hideIndi = true; break;
			case fcPacketType.Packet_DeathMatchGuildMemberRankingAck:message	= new fcGM_Packet_DeathMatchGuildMemberRankingAck();hideIndi = true; break;
			case fcPacketType.Packet_GetDeathMatchRewardAck:		message	= new fcGM_Packet_GetDeathMatchRewardAck();			hideIndi = true; break;
			case fcPacketType.Packet_DeathMatchPartyPlayerReadyAck:	message	= new fcGM_Packet_DeathMatchPartyPlayerReadyAck();	break;

			case fcPacketType.Packet_NotifyPartyMasterChangedAck:	message = new fcGM_Packet_NotifyPartyMasterChangedAck();break;
			case fcPacketType.Packet_NotifyPartyChangedAck:			message = new fcGM_Packet_NotifyPartyChangedAck();		break;
			case fcPacketType.Packet_StartRaidBattleAck:			message = new fcGM_Packet_StartRaidBattleAck();			break;
			case fcPacketType.Packet_NotifyFindingRaidPartyPlayersAck:
																	message = new fcGM_Packet_NotifyFindingRaidPartyPlayersAck();		break;
			case fcPacketType.Packet_NotifyPartyPlayerReadyAck:		message = new fcGM_Packet_NotifyPartyPlayerReadyAck();	break;
			case fcPacketType.Packet_PartyPlayerConnectedAck:		message = new fcGM_Packet_PartyPlayerConnectedAck();	break;
			case fcPacketType.Packet_PartyPlayerBattleAck:			message = new fcGM_Packet_PartyPlayerBattleAck();		break;
			case fcPacketType.Packet_NotifyPartyPlayerBattleAck:	message = new fcGM_Packet_NotifyPartyPlayerBattleAck();	break;
			case fcPacketType.Packet_NotifyPartyPlayerConnectedAck:	message	= new fcGM_Packet_NotifyPartyPlayerConnectedAck();	break;

			// Relief
			case fcPacketType.Packet_GetNeedsOfHelpRaidAck:			message	= new fcGM_Packet_GetNeedsOfHelpRaidAck(); break;
			case fcPacketType.Packet_HelpRaidAck:					message	= new fcGM_Packet_HelpRaidAck(); break;
			case fcPacketType.Packet_CancelHelpRaidAck:				message	= new fcGM_Packet_CancelHelpRaidAck(); break;
			case fcPacketType.Packet_NotifyFindingHelpRaidPartyPlayersAck:	message	= new fcGM_Packet_NotifyFindingHelpRaidPartyPlayersAck(); break;
		}

		// Only a created message gets the flag. For an unknown type the null result goes back
		// untouched.
		if( message != null )
		{
			message._hide_indicator = hideIndi;
		}

		return message;
	}






	/// <summary>
	/// Builds the create-raid-party request from the local player's fcPlayerInfo singleton: player
	/// number, account number and the current hero's character key. The map key goes into
	/// content_map_key. m_PlayerHero and its character data must already be set, or reading
	/// hero_key fails before anything is sent.
	/// </summary>
	public void Packet_CreateRaidPartyReq( int map_key )
	{
		fcPacket_CreateRaidPartyReq	pk_msg	= new fcPacket_CreateRaidPartyReq();

		pk_msg.party_player_info.player_no		= fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no;
		// m_account_no is cast to ulong to fit the packet field. A negative value would wrap to a
		// very large number.
		pk_msg.party_player_info.account_no		= (ulong)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no;
		pk_msg.party_player_info.gameplay_no	= 0;	// if local mode 0 . not use.
		pk_msg.content_map_key					= map_key;
		pk_msg.party_player_info.hero_key		= fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._key;

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}




	public void Packet_GetRaidPartyPlayersReq( ulong party_no )
	{
		// Unlike the death match version of this request, this one empties the fcPartyManager
		// singleton before sending. The local party state is therefore cleared before any answer
		// arrives.
		fcPacket_GetRaidPartyPlayersReq	pk_msg	= new fcPacket_GetRaidPartyPlayersReq();

		pk_msg.party_no	= party_no;

		// clear
		fcSingleton<fcPartyManager>.Instance.Clear();

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}




	/// <summary>
	/// Joins an existing raid party by number with the same local player fields as the create
	/// request. The map key is taken from the party manager's current mission, so
	/// p_party_info._mission must be set before this call.
	/// </summary>
	public void Packet_AddRaidPartyPlayerReq( ulong party_no )
	{
		fcPacket_AddRaidPartyPlayerReq	pk_msg	= new fcPacket_AddRaidPartyPlayerReq();

		pk_msg.party_no							= party_no;
		pk_msg.party_player_info.player_no		= fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no;
		pk_msg.party_player_info.account_no		= (ulong)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no;
		pk_msg.party_player_info.gameplay_no	= 0;	// if local mode 0 . not use.
		pk_msg.party_player_info.hero_key		= fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._key;
		pk_msg.map_key							= fcSingleton<fcPartyManager>.Instance.p_party_info._mission._key;

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}




	public void Packet_RemoveRaidPartyPlayerReq()
	{
		// Leaves the current raid party. The reason is always sent as 0.
		fcPacket_RemoveRaidPartyPlayerReq	pk_msg	= new fcPacket_RemoveRaidPartyPlayerReq();

		// clear
		pk_msg.party_no	= fcSingleton<fcPartyManager>.Instance.p_party_info._no;
		pk_msg.reason	= 0;

		// The party number has already been copied into the packet from p_party_info before
		// Clear() runs. Reading it after the clear would take it from the emptied manager.
		fcSingleton<fcPartyManager>.Instance.Clear();

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}





	/// <summary>
	/// The packet object is created before the null check, but a null mission returns before
	/// anything is sent. Otherwise the mission's stamina cost and the current party number are
	/// sent.
	/// </summary>
	public void Packet_FindRaidPartyPlayersReq( fcDataInfoMission mi )
	{
		fcPacket_FindRaidPartyPlayersReq	pk_msg	= new fcPacket_FindRaidPartyPlayersReq();

		if( mi == null ) return;

		// The stamina value is narrowed to a byte, so values over 255 wrap: 300 becomes 300 - 256
		// = 44.
		pk_msg.request_consume	= (byte)mi.p_stamina_value;
		pk_msg.party_no			= fcSingleton<fcPartyManager>.Instance.p_party_info._no;

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}





	public void Packet_CancelFindingRaidPartyPlayersReq()
	{
		fcPacket_CancelFindingRaidPartyPlayersReq	pk_msg	= new fcPacket_CancelFindingRaidPartyPlayersReq();

		pk_msg.party_no	= fcSingleton<fcPartyManager>.Instance.p_party_info._no;

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}





	/// <summary>
	/// Looks the mission up by key in the fcDataManager singleton. If no mission data exists for
	/// the key, the method returns without sending.
	/// </summary>
	public void Packet_StartRaidBattleReq( int mission_key )
	{
		fcPacket_StartRaidBattleReq			pk_msg	= new fcPacket_StartRaidBattleReq();
		fcDataInfoMission					mi;


		// consume
		mi	= fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>( mission_key, fcE_DATAINFO_TYPE.Mission );

		if( mi == null ) return;




		// Make Packet
		pk_msg.party_no			= fcSingleton<fcPartyManager>.Instance.p_party_info._no;
		// The same byte narrowing as in the find request applies here. A stamina cost of 256 would
		// be sent as 0.
		pk_msg.request_consume	= (byte)mi.p_stamina_value;

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );



	}






	/// <summary>
	/// Sends the local player's ready flag for the party currently held in fcPartyManager. The
	/// death match variant below builds the same two fields into its own packet type.
	/// </summary>
	public void Packet_RaidPartyPlayerReadyReq( bool is_ready )
	{
		fcPacket_RaidPartyPlayerReadyReq	pk_msg	= new fcPacket_RaidPartyPlayerReadyReq();

		pk_msg.party_no	= fcSingleton<fcPartyManager>.Instance.p_party_info._no;
		pk_msg.ready	= is_ready;

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}






	public void Packet_DeathMatchPartyPlayerReadyReq( bool is_ready )
	{
		fcPacket_DeathMatchPartyPlayerReadyReq	pk_msg	= new fcPacket_DeathMatchPartyPlayerReadyReq();

		pk_msg.party_no	= fcSingleton<fcPartyManager>.Instance.p_party_info._no;
		pk_msg.ready	= is_ready;

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}








	/// <summary>
	/// Unlike the raid create request, no hero key or map key is set. Mode is fixed at 1, matching
	/// the add request below.
	/// </summary>
	public void Packet_CreateDeathMatchPartyReq()
	{
		fcPacket_CreateDeathMatchPartyReq	pk_msg	= new fcPacket_CreateDeathMatchPartyReq();

		// Set Player Info : Local
		pk_msg.party_player_info.player_no		= fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no;
		pk_msg.party_player_info.account_no		= (ulong)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no;
		pk_msg.party_player_info.gameplay_no	= 0;	// if local mode 0 . not use.

		pk_msg.mode	= 1;	// free mode

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}




	// get my party data
	public void Packet_GetDeathMatchPartyPlayersReq( ulong party_no )
	{
		// This request does not clear fcPartyManager, unlike Packet_GetRaidPartyPlayersReq.
		fcPacket_GetDeathMatchPartyPlayersReq	pk_msg	= new fcPacket_GetDeathMatchPartyPlayersReq();

		pk_msg.party_no	= party_no;

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}




	/// <summary>
	/// Sends only the local player's numbers, the party number and mode 1. No hero key or map key
	/// is set here.
	/// </summary>
	public void Packet_AddDeathMatchPartyPlayerReq( ulong party_no )
	{
		fcPacket_AddDeathMatchPartyPlayerReq	pk_msg	= new fcPacket_AddDeathMatchPartyPlayerReq();

		pk_msg.party_no							= party_no;
		pk_msg.party_player_info.player_no		= fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no;
		pk_msg.party_player_info.account_no		= (ulong)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no;
		pk_msg.party_player_info.gameplay_no	= 0;	// if local mode 0 . not use.

		pk_msg.mode								= 1;	// current mode is free

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}




	public void Packet_RemoveDeathMatchPartyPlayerReq()
	{
		// Follows the same order as the raid removal: the party number is copied first, then the
		// manager is cleared, then the packet is sent. No reason field is set.
		fcPacket_RemoveDeathMatchPartyPlayerReq	pk_msg	= new fcPacket_RemoveDeathMatchPartyPlayerReq();

		// clear
		pk_msg.party_no	= fcSingleton<fcPartyManager>.Instance.p_party_info._no;

		fcSingleton<fcPartyManager>.Instance.Clear();

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}






	public void Packet_FindDeathMatchPartyPlayersReq( fcDataInfoMission mi )
	{
		fcPacket_FindDeathMatchPartyReq			pk_msg	= new fcPacket_FindDeathMatchPartyReq();

		// A null mission stops the send. Otherwise only the current party number goes into the
		// packet and no value from the mission is used.
		if( mi == null ) return;

		pk_msg.party_no			= fcSingleton<fcPartyManager>.Instance.p_party_info._no;

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}






	public void Packet_CancelFindingDeathMatchPartyPlayersReq()
	{
		fcPacket_CancelFindingDeathMatchPartyReq			pk_msg	= new fcPacket_CancelFindingDeathMatchPartyReq();

		pk_msg.party_no	= fcSingleton<fcPartyManager>.Instance.p_party_info._no;

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}





	/// <summary>
	/// Like the other ranking and reward requests below, this one passes true as Send's second
	/// argument, while the party requests use the one-argument form. The matching acks are the ones
	/// FindPaketMessage marks with _hide_indicator.
	/// </summary>
	public void DeathMatchInfoReq()
	{
		fcPacket_DeathMatchInfoReq	pk_msg	= new fcPacket_DeathMatchInfoReq();

		// Send
		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte(), true );
	}




	public void DeathMatchPlayerRankingReq( int page )
	{
		fcPacket_DeathMatchPlayerRankingReq	pk_msg	= new fcPacket_DeathMatchPlayerRankingReq();

		// The page is narrowed to short, so values above 32767 wrap: 40000 becomes 40000 - 65536 =
		// -25536.
		pk_msg.page_no	= (short)page;

		// Send
		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte(), true );
	}






	public void DeathMatchGuildRankingReq( int page )
	{
		fcPacket_DeathMatchGuildRankingReq	pk_msg	= new fcPacket_DeathMatchGuildRankingReq();

		pk_msg.page_no	= (short)page;

		// Send
		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte(), true );
	}






	public void DeathMatchBuddyRankingReq()
	{
		fcPacket_DeathMatchBuddyRankingReq	pk_msg	= new fcPacket_DeathMatchBuddyRankingReq();

		// Send
		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte(), true );
	}






	public void DeathMatchGuildMemberRankingReq()
	{
		fcPacket_DeathMatchGuildMemberRankingReq	pk_msg	= new fcPacket_DeathMatchGuildMemberRankingReq();

		// Send
		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte(), true );
	}






	public void GetDeathMatchRewardReq()
	{
		fcPacket_GetDeathMatchRewardReq	pk_msg	= new fcPacket_GetDeathMatchRewardReq();

		// Send
		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte(), true );
	}



	/// <summary>
	/// The relief requests send no party number. This one carries no fields at all.
	/// </summary>
	public void GetNeedsOfHelpRaidReq()
	{
		fcPacket_GetNeedsOfHelpRaidReq pk_msg = new fcPacket_GetNeedsOfHelpRaidReq();
		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}

	/// <summary>
	/// Takes the stamina as a plain int rather than from mission data. The byte cast still wraps
	/// values over 255, so 256 is sent as 0.
	/// </summary>
	public void HelpRaidReq(int stamina)
	{
		fcPacket_HelpRaidReq pk_msg = new fcPacket_HelpRaidReq();
		pk_msg.request_consume = (byte)(stamina);
        fcSingleton<fcNetManager>.Instance.Send(pk_msg.PacketToByte());
	}

	public void CancelHelpRaidReq()
	{
		fcPacket_CancelHelpRaidReq pk_msg = new fcPacket_CancelHelpRaidReq();
		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}
}
