/// <summary>
/// Defines the paired request and acknowledgement message classes for guild operations: search,
/// creation, join requests, membership, grades, master handover, guild info, notices, level-up,
/// skills and guild war. Each class derives from fcPacketBase, and its constructor stamps its own
/// fcPacketType value into type. Request classes override only _PacketToByte, writing their fields
/// into a caller-supplied fcByteStream. The wire layout is the order of the Serialize calls, not
/// the order the fields are declared. Acknowledgement classes override only _ByteToPacket: they
/// wrap the received bytes in a new fcByteStream, call the one-argument Deserialize, read their
/// fields in a fixed order and return the stream's p_readable_size. Acks that carry a variable list
/// read a count, cap it at their fixed array length, and fill only that many slots.
/// </summary>
public class fcPacket_SearchGuildAdvancedReq : fcPacketBase
{
  /// <summary>
  /// tmp1 and tmp2 are written ahead of every named field, as in each request class in this file;
  /// they carry whatever the caller stores in them.
  /// </summary>
  public ulong tmp1;
  public short tmp2;
  public short acceptable_leader_hero_level_min;
  public short acceptable_leader_hero_level_max;
  public byte join_type;
  public ulong last_guild_no;
  /// <summary>
  /// Fixed 11-element buffer. It is declared last but goes on the wire third, right after tmp2,
  /// because of the call order in _PacketToByte.
  /// </summary>
  public char[] nation_code = new char[11];

  public fcPacket_SearchGuildAdvancedReq()
  {
    // Setting type in the constructor means an instance carries its fcPacketType id as soon as it
    // is created, before any serialization step runs.
    type = (ushort)fcPacketType.Packet_SearchGuildAdvancedReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    // The nation code is written before the level bounds even though the fields are declared in
    // another order. Moving this call changes the byte layout the receiver parses.
    Serialize(stream, nation_code, -1);
    // The hero level range goes out as two shorts, min first and then max, so swapping these two
    // lines would swap the bounds on the wire.
    Serialize(stream, acceptable_leader_hero_level_min);
    Serialize(stream, acceptable_leader_hero_level_max);
    Serialize(stream, join_type);
    // last_guild_no is the final value in the payload, written after join_type.
    Serialize(stream, last_guild_no);
  }
}

public class fcPacket_SearchGuildAdvancedAck : fcPacketBase
{
  public ulong tmp1;
  public bool start;
  public bool end;
  public int guild_count;
  /// <summary>
  /// Holds at most five entries per message. Slots at or past guild_count are not written by
  /// _ByteToPacket, so on a fresh packet they stay null and must not be read.
  /// </summary>
  public GuildPublicInfo[] guild_public_infos = new GuildPublicInfo[5];

  public fcPacket_SearchGuildAdvancedAck()
  {
    type = (ushort)fcPacketType.Packet_SearchGuildAdvancedAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    // The one-argument Deserialize call reads from the same stream before any field. Every field
    // read below depends on running after it.
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    start = Deserialize(stream, start);
    end = Deserialize(stream, end);
    // The count comes straight from the message and is used only after the clamp below.
    guild_count = Deserialize(stream, guild_count);
    // Caps the count at the array length so the loop cannot index past the array. For example, a
    // count of 8 becomes 5 and five entries are read; a count of zero or below makes the loop run
    // no times.
    if (guild_count > guild_public_infos.Length)
      guild_count = guild_public_infos.Length;
    for (int i = 0; i < guild_count; i++)
    {
      // A new GuildPublicInfo is created for each slot and reads its own fields from the shared
      // stream, so the entries are consumed back to back in array order.
      guild_public_infos[i] = new GuildPublicInfo();
      guild_public_infos[i].Deserialize(stream);
    }
    // Returns the stream's p_readable_size as it stands after every read above.
    return stream.p_readable_size;
  }
}

public class fcPacket_CreateGuildReq : fcPacketBase
{
  public ulong tmp1;
  public ushort tmp2;
  public byte join_type;
  /// <summary>
  /// Guild name buffer of 19 elements. It is written right after tmp2 and before join_type, which
  /// does not follow the declaration order.
  /// </summary>
  public char[] guild_name = new char[19];
  /// <summary>
  /// The symbol travels as four shorts and is written between join_type and language.
  /// </summary>
  public short[] symbol = new short[4];
  public char[] language = new char[21];

  public fcPacket_CreateGuildReq()
  {
    type = (ushort)fcPacketType.Packet_CreateGuildReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    // The order here (name, join type, symbol, language) is the payload layout. Reordering these
    // calls changes what the receiver reads for each field.
    Serialize(stream, guild_name, -1);
    Serialize(stream, join_type);
    Serialize(stream, symbol, -1);
    Serialize(stream, language, -1);
  }
}

