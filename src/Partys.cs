/*
 * Defines the raid-party messages: requests that write their fields into a stream in
 * _PacketToByte, and acknowledgments that rebuild fields from received bytes in _ByteToPacket.
 * Every request writes tmp1 and tmp2 first, and every acknowledgment reads the base part and then
 * tmp1 first. The statement order in each method is therefore the wire layout and must match the
 * peer exactly. The create acknowledgment returns a party_no, and the get, add, remove, ready,
 * find, cancel-finding and start requests each send a party_no field. Nested player and party
 * records serialize themselves on the shared stream.
 */
using PacketInfoRoute;
using System;

// 파티 생성 요청
public class fcPacket_CreateRaidPartyReq : fcPacketBase
{
    public UInt64 tmp1;
    public Int16 tmp2;
    /// <summary>
    /// Allocated at construction so the caller fills it in place. It is written between tmp2 and
    /// content_map_key.
    /// </summary>
    public RaidPartyPlayerInfo party_player_info = new RaidPartyPlayerInfo();
    public int content_map_key;

    public fcPacket_CreateRaidPartyReq()
    {
        type = (ushort)PacketType.CG_RAID_CREATE_PARTY_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1); Serialize(stream, tmp2);
        party_player_info.Serialize(stream);
        // content_map_key goes after the nested player record, so the receiver has to read the
        // whole record before it reaches the key.
        Serialize(stream, content_map_key);
    }
}

// 파티 생성 응답
public class fcPacket_CreateRaidPartyAck : fcPacketBase
{
    /// <summary>
    /// result arrives as a byte while this enum is int-based, so comparisons need a cast. Byte
    /// values other than 0, 1 and 2 have no name here.
    /// </summary>
    public enum result_type : int {
		success = 0,
		failed_to_create_party = 1,
		invalid_party_no = 2,
	}
	

    public UInt64 tmp1;
    public byte result; 
    public UInt64 party_no;

    public fcPacket_CreateRaidPartyAck()
    {
        type = (ushort)PacketType.GC_RAID_CREATE_PARTY_ACK;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        // The read order is tmp1, result, party_no. party_no is read even when result is not
        // success, so the stream position does not depend on the outcome.
        tmp1 = Deserialize(packet, tmp1); result = Deserialize(packet, result);
        party_no = Deserialize(packet, party_no); 

        return packet.p_readable_size;
    }
}

// 파티원 조회 요청
public class fcPacket_GetRaidPartyPlayersReq : fcPacketBase
{
    public UInt64 tmp1;
    public Int16 tmp2;
    public UInt64 party_no;

    public fcPacket_GetRaidPartyPlayersReq()
    {
        type = (ushort)PacketType.CG_RAID_GET_PARTY_PLAYERS_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1); Serialize(stream, tmp2);
        Serialize(stream, party_no);
    }
}

// 파티원 조회 응답
public class fcPacket_GetRaidPartyPlayersAck : fcPacketBase
{
    public UInt64 tmp1;
    /// <summary>
    /// Filled in place by RaidPartyInfo.Deserialize, which reads its record from the stream
    /// directly after tmp1.
    /// </summary>
    public RaidPartyInfo party_info = new RaidPartyInfo();
    public fcPacket_GetRaidPartyPlayersAck()
    {
        type = (ushort)PacketType.GC_RAID_GET_PARTY_PLAYERS_ACK;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet, tmp1);
        party_info.Deserialize(packet);

        return packet.p_readable_size;
    }

   
}

// 파티원 추가 요청(파티원 초대한 유저 -> 게임 로직)
public class fcPacket_AddRaidPartyPlayerReq : fcPacketBase
{
    public UInt64 tmp1;
    public Int16 tmp2;
    /// <summary>
    /// map_key and party_no precede the nested player record. This is the reverse of the create
    /// request, where the map key follows the record.
    /// </summary>
    public Int32 map_key;
    public UInt64 party_no;

    public RaidPartyPlayerInfo party_player_info = new RaidPartyPlayerInfo();

