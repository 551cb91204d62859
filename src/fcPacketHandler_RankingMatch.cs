/*
 * Builds and sends ranking match requests, and turns ranking match ack packet types into new game
 * message objects. FindPaketMessage returns a fresh message for each listed ack type and null
 * otherwise, and never sets _hide_indicator. Each request method fills a packet from its arguments
 * and passes PacketToByte()'s bytes to the fcNetManager singleton. The start request is the only
 * one that passes extra Send arguments.
 */
using System.Collections.Generic;




/// <summary>
/// Class : fcPacketHandler_RankingMatch
/// </summary>
public class fcPacketHandler_RankingMatch : fcPacketHandler
{


	public fcPacketHandler_RankingMatch()
	{
		// Nothing ...
	}




	public override fcGameMessage FindPaketMessage( fcPacketType eType )
	{
		fcGameMessage	message		= null;
		bool			hideIndi	= false;

		switch( eType )
		{
			case fcPacketType.Packet_GetRankingMatchInfoAck:			{ message = new fcGM_Packet_GetRankingMatchInfoAck(); } break;
			case fcPacketType.Packet_UpdateRankingMatchDeckInfoAck:		{ message = new fcGM_Packet_UpdateRankingMatchDeckInfoAck(); } break;
			case fcPacketType.Packet_GetRankingMatchHistoryAck:			{ message = new fcGM_Packet_GetRankingMatchHistoryAck(); } break;
			case fcPacketType.Packet_RemoveRankingMatchCooltimeAck:		{ message = new fcGM_Packet_RemoveRankingMatchCooltimeAck(); } break;
			case fcPacketType.Packet_RankingMatchCharacterListAck:		{ message = new fcGM_Packet_RankingMatchCharacterListAck(); } break;
			case fcPacketType.Packet_RankingMatchResultAck:				{ message = new fcGM_Packet_RankingMatchResultAck(); } break;
			case fcPacketType.Packet_PlayerRewardAck:					{ message = new fcGM_Packet_PlayerRewardAck(); } break;
		}

		if( message != null )
		{
			message._hide_indicator = hideIndi;
		}

		return message;
	}


	/// <summary>
	/// This is the only request in this class that calls Send with three arguments: true and 5f.
	/// </summary>
	public void Packet_StartRankingMatchReq( int key, int rank)
	{
		fcPacket_StartRankingMatchReq pk_msg = new fcPacket_StartRankingMatchReq();

		pk_msg.mission_key = key;
		pk_msg.rank = rank;

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte(), true, 5f );
	}


	public void Packet_GetRankingMatchInfoReq()
	{
		fcPacket_GetRankingMatchInfoReq pk_msg = new fcPacket_GetRankingMatchInfoReq();

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}


	public void Packet_RefreshRankingMatchInfoReq()
	{
		fcPacket_RefreshRankingMatchInfoReq pk_msg = new fcPacket_RefreshRankingMatchInfoReq();

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte());
	}


	/// <summary>
	/// Copies up to ten skill slots into the packet's deck array, indexed by slot index 0 to 9.
	/// Slots with an index outside that range are ignored. pk_msg.deck_info must already hold at
	/// least ten entries. skill_list must not be null.
	/// </summary>
	public void Packet_UpdateRankingMatchDeckInfoReq( List<fcSkillSlotInfo> skill_list, int deck_type )
	{
		fcPacket_UpdateRankingMatchDeckInfoReq pk_msg = new fcPacket_UpdateRankingMatchDeckInfoReq();

		for( int i = 0; i < 10; ++i )
		{
			// Find returns the first entry with this slot index. If the list holds two entries for
			// one slot, the later one is dropped, and a slot with no entry keeps its default
			// deck_info values.
			fcSkillSlotInfo skillInfo = skill_list.Find( item => item._slot_index == i );

			if( skillInfo != null )
			{
				pk_msg.deck_info[i].skill_key = skillInfo._skill_key;
				// The packet's slot number is one-based: slot index 0 is sent as 1, and index 9 as
				// 10.
				pk_msg.deck_info[i].slot = (byte)(skillInfo._slot_index + 1);
			}
		}

		// The deck type is narrowed to ushort, so a negative value such as -1 is sent as 65535.
		pk_msg.item_deck_type = (ushort)(deck_type);

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );

	}


	public void Packet_GetRankingMatchHistoryReq()
	{
		fcPacket_GetRankingMatchHistoryReq pk_msg = new fcPacket_GetRankingMatchHistoryReq();

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}


	public void Packet_RemoveRankingMatchCooltimeReq()
	{
		fcPacket_RemoveRankingMatchCooltimeReq pk_msg = new fcPacket_RemoveRankingMatchCooltimeReq();

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}


	public void Packet_RankingMatchRewardReq()
	{
		fcPacket_RankingMatchRewardReq pk_msg = new fcPacket_RankingMatchRewardReq();

		fcSingleton<fcNetManager>.Instance.Send( pk_msg.PacketToByte() );
	}
}