public class fcPacket_CreateGuildAck : fcPacketBase
{
  public ulong tmp1;
  public byte result;
  public long guild_no;
  /// <summary>
  /// Read last, after guild_no, as a count of seconds.
  /// </summary>
  public int join_limit_remain_time_seconds;

  public fcPacket_CreateGuildAck()
  {
    type = (ushort)fcPacketType.Packet_CreateGuildAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    result = Deserialize(stream, result);
    guild_no = Deserialize(stream, guild_no);
    join_limit_remain_time_seconds = Deserialize(stream, join_limit_remain_time_seconds);
    return stream.p_readable_size;
  }

  /// <summary>
  /// Result codes for guild creation. The service_ values and name_filtered use multiples of ten,
  /// with -10 for a failed query. The gameplay_ values use -1 and small numbers from 1 to 8, so no
  /// value is shared between the two groups.
  /// </summary>
  public enum result_type : int
  {
    service_query_failed = -10,
    gameplay_query_failed = -1,
    succsss = 0,
    service_invalid_player = 10,
    service_name_exist_already = 20,
    service_internal_db_error = 30,
    name_filtered = 40,
    gameplay_invalid_player = 1,
    gameplay_player_joined_other_guild_already = 2,
    gameplay_name_exist_already = 3,
    gameplay_update_gold_faild = 4,
    gameplay_internal_db_error = 5,
    gameplay_internal_db_error2 = 6,
    gameplay_join_guild_limit_time = 8,
  }
}

public class fcPacket_RequestToJoinGuildReq : fcPacketBase
{
  public ulong tmp1;
  public ushort tmp2;
  public long guild_no;
  /// <summary>
  /// Free-text message buffer of 65 elements, written last after guild_no.
  /// </summary>
  public char[] message = new char[65];

  public fcPacket_RequestToJoinGuildReq()
  {
    type = (ushort)fcPacketType.Packet_RequestToJoinGuildReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    Serialize(stream, guild_no);
    Serialize(stream, message, -1);
  }
}

public class fcPacket_RequestToJoinGuildAck : fcPacketBase
{
  public ulong tmp1;
  public byte result;
  /// <summary>
  /// Seconds value read after result and carried alongside it.
  /// </summary>
  public int join_guild_limit_time_seconds;

  public fcPacket_RequestToJoinGuildAck()
  {
    type = (ushort)fcPacketType.Packet_RequestToJoinGuildAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    result = Deserialize(stream, result);
    join_guild_limit_time_seconds = Deserialize(stream, join_guild_limit_time_seconds);
    return stream.p_readable_size;
  }

  /// <summary>
  /// Result codes for a join request: 0 is success, -1 a failed query, and 1 to 8 name the reasons
  /// a request can be refused.
  /// </summary>
  public enum result_type : int
  {
    query_failed = -1,
    success = 0,
    not_exist_guild = 1,
    not_exist_player = 2,
    joined_other_guild_already = 3,
    requested_to_join_guild_already = 4,
    denied_by_guild_condition = 5,
    internal_db_error = 6,
    join_guild_limit_time = 7,
    max_guild_member_count = 8,
  }
}

public class fcPacket_AcceptRequestToJoinGuildReq : fcPacketBase
{
  public ulong tmp1;
  public ushort tmp2;
  /// <summary>
  /// The player whose join request is being accepted. The matching Ack reads a field of the same
  /// name back after result.
  /// </summary>
  public ulong accept_player_no;

  public fcPacket_AcceptRequestToJoinGuildReq()
  {
    type = (ushort)fcPacketType.Packet_AcceptRequestToJoinGuildReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    // This is the only named field in the payload, following tmp1 and tmp2.
    Serialize(stream, accept_player_no);
  }
}

public class fcPacket_AcceptRequestToJoinGuildAck : fcPacketBase
{
  public ulong tmp1;
  public byte result;
  public ulong accept_player_no;

  public fcPacket_AcceptRequestToJoinGuildAck()
  {
    type = (ushort)fcPacketType.Packet_AcceptRequestToJoinGuildAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    result = Deserialize(stream, result);
    // The accepted player's number is read after result, so the receiver can match this reply to
    // the player it accepted.
    accept_player_no = Deserialize(stream, accept_player_no);
    return stream.p_readable_size;
  }
}

public class fcPacket_QuitGuildReq : fcPacketBase
{
  public ulong tmp1;
  public ushort tmp2;
  /// <summary>
  /// The player number to remove from the guild, sent as the only named field.
  /// </summary>
  public ulong quit_player_no;

  public fcPacket_QuitGuildReq()
  {
    type = (ushort)fcPacketType.Packet_QuitGuildReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    Serialize(stream, quit_player_no);
  }
}

public class fcPacket_QuitGuildAck : fcPacketBase
{
  public ulong tmp1;
  public byte result;
  public ulong quit_player_no;