    public fcPacket_AddRaidPartyPlayerReq()
    {
        type = (ushort)PacketType.CG_RAID_ADD_PARTY_PLAYER_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, map_key);
        Serialize(stream, party_no);

        party_player_info.Serialize(stream);
    }
}

// 파티원 추가 응답(게임 로직 -> 초대된 유저)
public class fcPacket_AddRaidPartyPlayerAck : fcPacketBase
{
    public UInt64 tmp1;
    public UInt64 party_no;
    /// <summary>
    /// Read after party_no and filled in place, so a reused packet object overwrites the same
    /// instance instead of getting a new one.
    /// </summary>
    public RaidPartyPlayerInfo party_player_info = new RaidPartyPlayerInfo();

    public fcPacket_AddRaidPartyPlayerAck()
    {
        type = (ushort)PacketType.GC_RAID_ADD_PARTY_PLAYER_ACK;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet, tmp1);
        party_no = Deserialize(packet, party_no);
        party_player_info.Deserialize(packet);

        return packet.p_readable_size;
    }
}

// 파티원 제거 요청(파티원 초대한 유저 -> 게임 로직)
public class fcPacket_RemoveRaidPartyPlayerReq : fcPacketBase
{
    public UInt64 tmp1;
    public Int16 tmp2;
    public UInt64 party_no;
    /// <summary>
    /// Written as a single byte after party_no, and it is the last field of the request.
    /// </summary>
    public byte reason;

    public fcPacket_RemoveRaidPartyPlayerReq()
    {
        type = (ushort)PacketType.CG_RAID_REMOVE_PARTY_PLAYER_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, party_no);
        Serialize(stream, reason);
    }
}

// 파티원 제거 응답(게임 로직 -> 초대된 유저)
public class fcPacket_RemoveRaidPartyPlayerAck : fcPacketBase
{
    /// <summary>
    /// Names for the one-byte reason field below, from 0 to 3. The int base of the enum does not
    /// change the one-byte width of reason, so convert between them with a cast.
    /// </summary>
    public enum reason_type : int
	{
		player_determined = 0,
		disconnected = 1,
		not_enough_activity = 2,
		expired_in_battle_room = 3
	} ;

    public UInt64 tmp1;
    public UInt64 party_no;
    /// <summary>
    /// Read in the order party_no, remove_player_no, reason, so one notice names both the party and
    /// the removed player.
    /// </summary>
    public UInt64 remove_player_no;
    public byte reason; 

    public fcPacket_RemoveRaidPartyPlayerAck()
    {
        type = (ushort)PacketType.GC_RAID_REMOVE_PARTY_PLAYER_ACK;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet, tmp1);
        party_no = Deserialize(packet, party_no);
        remove_player_no = Deserialize(packet, remove_player_no);
        reason = Deserialize(packet, reason); 

        return packet.p_readable_size;
    }
}

// 파티원 준비완료 메시지 요청
public class fcPacket_RaidPartyPlayerReadyReq : fcPacketBase
{
    public UInt64 tmp1;
    public UInt16 tmp2;
    public UInt64 party_no;
    public bool ready;

    public fcPacket_RaidPartyPlayerReadyReq()
    {
        type = (ushort)PacketType.CG_RAID_PARTY_PLAYER_READY_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, party_no);
        // ready is written last, after party_no. The acknowledgment carries only tmp1 and ready,
        // with no party_no.
        Serialize(stream, ready);
    }
}

// 파티원 준비완료 메시지 응답
public class fcPacket_RaidPartyPlayerReadyAck : fcPacketBase
{
    public UInt64 tmp1;
    /// <summary>
    /// Read after tmp1 and nothing else, so this reply carries no party or player identifier.
    /// </summary>
    public bool ready;

    public fcPacket_RaidPartyPlayerReadyAck()
    {
        type = (ushort)PacketType.GC_RAID_PARTY_PLAYER_READY_ACK;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet, tmp1);
        ready = Deserialize(packet, ready);

        return packet.p_readable_size;
    }
}

