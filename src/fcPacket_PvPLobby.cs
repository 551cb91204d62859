/*
 * Defines the lobby's request and reply packets for buddies, death match parties and rankings,
 * active events and guild lists. Each request class stores its E_PACKET id in the inherited type
 * field when constructed, and its _PacketToByte writes the fields into an fcByteStream. Each reply
 * class reads its fields back from a byte array in _ByteToPacket. The order of the Serialize and
 * Deserialize calls is the byte layout, so the peer must use the same order and the same field
 * widths. List replies read a count and then that many nested records into an array of fixed size
 * that is created with the object.
 */
using System;

/// <summary>
/// Request that carries only tmp1 and tmp2, the two values that every request in this file writes
/// first.
/// </summary>
public class fcPacket_GetBuddyReceiveListReq : fcPacketBase {
	public UInt64 tmp1;
	public UInt16 tmp2;

	public fcPacket_GetBuddyReceiveListReq()
	{
		// The E_PACKET id is cast to ushort and stored in the inherited type field; the
		// constructor is the only place in this class that sets it.
		this.type = (ushort)E_PACKET.C2I_PVP_BUDDY_GET_RECEIVE_LIST_REQ;
	}

	/// <summary>
	/// The base class calls this override with the stream to fill; the class only appends its own
	/// fields.
	/// </summary>
	protected override void _PacketToByte( fcByteStream stream )
	{
		// tmp1 is written before tmp2, and each value's static type (UInt64, then UInt16) picks
		// the Serialize overload, so changing a field's declared type changes the bytes on the
		// wire.
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
	}
	
	
}

/// <summary>
/// Reply to the receive-list request; it holds up to ten buddy records per packet, together with
/// start and end flags.
/// </summary>
public class fcPacket_GetBuddyReceiveListAck : fcPacketBase {
	public UInt64 tmp1;
	public Byte result;
	public bool start;
	public bool end;
	public Byte buddy_count;
	/// <summary>
	/// All ten slots start as null, and parsing fills only the first buddy_count of them.
	/// </summary>
	public BuddyInfo[] buddy_data = new BuddyInfo[10];