  public fcPacket_QuitGuildAck()
  {
    type = (ushort)fcPacketType.Packet_QuitGuildAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    result = Deserialize(stream, result);
    // The player number is read back after result.
    quit_player_no = Deserialize(stream, quit_player_no);
    return stream.p_readable_size;
  }
}

/// <summary>
/// Carries no named field; the payload is just tmp1 and tmp2.
/// </summary>
public class fcPacket_DeleteGuildReq : fcPacketBase
{
  public ulong tmp1;
  public ushort tmp2;

  public fcPacket_DeleteGuildReq()
  {
    type = (ushort)fcPacketType.Packet_DeleteGuildReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
  }
}

public class fcPacket_DeleteGuildAck : fcPacketBase
{
  public ulong tmp1;
  /// <summary>
  /// guild_no is declared and read before result here, while the other Acks in this file read
  /// result directly after tmp1.
  /// </summary>
  public ulong guild_no;
  public byte result;

  public fcPacket_DeleteGuildAck()
  {
    type = (ushort)fcPacketType.Packet_DeleteGuildAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    // Reading guild_no ahead of result is part of this message's layout; swapping these two reads
    // would misread both values.
    guild_no = Deserialize(stream, guild_no);
    result = Deserialize(stream, result);
    return stream.p_readable_size;
  }
}

public class fcPacket_GetGuildInfoReq : fcPacketBase
{
  public ulong tmp1;
  public ushort tmp2;
  /// <summary>
  /// Target guild number, signed here as in the other guild_no fields of type long.
  /// </summary>
  public long guild_no;

  public fcPacket_GetGuildInfoReq()
  {
    type = (ushort)fcPacketType.Packet_GetGuildInfoReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    Serialize(stream, guild_no);
  }
}

public class fcPacket_GetGuildInfoAck : fcPacketBase
{
  public ulong tmp1;
  public byte result;
  /// <summary>
  /// Allocated once in the field initializer, so _ByteToPacket fills this same object instead of
  /// creating a new one on each read.
  /// </summary>
  public GuildInfo guild_info = new GuildInfo();

  public fcPacket_GetGuildInfoAck()
  {
    type = (ushort)fcPacketType.Packet_GetGuildInfoAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    result = Deserialize(stream, result);
    // GuildInfo reads its own fields from the stream right after result. The code does not check
    // result, so these fields are parsed whatever result holds.
    guild_info.Deserialize(stream);
    return stream.p_readable_size;
  }
}

public class fcPacket_GetGuildSymbolAck : fcPacketBase
{
  public ulong tmp1;
  public long guild_no;
  /// <summary>
  /// Preallocated like guild_info, and filled in place after guild_no is read.
  /// </summary>
  public GuildSymbol guild_symbol = new GuildSymbol();

  public fcPacket_GetGuildSymbolAck()
  {
    type = (ushort)fcPacketType.Packet_GetGuildSymbolAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    guild_no = Deserialize(stream, guild_no);
    guild_symbol.Deserialize(stream);
    return stream.p_readable_size;
  }
}

public class fcPacket_GetGuildMemberListAck : fcPacketBase
{
  public ulong tmp1;
  public long guild_no;
  public bool start;
  public bool end;
  public int guild_member_count;
  /// <summary>
  /// Up to ten members per message. The start and end flags read before the count come with each
  /// batch.
  /// </summary>
  public GuildMemberInfo[] guild_member_infos = new GuildMemberInfo[10];

  public fcPacket_GetGuildMemberListAck()
  {
    type = (ushort)fcPacketType.Packet_GetGuildMemberListAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    guild_no = Deserialize(stream, guild_no);
    start = Deserialize(stream, start);
    end = Deserialize(stream, end);
    guild_member_count = Deserialize(stream, guild_member_count);
    // Same cap as the other lists. For example, a count of 15 becomes 10, and only the first ten
    // member entries are read from the stream.
    if (guild_member_count > guild_member_infos.Length)
      guild_member_count = guild_member_infos.Length;
    for (int i = 0; i < guild_member_count; i++)
    {
      // Each member entry gets a new GuildMemberInfo, which consumes its own bytes from the shared
      // stream in turn.
      guild_member_infos[i] = new GuildMemberInfo();
      guild_member_infos[i].Deserialize(stream);
    }
    return stream.p_readable_size;
  }
}

public class fcPacket_SetGuildMemberGradeReq : fcPacketBase
{
  public ulong tmp1;
  public ushort tmp2;
  public ulong grade_player_no;
  /// <summary>
  /// The grade value travels as a single byte after the target player number.
  /// </summary>
  public byte grade;

  public fcPacket_SetGuildMemberGradeReq()
  {
    type = (ushort)fcPacketType.Packet_SetGuildMemberGradeReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    Serialize(stream, grade_player_no);
    Serialize(stream, grade);
  }
}