// 난입자 검색 요청
public class fcPacket_FindRaidPartyPlayersReq : fcPacketBase
{
    public UInt64 tmp1;
    public Int16 tmp2;
    public UInt64 party_no;
    /// <summary>
    /// Same field layout as the start-battle request below: tmp1, tmp2, party_no, then this byte.
    /// Only the packet type tells the two apart.
    /// </summary>
    public byte request_consume;

    public fcPacket_FindRaidPartyPlayersReq()
    {
        type = (ushort)PacketType.CG_RAID_FIND_PARTY_PLAYERS_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, party_no);
        Serialize(stream, request_consume);
    }
}

// 난입자 검색 응답
public class fcPacket_FindRaidPartyPlayersAck : fcPacketBase
{
    /// <summary>
    /// Same two codes as the start-battle and help acknowledgments. result is a byte, so cast when
    /// comparing with these values.
    /// </summary>
    public enum result_type : int {
		success = 0,
		no_gameplay_server = 1,
	} ;

    public UInt64 tmp1;
    public byte result; 			//< @brief result_type :

    public fcPacket_FindRaidPartyPlayersAck()
    {
        type = (ushort)PacketType.GC_RAID_FIND_PARTY_PLAYERS_ACK;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet, tmp1);
        result = Deserialize(packet, result);

        return packet.p_readable_size;
    }
}

// 난입자 검색 대기 메시지(업데이트)
public class fcPacket_NotifyFindingRaidPartyPlayersAck : fcPacketBase
{
    /// <summary>
    /// Nothing follows tmp1, so the packet type alone carries the meaning.
    /// </summary>
    public UInt64 tmp1;
    public fcPacket_NotifyFindingRaidPartyPlayersAck()
    {
        type = (ushort)PacketType.GC_RAID_NOTIFY_FINDING_PARTY_PLAYERS_ACK;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet, tmp1);

        return packet.p_readable_size;
    }
}

// 난입자 검색 취소 요청
public class fcPacket_CancelFindingRaidPartyPlayersReq : fcPacketBase
{
    public UInt64 tmp1;
    public Int16 tmp2;
    /// <summary>
    /// Carries only party_no after the header, so cancelling needs the same party_no used when the
    /// search was started.
    /// </summary>
    public UInt64 party_no;

    public fcPacket_CancelFindingRaidPartyPlayersReq()
    {
        type = (ushort)PacketType.CG_RAID_CANCEL_FINDING_PARTY_PLAYERS_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, party_no);
    }
}

// 난입자 검색 취소 응답
public class fcPacket_CancelFindingRaidPartyPlayersAck : fcPacketBase
{
    public UInt64 tmp1;
    /// <summary>
    /// Nothing follows tmp1; only the packet type distinguishes this reply.
    /// </summary>
    public fcPacket_CancelFindingRaidPartyPlayersAck()
    {
        type = (ushort)PacketType.GC_RAID_CANCEL_FINDING_PARTY_PLAYERS_ACK;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet, tmp1);

        return packet.p_readable_size;
    }
}

// 배틀 시작 요청
public class fcPacket_StartRaidBattleReq : fcPacketBase
{
    public UInt64 tmp1;
    public Int16 tmp2;
    public UInt64 party_no;
    /// <summary>
    /// request_consume is the final byte, written after party_no, just as in the find request.
    /// </summary>
    public byte request_consume;

    public fcPacket_StartRaidBattleReq()
    {
        type = (ushort)PacketType.CG_RAID_START_BATTLE_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, party_no);
        Serialize(stream, request_consume);
    }
}

// 배틀 시작 응답
public class fcPacket_StartRaidBattleAck : fcPacketBase
{
    public enum result_type : int {
		success = 0,
		no_gameplay_server = 1,
	} ;

    public UInt64 tmp1;
    /// <summary>
    /// Read directly after tmp1 with no party_no. A caller has to link the reply to its request by
    /// packet type alone.
    /// </summary>
    public byte result; 			//< @brief result_type :

    public fcPacket_StartRaidBattleAck()
    {
        type = (ushort)PacketType.GC_RAID_START_BATTLE_ACK;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet, tmp1);
        result = Deserialize(packet, result);

