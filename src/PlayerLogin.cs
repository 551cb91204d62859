/*
 * Builds the player creation request and parses its reply, requests and parses basic and
 * additional player info, and writes the request for expandable info. Requests write their header
 * fields and body in _PacketToByte. Replies read the base part first and then each field in a
 * fixed order that must match the sender, with names and codes held as fixed-length char arrays.
 */
using PacketInfoRoute;
using System;

// 계정 생성 요청
public class fcPacket_CreatePlayerReq : fcPacketBase
{
    public Int32		tmp1;
    public Int64		tmp2;
    public Int64		tmp3;
    public Int16		tmp4;
    public byte			publisher_type;
    public UInt32		game_id;
    /// <summary>
    /// Each buffer is allocated at a fixed length (13, 11, 21 and 13). name and recommend_name
    /// share the 13 length that the reply uses for name.
    /// </summary>
    public char[]		name = new char[13];
    public char[]		nation_code = new char[11];
    public char[]		language = new char[21];
    public char[]       recommend_name = new char[13];

    public fcPacket_CreatePlayerReq()
    {
        type = (ushort)PacketType.CG_CREATE_PLAYER_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        // The header order is Int32, Int64, Int64, Int16, unlike the UInt64-led headers of the
        // other requests in this file.
        Serialize(stream, tmp1); Serialize(stream, tmp2); Serialize(stream, tmp3); Serialize(stream, tmp4);
        Serialize(stream, publisher_type);// byte 만...
        Serialize(stream, game_id);// 혹시나 싶어서
        Serialize(stream, name);
        Serialize(stream, nation_code);
        Serialize(stream, language);
        Serialize(stream, recommend_name);
    }
}//end of public class fcPacket_CreatePlayerReq : fcPacketBase

// 계정 생성 응답
public class fcPacket_CreatePlayerAck : fcPacketBase
{
    /// <summary>
    /// Negative codes, zero, the tens from 10 to 40 and small gameplay codes from 1 to 7 all share
    /// this enum. result is read as an Int32, so it can be cast straight to it, including the
    /// negative values.
    /// </summary>
    public enum result_type : int
    {
        service_query_failed = -10,
        gameplay_query_failed = -1,
        succsss = 0,
        service_name_exist_already = 10,
        service_player_exist_already_in_the_world = 20,
        service_internal_db_error = 30,
        name_filtered = 40,
        gameplay_player_exist_already = 1,
        gameplay_name_exist_already = 2,
        gameplay_internal_db_error_basic_info = 3,
        gameplay_internal_db_error_resource_info = 4,
        gameplay_internal_db_error_extendable_info = 5,
        gameplay_system_error = 6,		// 다른 말로 하자면, [ Gameplay 에 DB Type 에 맞는 Column 이 없다. ] 또는 [ Gameplay 가 Break 되었다. ]
        gameplay_recommand_not_exist = 7,
    }

    public Int32 tmp1;
    public Int64 tmp2;
    public Int64 player_no;
    public Int32 result;
    public char[] name = new char[13];
    public char[] nation_code = new char[11];

    public fcPacket_CreatePlayerAck()
    {
        type = (ushort)PacketType.GC_CREATE_PLAYER_ACK;
    }

    protected override Int32 _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet, tmp1);
        tmp2 = Deserialize(packet, tmp2);
        player_no = Deserialize(packet, player_no);
        // player_no is read before result, so it is consumed whatever the outcome.
        result = Deserialize(packet, result);
        name = Deserialize(packet, name);
        nation_code = Deserialize(packet, nation_code);

        return packet.p_readable_size;
    }
}

// 유저 Basic 정보 요청
public class fcPacket_GetPlayerBasicInfoReq : fcPacketBase
{
    public UInt64 tmp1;
    public UInt16 tmp2;
    public UInt32 tmp3;
    public UInt64 player_no;

    public fcPacket_GetPlayerBasicInfoReq()
    {
        type = (ushort)PacketType.CG_GET_PLAYER_BASIC_INFO_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1); Serialize(stream, tmp2); Serialize(stream, tmp3);
        // player_no follows a UInt64, UInt16, UInt32 header, the only three-field header among
        // these requests.
        Serialize(stream, player_no);
    }
}