public class fcPacket_SetGuildMemberGradeAck : fcPacketBase
{
  public ulong tmp1;
  public byte result;
  public ulong grade_player_no;
  /// <summary>
  /// The Ack echoes both the player number and the grade after result, in that order.
  /// </summary>
  public byte grade;

  public fcPacket_SetGuildMemberGradeAck()
  {
    type = (ushort)fcPacketType.Packet_SetGuildMemberGradeAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    result = Deserialize(stream, result);
    grade_player_no = Deserialize(stream, grade_player_no);
    // grade is read last; it has to follow grade_player_no to match the layout.
    grade = Deserialize(stream, grade);
    return stream.p_readable_size;
  }
}

public class fcPacket_HandOverGuildMasterReq : fcPacketBase
{
  public ulong tmp1;
  public ushort tmp2;
  /// <summary>
  /// The player who is to become guild master; it is the only named field in the payload.
  /// </summary>
  public ulong new_master_player_no;

  public fcPacket_HandOverGuildMasterReq()
  {
    type = (ushort)fcPacketType.Packet_HandOverGuildMasterReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    Serialize(stream, new_master_player_no);
  }
}

public class fcPacket_HandOverGuildMasterAck : fcPacketBase
{
  public ulong tmp1;
  public byte result;
  public ulong new_master_player_no;

  public fcPacket_HandOverGuildMasterAck()
  {
    type = (ushort)fcPacketType.Packet_HandOverGuildMasterAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    result = Deserialize(stream, result);
    // The new master's number is read back after result.
    new_master_player_no = Deserialize(stream, new_master_player_no);
    return stream.p_readable_size;
  }
}

public class fcPacket_SetGuildInfoReq : fcPacketBase
{
  public ulong tmp1;
  public ushort tmp2;
  public long guild_no;
  public byte join_type;
  public short acceptable_leader_hero_level;
  /// <summary>
  /// Four shorts for the symbol, the same shape as the symbol in fcPacket_CreateGuildReq.
  /// </summary>
  public short[] symbol = new short[4];

  public fcPacket_SetGuildInfoReq()
  {
    type = (ushort)fcPacketType.Packet_SetGuildInfoReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    Serialize(stream, guild_no);
    // The wire order is guild_no, symbol, join_type, then acceptable_leader_hero_level, which
    // differs from the declaration order of the fields.
    Serialize(stream, symbol, -1);
    Serialize(stream, join_type);
    Serialize(stream, acceptable_leader_hero_level);
  }
}

public class fcPacket_SetGuildInfoAck : fcPacketBase
{
  public ulong tmp1;
  /// <summary>
  /// The only named payload is the one-byte result.
  /// </summary>
  public byte result;

  public fcPacket_SetGuildInfoAck()
  {
    type = (ushort)fcPacketType.Packet_SetGuildInfoAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    result = Deserialize(stream, result);
    return stream.p_readable_size;
  }
}

public class fcPacket_GetRequestsToJoinGuildReq : fcPacketBase
{
  public ulong tmp1;
  /// <summary>
  /// No named fields; the request is just tmp1 and tmp2.
  /// </summary>
  public ushort tmp2;

  public fcPacket_GetRequestsToJoinGuildReq()
  {
    type = (ushort)fcPacketType.Packet_GetRequestsToJoinGuildReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
  }
}

public class fcPacket_GetRequestsToJoinGuildAck : fcPacketBase
{
  public ulong tmp1;
  public bool start;
  public bool end;
  public int request_count;
  /// <summary>
  /// Up to five join requests per message. Slots past request_count are not filled on read.
  /// </summary>
  public GuildRequestsToJoin[] requests = new GuildRequestsToJoin[5];

  public fcPacket_GetRequestsToJoinGuildAck()
  {
    type = (ushort)fcPacketType.Packet_GetRequestsToJoinGuildAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    start = Deserialize(stream, start);
    end = Deserialize(stream, end);
    request_count = Deserialize(stream, request_count);
    // Caps request_count at five. For example, 9 becomes 5; a zero or negative count leaves the
    // array untouched.
    if (request_count > requests.Length)
      request_count = requests.Length;
    for (int i = 0; i < request_count; i++)
    {
      // Each slot gets a new GuildRequestsToJoin that reads its own fields from the shared stream.
      requests[i] = new GuildRequestsToJoin();
      requests[i].Deserialize(stream);
    }
    return stream.p_readable_size;
  }
}

public class fcPacket_RejectRequestToJoinGuildReq : fcPacketBase
{
  public ulong tmp1;
  public ushort tmp2;
  /// <summary>
  /// The player whose join request is being turned down.
  /// </summary>
  public ulong reject_player_no;

  public fcPacket_RejectRequestToJoinGuildReq()
  {
    type = (ushort)fcPacketType.Packet_RejectRequestToJoinGuildReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    Serialize(stream, reject_player_no);
  }
}