        return packet.p_readable_size;
    }
}

// 구원자 검색 요청
public class fcPacket_GetNeedsOfHelpRaidReq : fcPacketBase
{
    public UInt64 tmp1;
    /// <summary>
    /// Only the two header fields are sent; the request has no body.
    /// </summary>
    public Int16 tmp2;

    public fcPacket_GetNeedsOfHelpRaidReq()
    {
        type = (ushort)PacketType.CG_RAID_GET_NEEDS_OF_HELP_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
    }
}

// 구원자 검색 응답
public class fcPacket_GetNeedsOfHelpRaidAck : fcPacketBase
{
    public UInt64 tmp1;
    /// <summary>
    /// waiting_count is an Int32 read right after tmp1, and it is the only body field of this
    /// reply.
    /// </summary>
    public int waiting_count;

    public fcPacket_GetNeedsOfHelpRaidAck()
    {
        type = (ushort)PacketType.GC_RAID_GET_NEEDS_OF_HELP_ACK;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet, tmp1);
        waiting_count = Deserialize(packet, waiting_count);

        return packet.p_readable_size;
    }
}

// 도움주기 요청
public class fcPacket_HelpRaidReq : fcPacketBase
{
    public UInt64 tmp1;
    public Int16 tmp2;
    /// <summary>
    /// account_no, gameplay_no, hero_key and hero_level go out in this order between tmp2 and
    /// request_consume. The Serialize overload used follows each field's declared type, so changing
    /// a field's type changes which overload writes it.
    /// </summary>
    public UInt64 account_no;
    public Int16 gameplay_no;
    public Int16 hero_key;
    public Int16 hero_level;
    public byte request_consume;

    public fcPacket_HelpRaidReq()
    {
        type = (ushort)PacketType.CG_RAID_HELP_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, account_no);
        Serialize(stream, gameplay_no);
        Serialize(stream, hero_key);
        Serialize(stream, hero_level);
        Serialize(stream, request_consume);
    }
}

// 파티 검색 응답
public class fcPacket_NotifyFindingHelpRaidPartyPlayersAck : fcPacketBase
{
    public UInt64 tmp1;
    /// <summary>
    /// Nothing follows tmp1; the packet type alone carries the notice.
    /// </summary>
    public fcPacket_NotifyFindingHelpRaidPartyPlayersAck()
    {
        type = (ushort)PacketType.GC_RAID_NOTIFY_FINDING_HELP_PARTY_PLAYERS_ACK;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet, tmp1);

        return packet.p_readable_size;
    }
}

// 도움주기 응답
public class fcPacket_HelpRaidAck : fcPacketBase
{
    public enum result_type : int {
		success = 0,
		no_gameplay_server = 1,
	} ;

    public UInt64 tmp1;
    /// <summary>
    /// Uses the same result codes as the find and start-battle acknowledgments.
    /// </summary>
    public byte result; 			//< @brief result_type :

    public fcPacket_HelpRaidAck()
    {
        type = (ushort)PacketType.GC_RAID_HELP_ACK;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet, tmp1);
        result = Deserialize(packet, result);

        return packet.p_readable_size;
    }
}


// 도움주기 취소 요청
public class fcPacket_CancelHelpRaidReq : fcPacketBase
{
    public UInt64 tmp1;
    /// <summary>
    /// Cancelling sends no party or account field, only tmp1 and tmp2.
    /// </summary>
    public Int16 tmp2;

    public fcPacket_CancelHelpRaidReq()
    {
        type = (ushort)PacketType.CG_RAID_CANCEL_HELP_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
    }
}

// 도움주기 취소 응답
public class fcPacket_CancelHelpRaidAck : fcPacketBase
{
    public UInt64 tmp1;
    /// <summary>
    /// Nothing follows tmp1, so the cancel reply has no result code to check.
    /// </summary>
    public fcPacket_CancelHelpRaidAck()
    {
        type = (ushort)PacketType.GC_RAID_CANCEL_HELP_ACK;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet, tmp1);

        return packet.p_readable_size;
    }
}