// 유저 Basic 정보 응답
public class fcPacket_GetPlayerBasicInfoAck : fcPacketBase
{
    public UInt64 tmp1;
    public UInt32 tmp2;
    public Int32 result;				//< @brief result_type : 
    public UInt64 leader_hero_no;
    public UInt64 hero_no;			//<@brief 대장 Hero 의 번호
    public UInt32 last_login_day;
    public UInt64 guild_no;			//<@brief guild_no '0' 이면 guild 에 가입하지 않은 상태이다.
    public char[] name = new char[13];
    public char[] message = new char[33];
    public char[] nation_code = new char[11];
    public UInt16 warehouse_slot;
    public Int32 authority;

    public fcPacket_GetPlayerBasicInfoAck()
    {
        type = (ushort)PacketType.GC_GET_PLAYER_BASIC_INFO_ACK;
    }

    protected override Int32 _ByteToPacket(byte[] data)
    {
		fcByteStream packet = new fcByteStream(data);
        Deserialize(packet);

        tmp1 = Deserialize(packet, tmp1);
		tmp2 = Deserialize(packet, tmp2);
        // The wire order differs from the field declarations. name and message come right after
        // result, and nation_code comes after guild_no. Follow this sequence, not the field list,
        // when changing the layout.
        result = Deserialize(packet, result);
        name = Deserialize(packet, name);
        message = Deserialize(packet, message);
        leader_hero_no = Deserialize(packet, leader_hero_no);
        hero_no = Deserialize(packet, hero_no);
        last_login_day = Deserialize(packet, last_login_day);
        guild_no = Deserialize(packet, guild_no);
        nation_code = Deserialize(packet, nation_code);
        warehouse_slot = Deserialize(packet, warehouse_slot);
        authority = Deserialize(packet, authority);

        return packet.p_readable_size;
    }
}

// 유저 Additional 정보 요청
public class fcPacket_GetPlayerAdditoryInfoReq : fcPacketBase
{
    public UInt64 tmp1;
    public UInt16 tmp2;

    public fcPacket_GetPlayerAdditoryInfoReq()
    {
        type = (ushort)PacketType.CG_GET_PLAYER_ADDITORY_INFO_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1); Serialize(stream, tmp2);
    }
}

// 유저 Additional 정보 응답
public class fcPacket_GetPlayerAdditoryInfoAck : fcPacketBase
{
    public UInt64 tmp1;
    public UInt16 level;
    public UInt32 exp;
    /// <summary>
    /// Purchased and rewarded amounts of gold and carat arrive as separate Int32 fields; only
    /// carat_accumulate is a UInt64.
    /// </summary>
    public Int32 gold_purchase;
    public Int32 gold_reward;
    public Int32 carat_purchase;
    public Int32 carat_reward;
    public UInt64 carat_accumulate;
    public Int32 mileage;
    public byte reason;

    public fcPacket_GetPlayerAdditoryInfoAck()
    {
        type = (ushort)PacketType.GC_GET_PLAYER_ADDITORY_INFO_ACK;
    }

    protected override Int32 _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet, tmp1);
        level = Deserialize(packet, level);
        exp = Deserialize(packet, exp);
        gold_purchase = Deserialize(packet, gold_purchase);
        gold_reward = Deserialize(packet, gold_reward);
        carat_purchase = Deserialize(packet, carat_purchase);
        carat_reward = Deserialize(packet, carat_reward);
        carat_accumulate = Deserialize(packet, carat_accumulate);
        mileage = Deserialize(packet, mileage);
        reason = Deserialize(packet, reason);

        return packet.p_readable_size;
    }
}

// 유저 확장 정보 요청
public class fcPacket_GetPlayerExpandableInfoReq : fcPacketBase
{
    public UInt64 tmp1;
    public UInt16 tmp2;

    public fcPacket_GetPlayerExpandableInfoReq()
    {
        type = (ushort)PacketType.CG_GET_PLAYER_EXPANDABLE_INFO_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        // Only the two header fields are written; this request has no body.
        Serialize(stream, tmp1); Serialize(stream, tmp2);
    }
}