public class fcPacket_RejectRequestToJoinGuildAck : fcPacketBase
{
  public ulong tmp1;
  public byte result;
  public ulong reject_player_no;

  public fcPacket_RejectRequestToJoinGuildAck()
  {
    type = (ushort)fcPacketType.Packet_RejectRequestToJoinGuildAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    result = Deserialize(stream, result);
    // The rejected player's number is read after result.
    reject_player_no = Deserialize(stream, reject_player_no);
    return stream.p_readable_size;
  }
}

public class fcPacket_SetGuildIntroductionReq : fcPacketBase
{
  public ulong tmp1;
  public ushort tmp2;
  /// <summary>
  /// Introduction text buffer of 101 elements, written after tmp2.
  /// </summary>
  public char[] introduction = new char[101];

  public fcPacket_SetGuildIntroductionReq()
  {
    type = (ushort)fcPacketType.Packet_SetGuildIntroductionReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    Serialize(stream, introduction, -1);
  }
}

public class fcPacket_SetGuildIntroductionAck : fcPacketBase
{
  public ulong tmp1;
  public byte result;
  public char[] introduction = new char[101];

  public fcPacket_SetGuildIntroductionAck()
  {
    type = (ushort)fcPacketType.Packet_SetGuildIntroductionAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    result = Deserialize(stream, result);
    // The array-reading Deserialize returns an array that is assigned back to introduction, so the
    // field can be replaced by the returned array rather than filled in place.
    introduction = Deserialize(stream, introduction, -1);
    return stream.p_readable_size;
  }
}

public class fcPacket_SetGuildNoticeReq : fcPacketBase
{
  public ulong tmp1;
  public ushort tmp2;
  /// <summary>
  /// Notice text buffer of 101 elements, the same size as the introduction buffer.
  /// </summary>
  public char[] notice = new char[101];

  public fcPacket_SetGuildNoticeReq()
  {
    type = (ushort)fcPacketType.Packet_SetGuildNoticeReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    Serialize(stream, notice, -1);
  }
}

public class fcPacket_SetGuildNoticeAck : fcPacketBase
{
  public ulong tmp1;
  public byte result;
  public char[] notice = new char[101];

  public fcPacket_SetGuildNoticeAck()
  {
    type = (ushort)fcPacketType.Packet_SetGuildNoticeAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    result = Deserialize(stream, result);
    // As with the introduction, the returned array replaces the notice field.
    notice = Deserialize(stream, notice, -1);
    return stream.p_readable_size;
  }
}

public class fcPacket_SetGuildNationCodeReq : fcPacketBase
{
  public ulong tmp1;
  public ushort tmp2;
  /// <summary>
  /// A single bool is the whole payload. The matching Ack answers with a nation code rather than
  /// echoing this flag.
  /// </summary>
  public bool united;

  public fcPacket_SetGuildNationCodeReq()
  {
    type = (ushort)fcPacketType.Packet_SetGuildNationCodeReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    Serialize(stream, united);
  }
}

public class fcPacket_SetGuildNationCodeAck : fcPacketBase
{
  public ulong tmp1;
  public byte result;
  /// <summary>
  /// An 11-element buffer, the same length as nation_code in the search request.
  /// </summary>
  public char[] nation_code = new char[11];

  public fcPacket_SetGuildNationCodeAck()
  {
    type = (ushort)fcPacketType.Packet_SetGuildNationCodeAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    result = Deserialize(stream, result);
    // The returned array replaces nation_code, read after result.
    nation_code = Deserialize(stream, nation_code, -1);
    return stream.p_readable_size;
  }
}

public class fcPacket_GetNewRequestToJoinGuildAck : fcPacketBase
{
  public ulong tmp1;
  /// <summary>
  /// A single flag read after tmp1 is the only payload.
  /// </summary>
  public bool new_request;

  public fcPacket_GetNewRequestToJoinGuildAck()
  {
    type = (ushort)fcPacketType.Packet_GetNewRequestToJoinGuildAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    new_request = Deserialize(stream, new_request);
    return stream.p_readable_size;
  }
}

public class fcPacket_GuildLevelUpReq : fcPacketBase
{
  public ulong tmp1;
  /// <summary>
  /// No named fields; only tmp1 and tmp2 are sent.
  /// </summary>
  public ushort tmp2;

  public fcPacket_GuildLevelUpReq()
  {
    type = (ushort)fcPacketType.Packet_GuildLevelUpReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
  }
}

public class fcPacket_GuildLevelUpAck : fcPacketBase
{
  public ulong tmp1;
  /// <summary>
  /// ret_level is a ushort and ret_point a uint, read in that order.
  /// </summary>
  public ushort ret_level;
  public uint ret_point;

  public fcPacket_GuildLevelUpAck()
  {
    type = (ushort)fcPacketType.Packet_GuildLevelUpAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    ret_level = Deserialize(stream, ret_level);
    ret_point = Deserialize(stream, ret_point);
    return stream.p_readable_size;
  }
}