	public fcPacket_GetBuddyReceiveListAck()
	{
		this.type = (ushort)E_PACKET.I2C_PVP_BUDDY_GET_RECEIVE_LIST_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		// A fresh stream over the whole data array is created for each parse, so parsing never
		// depends on an earlier call.
		fcByteStream stream = new fcByteStream( data );
		// The base-class Deserialize(stream) runs before any field is read, so the first field
		// read starts where that call leaves the stream.
		Deserialize( stream );
		// The current field value is passed only so that C# picks the overload for its type; the
		// value that was read comes back as the return value and replaces the field.
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.result  = Deserialize( stream, this.result );
		this.start  = Deserialize( stream, this.start );
		this.end  = Deserialize( stream, this.end );
		this.buddy_count  = Deserialize( stream, this.buddy_count );

		// buddy_count is a Byte, so it ranges from 0 to 255, but buddy_data has only 10 slots; a
		// count of 11 or more makes the indexer throw IndexOutOfRangeException once i reaches 10.
		// For a count of 3, slots 0 to 2 get new records and slots 3 to 9 stay null.
		for( int i = 0; i < buddy_count; ++i )
		{
			// A new BuddyInfo is created for each entry before it reads itself from the same
			// stream, so each record reads the bytes that follow the previous one.
			this.buddy_data[i] = new BuddyInfo();
			this.buddy_data[i].Deserialize( stream );
		}
		// Returns the stream's p_readable_size as the stream stands after the last read.
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// After the two leading values, it names the buddy to accept by buddy_player_no.
/// </summary>
public class fcPacket_AcceptBuddyReq : fcPacketBase {
	public UInt64 tmp1;
	public UInt16 tmp2;
	public UInt64 buddy_player_no;

	public fcPacket_AcceptBuddyReq()
	{
		this.type = (ushort)E_PACKET.C2I_PVP_BUDDY_ACCEPT_BUDDY_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
		// buddy_player_no is written last, after tmp1 and tmp2.
		Serialize( stream , buddy_player_no );
	}
	
	
}

/// <summary>
/// Reply that returns both the account number and the player number of the accepted buddy, followed
/// by the buddy's name.
/// </summary>
public class fcPacket_AcceptBuddyAck : fcPacketBase {
	public UInt64 tmp1;
	public Byte result;
	public UInt64 buddy_account_no;
	public UInt64 buddy_player_no;
	/// <summary>
	/// The 13-slot array is only the starting value; parsing replaces the field with whatever array
	/// the Deserialize call returns.
	/// </summary>
	public char[] buddy_name = new char[13];

	public fcPacket_AcceptBuddyAck()
	{
		this.type = (ushort)E_PACKET.I2C_PVP_BUDDY_ACCEPT_BUDDY_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.result  = Deserialize( stream, this.result );
		this.buddy_account_no  = Deserialize( stream, this.buddy_account_no );
		this.buddy_player_no  = Deserialize( stream, this.buddy_player_no );
		// The name is read last and, like every char-array field in this file, is read with -1 as
		// the third argument.
		this.buddy_name  = Deserialize( stream, this.buddy_name, -1 );
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Same layout as the accept request; only the E_PACKET id differs.
/// </summary>
public class fcPacket_RefuseBuddyReq : fcPacketBase {
	public UInt64 tmp1;
	public UInt16 tmp2;
	public UInt64 buddy_player_no;

	public fcPacket_RefuseBuddyReq()
	{
		this.type = (ushort)E_PACKET.C2I_PVP_BUDDY_REFUSE_BUDDY_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
		Serialize( stream , buddy_player_no );
	}
	
	
}

/// <summary>
/// Reply that sends back the buddy_player_no of the refused request after the result byte.
/// </summary>
public class fcPacket_RefuseBuddyAck : fcPacketBase {
	public UInt64 tmp1;
	public Byte result;
	public UInt64 buddy_player_no;

	public fcPacket_RefuseBuddyAck()
	{
		this.type = (ushort)E_PACKET.I2C_PVP_BUDDY_REFUSE_BUDDY_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.result  = Deserialize( stream, this.result );
		this.buddy_player_no  = Deserialize( stream, this.buddy_player_no );
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Uses the same three-field layout as the accept and refuse requests, with its own E_PACKET id.
/// </summary>
public class fcPacket_CancelBuddyRequestReq : fcPacketBase {
	public UInt64 tmp1;
	public UInt16 tmp2;
	public UInt64 buddy_player_no;

	public fcPacket_CancelBuddyRequestReq()
	{
		this.type = (ushort)E_PACKET.C2I_PVP_BUDDY_CANCEL_BUDDY_REQUEST_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
		Serialize( stream , buddy_player_no );
	}
	
	
}

/// <summary>
/// Same read sequence as the refuse reply: tmp1, result, then buddy_player_no.
/// </summary>
public class fcPacket_CancelBuddyRequestAck : fcPacketBase {
	public UInt64 tmp1;
	public Byte result;
	public UInt64 buddy_player_no;

	public fcPacket_CancelBuddyRequestAck()
	{
		this.type = (ushort)E_PACKET.I2C_PVP_BUDDY_CANCEL_BUDDY_REQUEST_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.result  = Deserialize( stream, this.result );
		this.buddy_player_no  = Deserialize( stream, this.buddy_player_no );
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Searches by name instead of by player number; the name is sent as a character array after the
/// two leading values.
/// </summary>
public class fcPacket_SearchBuddyReq : fcPacketBase {
	public UInt64 tmp1;
	public UInt16 tmp2;
	public char[] buddy_name = new char[13];

	public fcPacket_SearchBuddyReq()
	{
		this.type = (ushort)E_PACKET.C2I_PVP_BUDDY_SEARCH_BUDDY_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
		// The char-array overload of Serialize is given -1 as its third argument, the same value
		// used when the reply's char arrays are read.
		Serialize( stream , buddy_name , -1 );
	}
	
	
}

/// <summary>
/// Reply whose byte order differs from the order of its field declarations.
/// </summary>
public class fcPacket_SearchBuddyAck : fcPacketBase {
	public UInt64 tmp1;
	public Byte result;
	public BuddyInfo search_data  = new BuddyInfo();
	public char[] message = new char[33];

	public fcPacket_SearchBuddyAck()
	{
		this.type = (ushort)E_PACKET.I2C_PVP_BUDDY_SEARCH_BUDDY_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		// On the wire the nested BuddyInfo comes first, then message, and result comes last even
		// though result is declared first; moving these reads would misalign every later field.
		this.search_data.Deserialize( stream );
		this.message  = Deserialize( stream, this.message, -1 );
		this.result  = Deserialize( stream, this.result );
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Same three-field layout as the other buddy-targeted requests, sent with the help id.
/// </summary>
public class fcPacket_HelpBuddyReq : fcPacketBase {
	public UInt64 tmp1;
	public UInt16 tmp2;
	public UInt64 buddy_player_no;

	public fcPacket_HelpBuddyReq()
	{
		this.type = (ushort)E_PACKET.C2I_PVP_BUDDY_HELP_BUDDY_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
		Serialize( stream , buddy_player_no );
	}
	
	
}

/// <summary>
/// The reply reads back result and buddy_player_no, in that order.
/// </summary>
public class fcPacket_HelpBuddyAck : fcPacketBase {
	public UInt64 tmp1;
	public Byte result;
	public UInt64 buddy_player_no;

	public fcPacket_HelpBuddyAck()
	{
		this.type = (ushort)E_PACKET.I2C_PVP_BUDDY_HELP_BUDDY_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.result  = Deserialize( stream, this.result );
		this.buddy_player_no  = Deserialize( stream, this.buddy_player_no );
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Adds an is_all byte after buddy_player_no; it is written last.
/// </summary>
public class fcPacket_ReceiveBuddyHelpReq : fcPacketBase {
	public UInt64 tmp1;
	public UInt16 tmp2;
	public UInt64 buddy_player_no;
	public Byte is_all;

	public fcPacket_ReceiveBuddyHelpReq()
	{
		this.type = (ushort)E_PACKET.C2I_PVP_BUDDY_RECEIVE_BUDDY_HELP_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
		Serialize( stream , buddy_player_no );
		// is_all is a Byte rather than a bool, so the Byte overload of Serialize writes it.
		Serialize( stream , is_all );
	}
	
	
}

/// <summary>
/// Sends back the target buddy and is_all, then adds result_point.
/// </summary>
public class fcPacket_ReceiveBuddyHelpAck : fcPacketBase {
	public UInt64 tmp1;
	public Byte result;
	public UInt64 buddy_player_no;
	public Byte is_all;
	public UInt32 result_point;

	public fcPacket_ReceiveBuddyHelpAck()
	{
		this.type = (ushort)E_PACKET.I2C_PVP_BUDDY_RECEIVE_BUDDY_HELP_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.result  = Deserialize( stream, this.result );
		this.buddy_player_no  = Deserialize( stream, this.buddy_player_no );
		this.is_all  = Deserialize( stream, this.is_all );
		// result_point is a UInt32 and is read last, after the echoed is_all byte.
		this.result_point  = Deserialize( stream, this.result_point );
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Sends an is_tutorial flag after the two leading values.
/// </summary>
public class fcPacket_BuddyRewardReq : fcPacketBase {
	public UInt64 tmp1;
	public UInt16 tmp2;
	public bool is_tutorial;

	public fcPacket_BuddyRewardReq()
	{
		this.type = (ushort)E_PACKET.C2I_BUDDY_REWARD_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
		// is_tutorial is a bool, so the bool overload of Serialize writes it.
		Serialize( stream , is_tutorial );
	}
	
	
}

/// <summary>
/// Reply that reads one reward description: a type byte followed by three UInt32 values.
/// </summary>
public class fcPacket_BuddyRewardAck : fcPacketBase {
	public UInt64 tmp1;
	public Byte result;
	public Byte reward_type;
	public UInt32 reward_value;
	public UInt32 reward_cnt;
	public UInt32 result_reward_cnt;

	public fcPacket_BuddyRewardAck()
	{
		this.type = (ushort)E_PACKET.I2C_BUDDY_REWARD_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.result  = Deserialize( stream, this.result );
		// After result, the order is reward_type, reward_value, reward_cnt, then
		// result_reward_cnt; the three UInt32 reads must stay in this order to line up with the
		// sender.
		this.reward_type  = Deserialize( stream, this.reward_type );
		this.reward_value  = Deserialize( stream, this.reward_value );
		this.reward_cnt  = Deserialize( stream, this.reward_cnt );
		this.result_reward_cnt  = Deserialize( stream, this.result_reward_cnt );
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Carries only the two leading values.
/// </summary>
public class fcPacket_RecommendBuddyListReq : fcPacketBase {
	public UInt64 tmp1;
	public UInt16 tmp2;

	public fcPacket_RecommendBuddyListReq()
	{
		this.type = (ushort)E_PACKET.C2I_RECOMMEND_BUDDY_LIST_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
	}
	
	
}

/// <summary>
/// Reply whose record loop does not use its count field to decide how many records to read.
/// </summary>
public class fcPacket_RecommendBuddyListAck : fcPacketBase {
	public UInt64 tmp1;
	public Byte buddy_count;
	/// <summary>
	/// Thirty slots; after a parse every slot holds a record, because the loop fills all of them.
	/// </summary>
	public RecommendBuddyInfo[] buddy_info = new RecommendBuddyInfo[30];

	public fcPacket_RecommendBuddyListAck()
	{
		this.type = (ushort)E_PACKET.I2C_RECOMMEND_BUDDY_LIST_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		// buddy_count is read here, but the loop below runs a fixed 30 times whatever its value.
		this.buddy_count  = Deserialize( stream, this.buddy_count );

		// Always reads 30 RecommendBuddyInfo records, so the payload has to contain 30 of them
		// even when buddy_count is smaller; for example, with buddy_count 4, slots 4 to 29 are
		// still parsed from the stream.
		for( int i = 0; i < 30; ++i )
		{
			this.buddy_info[i] = new RecommendBuddyInfo();
			this.buddy_info[i].Deserialize( stream );
		}
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Request to create a party; unlike the buddy requests, tmp2 is declared Int16 here, which selects
/// the Int16 Serialize overload.
/// </summary>
public class fcPacket_CreateDeathMatchPartyReq : fcPacketBase {
	public UInt64 tmp1;
	public Int16 tmp2;
	public Byte mode;
	/// <summary>
	/// The nested player info is created with the object and writes itself through its own
	/// Serialize method.
	/// </summary>
	public DeathMatchPartyPlayerInfo party_player_info = new DeathMatchPartyPlayerInfo();

	public fcPacket_CreateDeathMatchPartyReq()
	{
		this.type = (ushort)E_PACKET.C2I_DEATH_MATCH_CREATE_PARTY_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
		// The player info is written before mode even though mode is declared first; the bytes on
		// the wire follow this call order, not the declaration order.
		party_player_info.Serialize( stream );
		Serialize( stream , mode );
	}
	
	
}

/// <summary>
/// Reply that carries the number of the new party and sends back the mode.
/// </summary>
public class fcPacket_CreateDeathMatchPartyAck : fcPacketBase {
	public UInt64 tmp1;
	public Byte result;
	public UInt64 party_no;
	public Byte mode;

	public fcPacket_CreateDeathMatchPartyAck()
	{
		this.type = (ushort)E_PACKET.I2C_DEATH_MATCH_CREATE_PARTY_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.result  = Deserialize( stream, this.result );
		this.party_no  = Deserialize( stream, this.party_no );
		this.mode  = Deserialize( stream, this.mode );
		return  stream.p_readable_size;
	}
	
	/// <summary>
	/// Codes that name values for the result byte: 0 is success, and 1 and 2 are failures.
	/// </summary>
	public enum result_type
	{
		success = 0,
		failed_to_create_party = 1,
		invalid_party_no = 2,
	}

}

/// <summary>
/// Asks for the members of a party given by party_no.
/// </summary>
public class fcPacket_GetDeathMatchPartyPlayersReq : fcPacketBase {
	public UInt64 tmp1;
	public Int16 tmp2;
	public UInt64 party_no;

	public fcPacket_GetDeathMatchPartyPlayersReq()
	{
		this.type = (ushort)E_PACKET.C2I_DEATH_MATCH_GET_PARTY_PLAYERS_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
		Serialize( stream , party_no );
	}
	
	
}

/// <summary>
/// Reply whose whole body, after tmp1, is one DeathMatchPartyInfo that reads itself from the
/// stream.
/// </summary>
public class fcPacket_GetDeathMatchPartyPlayersAck : fcPacketBase {
	public UInt64 tmp1;
	public DeathMatchPartyInfo party_info = new DeathMatchPartyInfo();

	public fcPacket_GetDeathMatchPartyPlayersAck()
	{
		this.type = (ushort)E_PACKET.I2C_DEATH_MATCH_GET_PARTY_PLAYERS_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		// party_info is reused from the field initializer, not recreated, so each parse fills the
		// same object again.
		party_info.Deserialize( stream );
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Join request; the order is party_no, then the nested player info, then mode.
/// </summary>
public class fcPacket_AddDeathMatchPartyPlayerReq : fcPacketBase {
	public UInt64 tmp1;
	public Int16 tmp2;
	public UInt64 party_no;
	public Byte mode;
	public DeathMatchPartyPlayerInfo party_player_info = new DeathMatchPartyPlayerInfo();

	public fcPacket_AddDeathMatchPartyPlayerReq()
	{
		this.type = (ushort)E_PACKET.C2I_DEATH_MATCH_ADD_PARTY_PLAYER_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
		Serialize( stream , party_no );
		party_player_info.Serialize( stream );
		// mode is written after the nested info, the same as in the create request.
		Serialize( stream , mode );
	}
	
	
}

/// <summary>
/// Reply that reads party_no, the nested player info and mode, in the same order the join request
/// writes them.
/// </summary>
public class fcPacket_AddDeathMatchPartyPlayerAck : fcPacketBase {
	public UInt64 tmp1;
	public UInt64 party_no;
	public Byte mode;
	public DeathMatchPartyPlayerInfo party_player_info = new DeathMatchPartyPlayerInfo();

	public fcPacket_AddDeathMatchPartyPlayerAck()
	{
		this.type = (ushort)E_PACKET.I2C_DEATH_MATCH_ADD_PARTY_PLAYER_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.party_no  = Deserialize( stream, this.party_no );
		// The player info is filled in place between party_no and mode, so its byte length decides
		// where mode is read from.
		party_player_info.Deserialize( stream );
		this.mode  = Deserialize( stream, this.mode );
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Removal request; besides the two leading values and party_no, it writes the result field as its
/// last value.
/// </summary>
public class fcPacket_RemoveDeathMatchPartyPlayerReq : fcPacketBase {
	public UInt64 tmp1;
	public Int16 tmp2;
	public UInt64 party_no;
	public Byte result;

	public fcPacket_RemoveDeathMatchPartyPlayerReq()
	{
		this.type = (ushort)E_PACKET.C2I_DEATH_MATCH_REMOVE_PARTY_PLAYER_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
		Serialize( stream , party_no );
		Serialize( stream , result );
	}
	
	
}

/// <summary>
/// Reply that names the party, the player that was removed and a reason byte.
/// </summary>
public class fcPacket_RemoveDeathMatchPartyPlayerAck : fcPacketBase {
	public UInt64 tmp1;
	public UInt64 party_no;
	public UInt64 remove_player_no;
	public Byte reason;

	public fcPacket_RemoveDeathMatchPartyPlayerAck()
	{
		this.type = (ushort)E_PACKET.I2C_DEATH_MATCH_REMOVE_PARTY_PLAYER_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.party_no  = Deserialize( stream, this.party_no );
		this.remove_player_no  = Deserialize( stream, this.remove_player_no );
		this.reason  = Deserialize( stream, this.reason );
		return  stream.p_readable_size;
	}
	
	/// <summary>
	/// Codes that name values for reason: 0 to 4, from player_determined to
	/// death_match_ranking_mode_end.
	/// </summary>
	public enum reason_type
	{
		player_determined = 0,
		disconnected = 1,
		not_enough_activity = 2,
		expired_in_battle_room = 3,
		death_match_ranking_mode_end = 4,
	}

}

/// <summary>
/// Ready-state request; after party_no it sends the ready flag, two Int16 levels and an Int32 elo,
/// in that order.
/// </summary>
public class fcPacket_DeathMatchPartyPlayerReadyReq : fcPacketBase {
	public UInt64 tmp1;
	public UInt16 tmp2;
	public UInt64 party_no;
	public bool ready;
	public Int16 player_level;
	public Int16 hero_level;
	public Int32 elo;

	public fcPacket_DeathMatchPartyPlayerReadyReq()
	{
		this.type = (ushort)E_PACKET.C2I_DEATH_MATCH_PARTY_PLAYER_READY_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
		Serialize( stream , party_no );
		// ready is written before the levels and elo, so moving it would shift the offset of every
		// later value.
		Serialize( stream , ready );
		Serialize( stream , player_level );
		Serialize( stream , hero_level );
		Serialize( stream , elo );
	}
	
	
}

/// <summary>
/// Reply that only sends back the ready flag after tmp1.
/// </summary>
public class fcPacket_DeathMatchPartyPlayerReadyAck : fcPacketBase {
	public UInt64 tmp1;
	public bool ready;

	public fcPacket_DeathMatchPartyPlayerReadyAck()
	{
		this.type = (ushort)E_PACKET.I2C_DEATH_MATCH_PARTY_PLAYER_READY_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.ready  = Deserialize( stream, this.ready );
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Match-finding request; it has the same layout as the ready request but without the ready flag.
/// </summary>
public class fcPacket_FindDeathMatchPartyReq : fcPacketBase {
	public UInt64 tmp1;
	public Int16 tmp2;
	public UInt64 party_no;
	public Int16 player_level;
	public Int16 hero_level;
	public Int32 elo;

	public fcPacket_FindDeathMatchPartyReq()
	{
		this.type = (ushort)E_PACKET.C2I_DEATH_MATCH_FIND_PARTY_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
		Serialize( stream , party_no );
		Serialize( stream , player_level );
		Serialize( stream , hero_level );
		Serialize( stream , elo );
	}
	
	
}

/// <summary>
/// Reply with a single result byte.
/// </summary>
public class fcPacket_FindDeathMatchPartyAck : fcPacketBase {
	public UInt64 tmp1;
	public Byte result;

	public fcPacket_FindDeathMatchPartyAck()
	{
		this.type = (ushort)E_PACKET.I2C_DEATH_MATCH_FIND_PARTY_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.result  = Deserialize( stream, this.result );
		return  stream.p_readable_size;
	}
	
	/// <summary>
	/// Codes for the find result: 0 is success and 1 is disable_time.
	/// </summary>
	public enum result_type
	{
		success = 0,
		disable_time = 1,
	}

}

/// <summary>
/// Reply that carries only tmp1 and has no request class in this file.
/// </summary>
public class fcPacket_NotifyFindingDeathMatchPartyAck : fcPacketBase {
	public UInt64 tmp1;

	public fcPacket_NotifyFindingDeathMatchPartyAck()
	{
		this.type = (ushort)E_PACKET.I2C_DEATH_MATCH_NOTIFY_FINDING_PARTY_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Cancels finding for the party given by party_no.
/// </summary>
public class fcPacket_CancelFindingDeathMatchPartyReq : fcPacketBase {
	public UInt64 tmp1;
	public Int16 tmp2;
	public UInt64 party_no;

	public fcPacket_CancelFindingDeathMatchPartyReq()
	{
		this.type = (ushort)E_PACKET.C2I_DEATH_MATCH_CANCEL_FINDING_PARTY_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
		Serialize( stream , party_no );
	}
	
	
}

/// <summary>
/// Reply that carries only tmp1.
/// </summary>
public class fcPacket_CancelFindingDeathMatchPartyAck : fcPacketBase {
	public UInt64 tmp1;

	public fcPacket_CancelFindingDeathMatchPartyAck()
	{
		this.type = (ushort)E_PACKET.I2C_DEATH_MATCH_CANCEL_FINDING_PARTY_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Reply that reads exactly six players and has no count field.
/// </summary>
public class fcPacket_DeathMatchCharacterListAck : fcPacketBase {
	public UInt64 tmp1;
	/// <summary>
	/// Six slots, all of which are filled on every parse.
	/// </summary>
	public DeathMatchPlayer[] players = new DeathMatchPlayer[6];

	public fcPacket_DeathMatchCharacterListAck()
	{
		this.type = (ushort)E_PACKET.I2C_DEATH_MATCH_CHARACTER_LIST_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );

		// The loop count is fixed at 6, so the payload must always hold six DeathMatchPlayer
		// records, each read directly after the one before.
		for( int i = 0; i < 6; ++i )
		{
			this.players[i] = new DeathMatchPlayer();
			this.players[i].Deserialize( stream );
		}
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Carries only the two leading values; tmp2 is Int16 here.
/// </summary>
public class fcPacket_DeathMatchInfoReq : fcPacketBase {
	public UInt64 tmp1;
	public Int16 tmp2;

	public fcPacket_DeathMatchInfoReq()
	{
		this.type = (ushort)E_PACKET.C2I_DEATH_MATCH_INFO_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
	}
	
	
}

/// <summary>
/// Reply whose fields, after tmp1, are read in declaration order: mostly Int32 values, with the
/// byte rewarded between total_match_count and open_time_index.
/// </summary>
public class fcPacket_DeathMatchInfoAck : fcPacketBase {
	public UInt64 tmp1;
	public Int32 remain_seconds;
	public Int32 rating;
	public Int32 remain_placement_match_count;
	public Int32 rank;
	public Int32 total_join_count;
	public Int32 win_count;
	public Int32 total_match_count;
	public byte rewarded;
	public Int32 open_time_index;
	public Int32 daily_point;

	public fcPacket_DeathMatchInfoAck()
	{
		this.type = (ushort)E_PACKET.I2C_DEATH_MATCH_INFO_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.remain_seconds  = Deserialize( stream, this.remain_seconds );
		this.rating  = Deserialize( stream, this.rating );
		this.remain_placement_match_count  = Deserialize( stream, this.rating );
		this.rank  = Deserialize( stream, this.rank );
		this.total_join_count  = Deserialize( stream, this.total_join_count );
		this.win_count  = Deserialize( stream, this.win_count );
		this.total_match_count  = Deserialize( stream, this.total_match_count );
		// rewarded is a byte, so this single read is narrower than the Int32 reads around it.
		this.rewarded  = Deserialize( stream, this.rewarded );
		this.open_time_index  = Deserialize( stream, this.open_time_index );
		this.daily_point  = Deserialize( stream, this.daily_point );
		return  stream.p_readable_size;
	}
	
	/// <summary>
	/// Named values 0 to 2: not_rewarded, rewarded_already and placement_match_not_enough.
	/// </summary>
	public enum reward_type
	{
		not_rewarded = 0,
		rewarded_already = 1,
		placement_match_not_enough = 2,
	}

}

/// <summary>
/// Ranking request; page_no is an Int16 written after the two leading values.
/// </summary>
public class fcPacket_DeathMatchPlayerRankingReq : fcPacketBase {
	public UInt64 tmp1;
	public Int16 tmp2;
	public Int16 page_no;

	public fcPacket_DeathMatchPlayerRankingReq()
	{
		this.type = (ushort)E_PACKET.C2I_DEATH_MATCH_PLAYER_RANKING_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
		Serialize( stream , page_no );
	}
	
	
}

/// <summary>
/// Reply that holds up to 20 ranking entries for the requested page, plus a total_count.
/// </summary>
public class fcPacket_DeathMatchPlayerRankingAck : fcPacketBase {
	public UInt64 tmp1;
	public bool start;
	public bool end;
	public Int32 total_count;
	public Int32 death_match_player_ranking_info_count;
	public DeathMatchPlayerRankingInfo[] death_match_player_ranking_info = new DeathMatchPlayerRankingInfo[20];

	public fcPacket_DeathMatchPlayerRankingAck()
	{
		this.type = (ushort)E_PACKET.I2C_DEATH_MATCH_PLAYER_RANKING_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.start  = Deserialize( stream, this.start );
		this.end  = Deserialize( stream, this.end );
		this.total_count  = Deserialize( stream, this.total_count );
		// The count is an Int32; a count of zero or less skips the loop, and a count above 20
		// throws IndexOutOfRangeException at index 20.
		this.death_match_player_ranking_info_count  = Deserialize( stream, this.death_match_player_ranking_info_count );

		// Only the first death_match_player_ranking_info_count slots are filled; the rest stay
		// null on a fresh object.
		for( int i = 0; i < death_match_player_ranking_info_count; ++i )
		{
			this.death_match_player_ranking_info[i] = new DeathMatchPlayerRankingInfo();
			this.death_match_player_ranking_info[i].Deserialize( stream );
		}
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Guild ranking request with the same layout as the player ranking request.
/// </summary>
public class fcPacket_DeathMatchGuildRankingReq : fcPacketBase {
	public UInt64 tmp1;
	public Int16 tmp2;
	public Int16 page_no;

	public fcPacket_DeathMatchGuildRankingReq()
	{
		this.type = (ushort)E_PACKET.C2I_DEATH_MATCH_GUILD_RANKING_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
		Serialize( stream , page_no );
	}
	
	
}

/// <summary>
/// Same shape as the player ranking reply, but the entries are DeathMatchGuildRankingInfo.
/// </summary>
public class fcPacket_DeathMatchGuildRankingAck : fcPacketBase {
	public UInt64 tmp1;
	public bool start;
	public bool end;
	public Int32 total_count;
	public Int32 death_match_guild_ranking_info_count;
	public DeathMatchGuildRankingInfo[] death_match_guild_ranking_info = new DeathMatchGuildRankingInfo[20];

	public fcPacket_DeathMatchGuildRankingAck()
	{
		this.type = (ushort)E_PACKET.I2C_DEATH_MATCH_GUILD_RANKING_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.start  = Deserialize( stream, this.start );
		this.end  = Deserialize( stream, this.end );
		this.total_count  = Deserialize( stream, this.total_count );
		this.death_match_guild_ranking_info_count  = Deserialize( stream, this.death_match_guild_ranking_info_count );

		// Fills slots 0 to count-1; a count above 20 throws IndexOutOfRangeException, for example
		// a count of 21 fails at i = 20.
		for( int i = 0; i < death_match_guild_ranking_info_count; ++i )
		{
			this.death_match_guild_ranking_info[i] = new DeathMatchGuildRankingInfo();
			this.death_match_guild_ranking_info[i].Deserialize( stream );
		}
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Carries no page_no, only the two leading values.
/// </summary>
public class fcPacket_DeathMatchBuddyRankingReq : fcPacketBase {
	public UInt64 tmp1;
	public Int16 tmp2;

	public fcPacket_DeathMatchBuddyRankingReq()
	{
		this.type = (ushort)E_PACKET.C2I_DEATH_MATCH_BUDDY_RANKING_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
	}
	
	
}

/// <summary>
/// Reply with no total_count; after start and end it reads the count directly, and it reuses
/// DeathMatchPlayerRankingInfo for its entries.
/// </summary>
public class fcPacket_DeathMatchBuddyRankingAck : fcPacketBase {
	public UInt64 tmp1;
	public bool start;
	public bool end;
	public Int32 death_match_buddy_ranking_info_count;
	public DeathMatchPlayerRankingInfo[] death_match_buddy_ranking_info = new DeathMatchPlayerRankingInfo[20];

	public fcPacket_DeathMatchBuddyRankingAck()
	{
		this.type = (ushort)E_PACKET.I2C_DEATH_MATCH_BUDDY_RANKING_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.start  = Deserialize( stream, this.start );
		this.end  = Deserialize( stream, this.end );
		this.death_match_buddy_ranking_info_count  = Deserialize( stream, this.death_match_buddy_ranking_info_count );

		// The same 20-slot limit and null tail as the other ranking replies apply here.
		for( int i = 0; i < death_match_buddy_ranking_info_count; ++i )
		{
			this.death_match_buddy_ranking_info[i] = new DeathMatchPlayerRankingInfo();
			this.death_match_buddy_ranking_info[i].Deserialize( stream );
		}
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Carries only the two leading values, like the buddy ranking request.
/// </summary>
public class fcPacket_DeathMatchGuildMemberRankingReq : fcPacketBase {
	public UInt64 tmp1;
	public Int16 tmp2;

	public fcPacket_DeathMatchGuildMemberRankingReq()
	{
		this.type = (ushort)E_PACKET.C2I_DEATH_MATCH_GUILD_MEMBER_RANKING_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
	}
	
	
}

/// <summary>
/// Same layout as the buddy ranking reply: start, end, an Int32 count, then up to 20 player ranking
/// records.
/// </summary>
public class fcPacket_DeathMatchGuildMemberRankingAck : fcPacketBase {
	public UInt64 tmp1;
	public bool start;
	public bool end;
	public Int32 death_match_guild_member_ranking_info_count;
	public DeathMatchPlayerRankingInfo[] death_match_guild_member_ranking_info = new DeathMatchPlayerRankingInfo[20];

	public fcPacket_DeathMatchGuildMemberRankingAck()
	{
		this.type = (ushort)E_PACKET.I2C_DEATH_MATCH_GUILD_MEMBER_RANKING_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.start  = Deserialize( stream, this.start );
		this.end  = Deserialize( stream, this.end );
		this.death_match_guild_member_ranking_info_count  = Deserialize( stream, this.death_match_guild_member_ranking_info_count );

		// Fills only the first death_match_guild_member_ranking_info_count slots; a count above 20
		// throws IndexOutOfRangeException.
		for( int i = 0; i < death_match_guild_member_ranking_info_count; ++i )
		{
			this.death_match_guild_member_ranking_info[i] = new DeathMatchPlayerRankingInfo();
			this.death_match_guild_member_ranking_info[i].Deserialize( stream );
		}
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Carries only the two leading values.
/// </summary>
public class fcPacket_GetDeathMatchRewardReq : fcPacketBase {
	public UInt64 tmp1;
	public Int16 tmp2;

	public fcPacket_GetDeathMatchRewardReq()
	{
		this.type = (ushort)E_PACKET.C2I_GET_DEATH_MATCH_REWARD_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
	}
	
	
}

/// <summary>
/// Reply that reads, after result, six Int32 values: ranking, total_join_count, death_match_point,
/// artifact_key, artifact_count and carat.
/// </summary>
public class fcPacket_GetDeathMatchRewardAck : fcPacketBase {
	public UInt64 tmp1;
	public Byte result;
	public Int32 ranking;
	public Int32 total_join_count;
	public Int32 death_match_point;
	public Int32 artifact_key;
	public Int32 artifact_count;
	public Int32 carat;

	public fcPacket_GetDeathMatchRewardAck()
	{
		this.type = (ushort)E_PACKET.I2C_GET_DEATH_MATCH_REWARD_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.result  = Deserialize( stream, this.result );
		this.ranking  = Deserialize( stream, this.ranking );
		this.total_join_count  = Deserialize( stream, this.total_join_count );
		this.death_match_point  = Deserialize( stream, this.death_match_point );
		this.artifact_key  = Deserialize( stream, this.artifact_key );
		this.artifact_count  = Deserialize( stream, this.artifact_count );
		this.carat  = Deserialize( stream, this.carat );
		return  stream.p_readable_size;
	}
	
	/// <summary>
	/// Codes from 0 to 6, where 0 is success and the others are failure reasons.
	/// </summary>
	public enum result_type
	{
		success = 0,
		processing_season_off = 1,
		already_rewarded = 2,
		update_db_error = 3,
		insert_db_error = 4,
		send_db_error = 5,
		placement_match_not_enough = 6,
	}

}
/// <summary>
/// Carries only the two leading values; tmp2 is UInt16 here.
/// </summary>
public class fcPacket_GetActiveEventsReq : fcPacketBase {
	public UInt64 tmp1;
	public UInt16 tmp2;

	public fcPacket_GetActiveEventsReq()
	{
		this.type = (ushort)E_PACKET.C2I_GET_ACTIVE_EVENTS_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
	}
	
	
}

/// <summary>
/// Reply that holds up to five event compositions per packet.
/// </summary>
public class fcPacket_GetActiveEventsAck : fcPacketBase {
	public UInt64 tmp1;
	public bool start;
	public bool end;
	public Int32 event_composition_count;
	public EventComposition[] event_compositions = new EventComposition[5];

	public fcPacket_GetActiveEventsAck()
	{
		this.type = (ushort)E_PACKET.I2C_GET_ACTIVE_EVENTS_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.start  = Deserialize( stream, this.start );
		this.end  = Deserialize( stream, this.end );
		this.event_composition_count  = Deserialize( stream, this.event_composition_count );

		// A count above 5 throws IndexOutOfRangeException, and slots past the count stay null on a
		// fresh object.
		for( int i = 0; i < event_composition_count; ++i )
		{
			this.event_compositions[i] = new EventComposition();
			this.event_compositions[i].Deserialize( stream );
		}
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Reply with no tmp1 field: the nested EventComposition is read immediately after the base-class
/// call.
/// </summary>
public class fcPacket_NotifyEventActivatedAck : fcPacketBase {
	public EventComposition event_composition  = new EventComposition();

	public fcPacket_NotifyEventActivatedAck()
	{
		this.type = (ushort)E_PACKET.I2C_NOTIFY_EVENT_ACTIVATED_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		// event_composition is filled in place, so the object created with the packet is reused.
		event_composition.Deserialize( stream );
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Reply with no tmp1 field; its only value is the Int32 event_composition_no.
/// </summary>
public class fcPacket_NotifyEventDeactivatedAck : fcPacketBase {
	public Int32 event_composition_no;

	public fcPacket_NotifyEventDeactivatedAck()
	{
		this.type = (ushort)E_PACKET.I2C_NOTIFY_EVENT_DEACTIVATED_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.event_composition_no  = Deserialize( stream, this.event_composition_no );
		return  stream.p_readable_size;
	}
	
}


/// <summary>
/// Carries only the two leading values.
/// </summary>
public class fcPacket_GetGuildListReq : fcPacketBase {
	public UInt64 tmp1;
	public UInt16 tmp2;

	public fcPacket_GetGuildListReq()
	{
		this.type = (ushort)E_PACKET.C2I_PVP_GUILD_GET_GUILD_LIST_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
	}
	
	
}

/// <summary>
/// Reply that holds up to five guild records per packet.
/// </summary>
public class fcPacket_GetGuildListAck : fcPacketBase {
	public UInt64 tmp1;
	public bool start;
	public bool end;
	public Int32 guild_count;
	public GuildPublicInfo[] guild_public_infos = new GuildPublicInfo[5];

	public fcPacket_GetGuildListAck()
	{
		this.type = (ushort)E_PACKET.I2C_PVP_GUILD_GET_GUILD_LIST_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		this.start  = Deserialize( stream, this.start );
		this.end  = Deserialize( stream, this.end );
		this.guild_count  = Deserialize( stream, this.guild_count );

		// guild_count is an Int32; a value of zero or less reads nothing, and a value above 5
		// throws IndexOutOfRangeException at index 5.
		for( int i = 0; i < guild_count; ++i )
		{
			this.guild_public_infos[i] = new GuildPublicInfo();
			this.guild_public_infos[i].Deserialize( stream );
		}
		return  stream.p_readable_size;
	}
	
}

/// <summary>
/// Sends a search word of 19 characters after the two leading values.
/// </summary>
public class fcPacket_SearchGuildReq : fcPacketBase {
	public UInt64 tmp1;
	public UInt16 tmp2;
	public char[] word = new char[19];

	public fcPacket_SearchGuildReq()
	{
		this.type = (ushort)E_PACKET.C2I_PVP_GUILD_SEARCH_GUILD_REQ;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream , tmp1 );
		Serialize( stream , tmp2 );
		// The word is written with -1 as the third argument, matching how the reply reads it back.
		Serialize( stream , word , -1 );
	}
	
	
}

/// <summary>
/// Reply that sends back the search word and holds up to five matching guilds.
/// </summary>
public class fcPacket_SearchGuildAck : fcPacketBase {
	public UInt64 tmp1;
	public bool start;
	public bool end;
	public Int32 guild_count;
	public char[] word = new char[19];
	public GuildPublicInfo[] guild_public_infos = new GuildPublicInfo[5];

	public fcPacket_SearchGuildAck()
	{
		this.type = (ushort)E_PACKET.I2C_PVP_GUILD_SEARCH_GUILD_ACK;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream stream = new fcByteStream( data );
		Deserialize( stream );
		this.tmp1  = Deserialize( stream, this.tmp1 );
		// The word is read right after tmp1 and before start and end, so its length decides where
		// the flags begin.
		this.word  = Deserialize( stream, this.word, -1 );
		this.start  = Deserialize( stream, this.start );
		this.end  = Deserialize( stream, this.end );
		this.guild_count  = Deserialize( stream, this.guild_count );

		// Same five-slot limit as the guild list reply; a count above 5 throws
		// IndexOutOfRangeException.
		for( int i = 0; i < guild_count; ++i )
		{
			this.guild_public_infos[i] = new GuildPublicInfo();
			this.guild_public_infos[i].Deserialize( stream );
		}
		return  stream.p_readable_size;
	}
	
}