public class fcPacket_GuildSkillListReq : fcPacketBase
{
  public ulong tmp1;
  public ushort tmp2;

  public fcPacket_GuildSkillListReq()
  {
    type = (ushort)fcPacketType.Packet_GuildSkillListReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
  }
}

public class fcPacket_GuildSkillListAck : fcPacketBase
{
  public ulong tmp1;
  public long guild_no;
  public bool start;
  public bool end;
  /// <summary>
  /// The count is a byte here, unlike the int counts in the other list Acks.
  /// </summary>
  public byte skill_count;
  public GuildSkillInfo[] skill_infos = new GuildSkillInfo[10];

  public fcPacket_GuildSkillListAck()
  {
    type = (ushort)fcPacketType.Packet_GuildSkillListAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    guild_no = Deserialize(stream, guild_no);
    start = Deserialize(stream, start);
    end = Deserialize(stream, end);
    skill_count = Deserialize(stream, skill_count);
    // Caps the byte count at ten. The cast back to byte is needed because Length is an int, and
    // ten fits. For example, 12 becomes 10.
    if (skill_count > skill_infos.Length)
      skill_count = (byte)skill_infos.Length;
    for (int i = 0; i < skill_count; i++)
    {
      // Each skill entry is a new GuildSkillInfo that reads its own fields from the stream.
      skill_infos[i] = new GuildSkillInfo();
      skill_infos[i].Deserialize(stream);
    }
    return stream.p_readable_size;
  }
}

public class fcPacket_GuildSkillLevelUpReq : fcPacketBase
{
  public ulong tmp1;
  public ushort tmp2;
  /// <summary>
  /// The skill to level up, sent after tmp2 as the only named field.
  /// </summary>
  public int skill_key;

  public fcPacket_GuildSkillLevelUpReq()
  {
    type = (ushort)fcPacketType.Packet_GuildSkillLevelUpReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    Serialize(stream, skill_key);
  }
}

public class fcPacket_GuildSkillLevelUpAck : fcPacketBase
{
  public ulong tmp1;
  public uint skill_key;
  public ushort ret_level;
  public uint ret_point;

  public fcPacket_GuildSkillLevelUpAck()
  {
    type = (ushort)fcPacketType.Packet_GuildSkillLevelUpAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    // The skill key is read first, followed by the new level and points in the same shapes as in
    // fcPacket_GuildLevelUpAck.
    skill_key = Deserialize(stream, skill_key);
    ret_level = Deserialize(stream, ret_level);
    ret_point = Deserialize(stream, ret_point);
    return stream.p_readable_size;
  }
}

public class fcPacket_TakeOverGuildMasterReq : fcPacketBase
{
  public ulong tmp1;
  /// <summary>
  /// The payload is only tmp1 and tmp2; no guild or player number is sent.
  /// </summary>
  public short tmp2;

  public fcPacket_TakeOverGuildMasterReq()
  {
    type = (ushort)fcPacketType.Packet_TakeOverGuildMasterReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
  }
}

public class fcPacket_TakeOverGuildMasterAck : fcPacketBase
{
  public ulong tmp1;
  public byte result;

  public fcPacket_TakeOverGuildMasterAck()
  {
    type = (ushort)fcPacketType.Packet_TakeOverGuildMasterAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    result = Deserialize(stream, result);
    return stream.p_readable_size;
  }
}

public class fcPacket_GetGuildWarInfoReq : fcPacketBase
{
  public ulong tmp1;
  public ushort tmp2;
  /// <summary>
  /// The guild whose war state is requested.
  /// </summary>
  public long guild_no;

  public fcPacket_GetGuildWarInfoReq()
  {
    type = (ushort)fcPacketType.Packet_GetGuildWarInfoReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    Serialize(stream, guild_no);
  }
}

/// <summary>
/// The smallest of the four GetGuildWarInfo acknowledgements, carrying only tmp1.
/// </summary>
public class fcPacket_GetGuildWarInfoNoneAck : fcPacketBase
{
  public ulong tmp1;

  public fcPacket_GetGuildWarInfoNoneAck()
  {
    type = (ushort)fcPacketType.Packet_GetGuildWarInfoNoneAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    return stream.p_readable_size;
  }
}

public class fcPacket_GetGuildWarInfoQueuedAck : fcPacketBase
{
  public ulong tmp1;
  /// <summary>
  /// The continent and time keys are read as two ints, continent first.
  /// </summary>
  public int continent_key;
  public int time_key;

  public fcPacket_GetGuildWarInfoQueuedAck()
  {
    type = (ushort)fcPacketType.Packet_GetGuildWarInfoQueuedAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    continent_key = Deserialize(stream, continent_key);
    time_key = Deserialize(stream, time_key);
    return stream.p_readable_size;
  }
}

public class fcPacket_GetGuildWarInfoMatchedAck : fcPacketBase
{
  public ulong tmp1;
  public int continent_key;
  public int time_key;
  public long remain_time_seconds;
  public ulong match_no;
  /// <summary>
  /// Preallocated and filled in place by GuildWarOpponent.Deserialize after match_no.
  /// </summary>
  public GuildWarOpponent opponent = new GuildWarOpponent();
  /// <summary>
  /// Exactly two buff entries; no count for them travels on the wire.
  /// </summary>
  public GuildWarBuffInfo[] buff_info = new GuildWarBuffInfo[2];

  public fcPacket_GetGuildWarInfoMatchedAck()
  {
    type = (ushort)fcPacketType.Packet_GetGuildWarInfoMatchedAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    continent_key = Deserialize(stream, continent_key);
    time_key = Deserialize(stream, time_key);
    remain_time_seconds = Deserialize(stream, remain_time_seconds);
    match_no = Deserialize(stream, match_no);
    opponent.Deserialize(stream);
    // The loop bound is a literal 2 that matches the array length. Changing the array size alone
    // would not change how many entries are read.
    for (int i = 0; i < 2; i++)
    {
      buff_info[i] = new GuildWarBuffInfo();
      buff_info[i].Deserialize(stream);
    }
    return stream.p_readable_size;
  }
}

public class fcPacket_GetGuildWarInfoBattleAck : fcPacketBase
{
  public ulong tmp1;
  public int continent_key;
  public int time_key;
  public long past_time_seconds;
  /// <summary>
  /// Filled in place after past_time_seconds, ahead of the battle entries.
  /// </summary>
  public GuildWarOpponent opponent = new GuildWarOpponent();
  /// <summary>
  /// Exactly two battle entries, read with no count, like buff_info in the matched Ack.
  /// </summary>
  public GuildWarBattleInfo[] battle_info = new GuildWarBattleInfo[2];

  public fcPacket_GetGuildWarInfoBattleAck()
  {
    type = (ushort)fcPacketType.Packet_GetGuildWarInfoBattleAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    continent_key = Deserialize(stream, continent_key);
    time_key = Deserialize(stream, time_key);
    past_time_seconds = Deserialize(stream, past_time_seconds);
    opponent.Deserialize(stream);
    // Reads two GuildWarBattleInfo entries back to back from the shared stream after the opponent.
    for (int i = 0; i < 2; i++)
    {
      battle_info[i] = new GuildWarBattleInfo();
      battle_info[i].Deserialize(stream);
    }
    return stream.p_readable_size;
  }
}

public class fcPacket_GetGuildWarInfoBattleMembersAck : fcPacketBase
{
  public ulong tmp1;
  public long guild_no;
  public int guild_war_member_count;
  /// <summary>
  /// Up to ten war members per message.
  /// </summary>
  public GuildWarMember[] guild_war_members = new GuildWarMember[10];

  public fcPacket_GetGuildWarInfoBattleMembersAck()
  {
    type = (ushort)fcPacketType.Packet_GetGuildWarInfoBattleMembersAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    guild_no = Deserialize(stream, guild_no);
    guild_war_member_count = Deserialize(stream, guild_war_member_count);
    // Caps the count at ten. For example, 11 becomes 10; a zero or negative count reads no
    // members.
    if (guild_war_member_count > guild_war_members.Length)
      guild_war_member_count = guild_war_members.Length;
    for (int i = 0; i < guild_war_member_count; i++)
    {
      guild_war_members[i] = new GuildWarMember();
      guild_war_members[i].Deserialize(stream);
    }
    return stream.p_readable_size;
  }
}

public class fcPacket_RequestGuildWarReq : fcPacketBase
{
  public ulong tmp1;
  public short tmp2;
  public long guild_no;
  public int continent_key;
  public int time_key;
  /// <summary>
  /// Sent last, after the continent and time keys.
  /// </summary>
  public long last_guild_war_opponent;

  public fcPacket_RequestGuildWarReq()
  {
    type = (ushort)fcPacketType.Packet_RequestGuildWarReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    Serialize(stream, guild_no);
    Serialize(stream, continent_key);
    Serialize(stream, time_key);
    Serialize(stream, last_guild_war_opponent);
  }
}

public class fcPacket_RequestGuildWarAck : fcPacketBase
{
  public ulong tmp1;
  public byte result;
  public long guild_no;
  /// <summary>
  /// The key is named content_key here, while the request names it continent_key; it is read in the
  /// same position after guild_no.
  /// </summary>
  public int content_key;
  public int time_key;
  public int result_guild_point;

  public fcPacket_RequestGuildWarAck()
  {
    type = (ushort)fcPacketType.Packet_RequestGuildWarAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    result = Deserialize(stream, result);
    guild_no = Deserialize(stream, guild_no);
    content_key = Deserialize(stream, content_key);
    time_key = Deserialize(stream, time_key);
    result_guild_point = Deserialize(stream, result_guild_point);
    return stream.p_readable_size;
  }

  /// <summary>
  /// Only two result codes are named: 0 for success and -2 for processing.
  /// </summary>
  public enum result_type : int
  {
    success = 0,
    processing = -2,
  }
}

public class fcPacket_CancelGuildWarReq : fcPacketBase
{
  public ulong tmp1;
  public short tmp2;
  public long guild_no;

  public fcPacket_CancelGuildWarReq()
  {
    type = (ushort)fcPacketType.Packet_CancelGuildWarReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    // guild_no is the only named field of the cancel request.
    Serialize(stream, guild_no);
  }
}

public class fcPacket_CancelGuildWarAck : fcPacketBase
{
  public ulong tmp1;
  public byte result;
  public long guild_no;
  public int result_guild_point;

  public fcPacket_CancelGuildWarAck()
  {
    type = (ushort)fcPacketType.Packet_CancelGuildWarAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    result = Deserialize(stream, result);
    guild_no = Deserialize(stream, guild_no);
    // result_guild_point is read last, after guild_no.
    result_guild_point = Deserialize(stream, result_guild_point);
    return stream.p_readable_size;
  }

  /// <summary>
  /// The same two named codes as the request-war Ack.
  /// </summary>
  public enum result_type : int
  {
    success = 0,
    processing = -2,
  }
}

public class fcPacket_GetGuildWarMembersReq : fcPacketBase
{
  public ulong tmp1;
  public short tmp2;
  public long guild_no;

  public fcPacket_GetGuildWarMembersReq()
  {
    type = (ushort)fcPacketType.Packet_GetGuildWarMembersReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    Serialize(stream, guild_no);
  }
}

public class fcPacket_GetGuildWarMembersAck : fcPacketBase
{
  public ulong tmp1;
  public bool start;
  public bool end;
  public int member_count;
  /// <summary>
  /// Up to ten members per message, capped on read like the other lists.
  /// </summary>
  public GuildWarMember[] members = new GuildWarMember[10];

  public fcPacket_GetGuildWarMembersAck()
  {
    type = (ushort)fcPacketType.Packet_GetGuildWarMembersAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    start = Deserialize(stream, start);
    end = Deserialize(stream, end);
    member_count = Deserialize(stream, member_count);
    // Caps member_count at ten. For example, 14 becomes 10; any entries past ten stay unread.
    if (member_count > members.Length)
      member_count = members.Length;
    for (int i = 0; i < member_count; i++)
    {
      // Each member entry is a new GuildWarMember that reads its own fields from the shared
      // stream.
      members[i] = new GuildWarMember();
      members[i].Deserialize(stream);
    }
    return stream.p_readable_size;
  }
}

public class fcPacket_EnterGuildWarReq : fcPacketBase
{
  public ulong tmp1;
  public short tmp2;
  public ulong account_no;
  public long guild_no;
  /// <summary>
  /// gameplay_no is a short and is written last, after account_no and guild_no.
  /// </summary>
  public short gameplay_no;

  public fcPacket_EnterGuildWarReq()
  {
    type = (ushort)fcPacketType.Packet_EnterGuildWarReq;
  }

  protected override void _PacketToByte(fcByteStream stream)
  {
    Serialize(stream, tmp1);
    Serialize(stream, tmp2);
    Serialize(stream, account_no);
    Serialize(stream, guild_no);
    Serialize(stream, gameplay_no);
  }
}

public class fcPacket_NotifyGuildWarTowerCreatedAck : fcPacketBase
{
  public ulong tmp1;
  /// <summary>
  /// tower_no and tower_battle_uid are read as two ints, in that order.
  /// </summary>
  public int tower_no;
  public int tower_battle_uid;

  public fcPacket_NotifyGuildWarTowerCreatedAck()
  {
    type = (ushort)fcPacketType.Packet_NotifyGuildWarTowerCreatedAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    tower_no = Deserialize(stream, tower_no);
    tower_battle_uid = Deserialize(stream, tower_battle_uid);
    return stream.p_readable_size;
  }
}

public class fcPacket_NotifyGuildWarFinishedAck : fcPacketBase
{
  public ulong tmp1;
  /// <summary>
  /// continent_key is the only named field, read after tmp1.
  /// </summary>
  public int continent_key;

  public fcPacket_NotifyGuildWarFinishedAck()
  {
    type = (ushort)fcPacketType.Packet_NotifyGuildWarFinishedAck;
  }

  protected override int _ByteToPacket(byte[] data)
  {
    fcByteStream stream = new fcByteStream(data);
    Deserialize(stream);
    tmp1 = Deserialize(stream, tmp1);
    continent_key = Deserialize(stream, continent_key);
    return stream.p_readable_size;
  }
}
