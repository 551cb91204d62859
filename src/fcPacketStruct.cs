/*
 * Defines fixed-layout game data records and network packet classes that move field values to and
 * from an fcByteStream. The record types derive from fcSerializedObject and pair a Serialize with
 * a Deserialize that touch the same fields in the same order, so the sequence of calls is the byte
 * layout. Packet classes derive from fcPacketBase and set their ushort type from fcPacketType in
 * the constructor. Most classes ending in Req write fields in _PacketToByte, and those ending in
 * Ack read them in _ByteToPacket. Replies that carry lists read a count and then build each nested
 * record through its own Deserialize.
 */
using UnityEngine;

/// <summary>
/// Guild war opponent record: guild number, name, nation code, symbol and win/lose counts. No
/// offsets are passed to the stream calls, so the position lives in the stream and Deserialize must
/// mirror Serialize call for call; swapping two lines in only one method shifts every later field.
/// </summary>
public class GuildWarOpponent : fcSerializedObject
{
    public long guild_no = 0;
    /// <summary>
    /// Fixed-size char buffers sized at construction; the same -1 argument is passed on both the
    /// write and read side.
    /// </summary>
    public char[] guild_name = new char[19];
    public char[] guild_nation_code = new char[11];
    /// <summary>
    /// Created at declaration because both methods call into it directly; setting it to null would
    /// make Serialize and Deserialize throw a NullReferenceException.
    /// </summary>
    public GuildSymbol guild_symbol = new GuildSymbol();
    public short guild_war_win_count = 0;
    public short guild_war_lose_count = 0;

    public void Serialize(fcByteStream stream)
    {
        base.Serialize(stream, guild_no);
        base.Serialize(stream, guild_name, -1);
        base.Serialize(stream, guild_nation_code, -1);
        // The nested symbol's bytes are placed inline between the nation code and the win count,
        // in both directions.
        guild_symbol.Serialize(stream);
        base.Serialize(stream, guild_war_win_count);
        base.Serialize(stream, guild_war_lose_count);
    }

    public void Deserialize(fcByteStream stream)
    {
        guild_no = base.Deserialize(stream, guild_no);
        // The returned array is assigned back, so after reading, guild_name may refer to a
        // different array than the one created at declaration.
        guild_name = base.Deserialize(stream, guild_name, -1);
        guild_nation_code = base.Deserialize(stream, guild_nation_code, -1);
        // Filled in place rather than reassigned, so the same GuildSymbol instance survives every
        // read.
        guild_symbol.Deserialize(stream);
        guild_war_win_count = base.Deserialize(stream, guild_war_win_count);
        guild_war_lose_count = base.Deserialize(stream, guild_war_lose_count);
    }
};
/// <summary>
/// Guild war member record: player identity and level plus the leader hero's number, key, sex flag
/// and level, written and read in declaration order.
/// </summary>
public class GuildWarMember : fcSerializedObject
{
    public ulong player_no = 0;
    /// <summary>
    /// 13 chars for player names, the same size used by the ranking records below.
    /// </summary>
    public char[] player_name = new char[13];
    public short player_level = 0;
    public char[] player_nation_code = new char[11];
    public ulong player_leader_hero_no = 0;
    public short player_leader_hero_key = 0;
    /// <summary>
    /// Stored as a bool and sent through the bool overload of the base serializer.
    /// </summary>
    public bool player_leader_hero_sex = false;
    public short player_leader_hero_level = 0;

    public void Serialize(fcByteStream stream)
    {
        base.Serialize(stream, player_no);
        base.Serialize(stream, player_name, -1);
        base.Serialize(stream, player_level);
        base.Serialize(stream, player_nation_code, -1);
        base.Serialize(stream, player_leader_hero_no);
        base.Serialize(stream, player_leader_hero_key);
        base.Serialize(stream, player_leader_hero_sex);
        base.Serialize(stream, player_leader_hero_level);
    }

    public void Deserialize(fcByteStream stream)
    {
        // Each read passes the current field value and stores the result; the argument's static
        // type picks the overload, so changing a field's declared type changes how many bytes are
        // consumed.
        player_no = base.Deserialize(stream, player_no);
        player_name = base.Deserialize(stream, player_name, -1);
        player_level = base.Deserialize(stream, player_level);
        player_nation_code = base.Deserialize(stream, player_nation_code, -1);
        player_leader_hero_no = base.Deserialize(stream, player_leader_hero_no);
        player_leader_hero_key = base.Deserialize(stream, player_leader_hero_key);
        player_leader_hero_sex = base.Deserialize(stream, player_leader_hero_sex);
        player_leader_hero_level = base.Deserialize(stream, player_leader_hero_level);
    }
};
/// <summary>
/// Pairs a guild number with its buff point total; two fields each way, in the same order.
/// </summary>
public class GuildWarBuffInfo : fcSerializedObject
{
    public long guild_no = 0;
    public int buff_point = 0;

    public void Serialize(fcByteStream stream)
    {
        base.Serialize(stream, guild_no);
        base.Serialize(stream, buff_point);
    }

    public void Deserialize(fcByteStream stream)
    {
        guild_no = base.Deserialize(stream, guild_no);
        buff_point = base.Deserialize(stream, buff_point);
    }
};
/// <summary>
/// Per-guild battle totals for a guild war; player_count is a byte, so it can only carry 0 to 255.
/// </summary>
public class GuildWarBattleInfo : fcSerializedObject
{
    public long guild_no = 0;
    public int point = 0;
    public int kills = 0;
    public byte player_count = 0;

    public void Serialize(fcByteStream stream)
    {
        base.Serialize(stream, guild_no);
        base.Serialize(stream, point);
        base.Serialize(stream, kills);
        // player_count is the last field, so it is the last value written and read.
        base.Serialize(stream, player_count);
    }

    public void Deserialize(fcByteStream stream)
    {
        guild_no = base.Deserialize(stream, guild_no);
        point = base.Deserialize(stream, point);
        kills = base.Deserialize(stream, kills);
        player_count = base.Deserialize(stream, player_count);
    }
};
/// <summary>
/// Associates a combination key with a remaining time value, both int.
/// </summary>
public class CombinationInfo : fcSerializedObject
{
    public int combination_key = 0;
    public int remain_time = 0;

    public void Serialize(fcByteStream stream)
    {
        base.Serialize(stream, combination_key);
        base.Serialize(stream, remain_time);
    }

    public void Deserialize(fcByteStream stream)
    {
        combination_key = base.Deserialize(stream, combination_key);
        remain_time = base.Deserialize(stream, remain_time);
    }
};
/// <summary>
/// One ranking match candidate, twelve fields in the same order in both methods. Identity fields
/// mix ulong (player_no, hero_no) and long (guild_no), and each picks its own overload.
/// </summary>
public class RankingMatchCandidateInfo : fcSerializedObject
{
    public int rank = 0;
    public ulong player_no = 0;
    public char[] name = new char[13];
    public short level = 0;
    public int battle_point = 0;
    public ulong vip = 0;
    public ulong frame = 0;
    public long guild_no = 0;
    /// <summary>
    /// nation_code is an int here, while other records hold nation codes as char arrays or a uint.
    /// </summary>
    public int nation_code = 0;
    public ulong hero_no = 0;
    public short hero_key = 0;
    /// <summary>
    /// hero_key and hero_level are shorts here; RankingMatchPlayer below holds hero_key as an int.
    /// </summary>
    public short hero_level = 0;

    public void Serialize(fcByteStream stream)
    {
        base.Serialize(stream, rank);
        base.Serialize(stream, player_no);
        base.Serialize(stream, name, -1);
        base.Serialize(stream, level);
        base.Serialize(stream, battle_point);
        base.Serialize(stream, vip);
        base.Serialize(stream, frame);
        base.Serialize(stream, guild_no);
        base.Serialize(stream, nation_code);
        base.Serialize(stream, hero_no);
        base.Serialize(stream, hero_key);
        base.Serialize(stream, hero_level);
    }

    public void Deserialize(fcByteStream stream)
    {
        rank = base.Deserialize(stream, rank);
        player_no = base.Deserialize(stream, player_no);
        name = base.Deserialize(stream, name, -1);
        level = base.Deserialize(stream, level);
        battle_point = base.Deserialize(stream, battle_point);
        vip = base.Deserialize(stream, vip);
        frame = base.Deserialize(stream, frame);
        guild_no = base.Deserialize(stream, guild_no);
        nation_code = base.Deserialize(stream, nation_code);
        hero_no = base.Deserialize(stream, hero_no);
        hero_key = base.Deserialize(stream, hero_key);
        hero_level = base.Deserialize(stream, hero_level);
    }
};
/// <summary>
/// One ranking match history entry. The declaration order differs from the wire order: the opponent
/// name is declared second but sent fifth, after _after_rank. Reordering the field declarations is
/// harmless, but reordering the calls changes the layout.
/// </summary>
public class RankingMatchHistoryInfo : fcSerializedObject
{
    public ulong _opponent_player_no = 0;
    public char[] _opponent_player_name = new char[13];
    /// <summary>
    /// _result, _before_rank and _after_rank go on the wire right after the opponent number, before
    /// the name.
    /// </summary>
    public int _result = 0;
    public int _before_rank = 0;
    public int _after_rank = 0;
    public short _opponent_player_level = 0;
    public uint _opponent_nation_code = 0;
    public long _opponent_guild_no = 0;
    public ulong _opponent_hero_no = 0;
    /// <summary>
    /// Battle point is a ulong here but an int in RankingMatchCandidateInfo, so the two records
    /// carry it through different overloads.
    /// </summary>
    public ulong _opponent_battle_point = 0;
    public ulong _opponent_vip = 0;
    public ulong _opponent_frame = 0;
    public short _opponent_hero_key = 0;
    public short _opponent_hero_level = 0;
    public int _update_time_minutes = 0;

    public void Serialize(fcByteStream stream)
    {
        base.Serialize(stream, _opponent_player_no);
        base.Serialize(stream, _result);
        base.Serialize(stream, _before_rank);
        base.Serialize(stream, _after_rank);
        // Name written here, after the three int result fields, to match the read at the same
        // position in Deserialize.
        base.Serialize(stream, _opponent_player_name, -1);
        base.Serialize(stream, _opponent_player_level);
        base.Serialize(stream, _opponent_nation_code);
        base.Serialize(stream, _opponent_guild_no);
        base.Serialize(stream, _opponent_hero_no);
        base.Serialize(stream, _opponent_battle_point);
        base.Serialize(stream, _opponent_vip);
        base.Serialize(stream, _opponent_frame);
        base.Serialize(stream, _opponent_hero_key);
        base.Serialize(stream, _opponent_hero_level);
        // _update_time_minutes closes both methods; anything added after it must be added to both.
        base.Serialize(stream, _update_time_minutes);
    }

    public void Deserialize(fcByteStream stream)
    {
        _opponent_player_no = base.Deserialize(stream, _opponent_player_no);
        _result = base.Deserialize(stream, _result);
        _before_rank = base.Deserialize(stream, _before_rank);
        _after_rank = base.Deserialize(stream, _after_rank);
        // Read fifth, matching the write; the returned array replaces the 13-char buffer.
        _opponent_player_name = base.Deserialize(stream, _opponent_player_name, -1);
        _opponent_player_level = base.Deserialize(stream, _opponent_player_level);
        _opponent_nation_code = base.Deserialize(stream, _opponent_nation_code);
        _opponent_guild_no = base.Deserialize(stream, _opponent_guild_no);
        _opponent_hero_no = base.Deserialize(stream, _opponent_hero_no);
        _opponent_battle_point = base.Deserialize(stream, _opponent_battle_point);
        _opponent_vip = base.Deserialize(stream, _opponent_vip);
        _opponent_frame = base.Deserialize(stream, _opponent_frame);
        _opponent_hero_key = base.Deserialize(stream, _opponent_hero_key);
        _opponent_hero_level = base.Deserialize(stream, _opponent_hero_level);
        _update_time_minutes = base.Deserialize(stream, _update_time_minutes);
    }
};
/// <summary>
/// Compact ranking match player entry: hero key, name and battle point, all read in the same order
/// they are written.
/// </summary>
public class RankingMatchPlayer : fcSerializedObject
{
    public int hero_key = 0;
    public char[] name = new char[13];
    public int battle_point = 0;

    public void Serialize(fcByteStream stream)
    {
        base.Serialize(stream, hero_key);
        base.Serialize(stream, name, -1);
        base.Serialize(stream, battle_point);
    }

    public void Deserialize(fcByteStream stream)
    {
        hero_key = base.Deserialize(stream, hero_key);
        name = base.Deserialize(stream, name, -1);
        battle_point = base.Deserialize(stream, battle_point);
    }
};
/// <summary>
/// Skill key with a float time value; the float goes through the float overload in both directions.
/// </summary>
public class SkillTimeInfo : fcSerializedObject
{
    public int key = 0;
    public float time = 0;

    public void Serialize(fcByteStream stream)
    {
        base.Serialize(stream, key);
        base.Serialize(stream, time);
    }

    public void Deserialize(fcByteStream stream)
    {
        key = base.Deserialize(stream, key);
        time = base.Deserialize(stream, time);
    }
};
/// <summary>
/// Reward triple (type, value, count), three ints written and read in that order.
/// </summary>
public class RewardDataInfo : fcSerializedObject
{
    public int reward_type = 0;
    public int reward_value = 0;
    public int reward_count = 0;

    public void Serialize(fcByteStream stream)
    {
        base.Serialize(stream, reward_type);
        base.Serialize(stream, reward_value);
        base.Serialize(stream, reward_count);
    }

    public void Deserialize(fcByteStream stream)
    {
        reward_type = base.Deserialize(stream, reward_type);
        reward_value = base.Deserialize(stream, reward_value);
        reward_count = base.Deserialize(stream, reward_count);
    }
};
/// <summary>
/// Position on the ground plane: only x and z are carried, no y component.
/// </summary>
public class MovePosInfo : fcSerializedObject
{
    public float x = 0;
    public float z = 0;

    public void Serialize(fcByteStream stream)
    {
        base.Serialize(stream, x);
        base.Serialize(stream, z);
    }

    public void Deserialize(fcByteStream stream)
    {
        x = base.Deserialize(stream, x);
        z = base.Deserialize(stream, z);
    }
};
/// <summary>
/// Obstacle index with an active flag.
/// </summary>
public class ObstacleInfo : fcSerializedObject
{
    public int index = 0;
    public bool active = false;

    public void Serialize(fcByteStream stream)
    {
        base.Serialize(stream, index);
        base.Serialize(stream, active);
    }

    public void Deserialize(fcByteStream stream)
    {
        index = base.Deserialize(stream, index);
        active = base.Deserialize(stream, active);
    }
};
/// <summary>
/// Map event state keyed by a uint map hash with an active flag.
/// </summary>
public class ActiveMapEventInfo : fcSerializedObject
{
    public uint map_hash = 0;
    public bool active = false;

    public void Serialize(fcByteStream stream)
    {
        base.Serialize(stream, map_hash);
        base.Serialize(stream, active);
    }

    public void Deserialize(fcByteStream stream)
    {
        map_hash = base.Deserialize(stream, map_hash);
        active = base.Deserialize(stream, active);
    }
};
//enter_training_zone_req(20402)
public class fcPacket_EnterTrainingzoneReq : fcPacketBase
{
    /// <summary>
    /// tmp1 and tmp2 are written ahead of the payload, as in most requests here; fields without
    /// initializers start at zero, so unless the caller sets them, zeros are written.
    /// </summary>
    public ulong tmp1;
    public ushort tmp2;
    public ulong sender_player_no;
    public fcPacket_EnterTrainingzoneReq()
    {
        // The fcPacketType member is narrowed to ushort and stored in the base type field; this is
        // where each class is tied to its packet number.
        type = (ushort)fcPacketType.Packet_EnterTrainingzoneReq;
    }

    override protected void _PacketToByte(fcByteStream stream)
    {
        // The order of these Serialize calls is the request's byte layout after the prefix fields.
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, sender_player_no);
    }
}
//enter_training_zone_ack(20403)
public class fcPacket_EnterTrainingzoneAck : fcPacketBase
{
    public ulong tmp1;
    /// <summary>
    /// result is a byte, so it holds 0 to 255.
    /// </summary>
    public byte result;

    public fcPacket_EnterTrainingzoneAck()
    {
        type = (ushort)fcPacketType.Packet_EnterTrainingzoneAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        // A new stream is wrapped around the raw data each time. The one-argument Deserialize runs
        // before any field read, so whatever it consumes lies ahead of tmp1.
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        result = Deserialize(stream, result);
        // p_readable_size is read after the last field, so it reflects the stream state once this
        // packet's fields have been consumed.
        return stream.p_readable_size;
    }
}
//set_trainingzone_host_uid_ack(20406)
public class fcPacket_SetTrainingzoneHostUidAck : fcPacketBase
{
    public ulong tmp1;
    /// <summary>
    /// host_uid is an int read right after tmp1.
    /// </summary>
    public int host_uid;

    public fcPacket_SetTrainingzoneHostUidAck()
    {
        type = (ushort)fcPacketType.Packet_SetTrainingzoneHostUidAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        // Same sequence as the other replies: the base read first, then tmp1, then the payload.
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        host_uid = Deserialize(stream, host_uid);
        return stream.p_readable_size;
    }
}
//set_trainingzone_hero_info_ack(20408)
public class fcPacket_SetTrainingzoneHeroInfoAck : fcPacketBase
{
    public ulong tmp1;
    public bool is_start;
    public bool is_end;
    public byte info_count;
    /// <summary>
    /// Ten slots that stay null until filled by a read.
    /// </summary>
    public TrainingzoneHeroInfoData[] info_list = new TrainingzoneHeroInfoData[10];

    public fcPacket_SetTrainingzoneHeroInfoAck()
    {
        type = (ushort)fcPacketType.Packet_SetTrainingzoneHeroInfoAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        is_start = Deserialize(stream, is_start);
        is_end = Deserialize(stream, is_end);
        // The count arrives before the entries it describes and bounds the loop below.
        info_count = Deserialize(stream, info_count);
        // Clamps the count to the array size: a count of 12 becomes 10, so 10 entries are read and
        // the bytes of the other two stay unread. The array is not cleared, so slots at or past
        // the count keep whatever an earlier call left there.
        if (info_count > info_list.Length)
            info_count = (byte)info_list.Length;
        for (int i=0;i<info_count;++i)
        {
            // A fresh object is built for each slot on every read, so entries from a previous
            // packet are replaced rather than reused.
            info_list[i] = new TrainingzoneHeroInfoData();
            info_list[i].Deserialize(stream);
        }
        return stream.p_readable_size;
    }
}
//add_monster_trainingzone_req(20409)
public class fcPacket_AddMonsterTrainingzoneReq : fcPacketBase
{
    /// <summary>
    /// Requests adding a training zone monster by key, after the usual tmp1/tmp2 prefix.
    /// </summary>
    public ulong tmp1;
    public ushort tmp2;
    public int monster_key;

    public fcPacket_AddMonsterTrainingzoneReq()
    {
        type = (ushort)fcPacketType.Packet_AddMonsterTrainingzoneReq;
    }

    override protected void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, monster_key);
    }
}
//admin_command_req(10401)
public class fcPacket_AdminCommandReq : fcPacketBase
{
    /// <summary>
    /// Here the prefix is a signed long and short, while many other requests use ulong and ushort;
    /// each goes through its own overload.
    /// </summary>
    public long tmp1;
    public short tmp2;
    /// <summary>
    /// adminType is sent alongside all four value fields.
    /// </summary>
    public byte adminType;
    public byte value_int8;
    public short value_int16;
    public int value_int32;
    public long value_int64;

    public fcPacket_AdminCommandReq()
    {
        type = (ushort)fcPacketType.Packet_AdminCommandReq;
    }

    override protected void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        // All four value widths are written whatever adminType holds; values the caller does not
        // set go out as zero.
        Serialize(stream, adminType);
        Serialize(stream, value_int8);
        Serialize(stream, value_int16);
        Serialize(stream, value_int32);
        Serialize(stream, value_int64);
    }
}
//angelstone_list_req(20508)
public class fcPacket_AngelStoneListReq : fcPacketBase
{
    /// <summary>
    /// Carries only the prefix fields; the list reply comes back as fcPacket_AngelStoneListAck.
    /// </summary>
    public ulong tmp1;
    public ushort tmp2;

    public fcPacket_AngelStoneListReq()
    {
        type = (ushort)fcPacketType.Packet_AngelStoneListReq;
    }

    override protected void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
    }
}
//angelstone_list_ack(20509)
public class fcPacket_AngelStoneListAck : fcPacketBase
{
    public long tmp1;
    /// <summary>
    /// start and end are read before the skill entries.
    /// </summary>
    public bool start;
    public bool end;
    public byte skill_info_count;
    /// <summary>
    /// Fifty slots, all filled on each read.
    /// </summary>
    public SkillInfo[] skill_info = new SkillInfo[50];

    public fcPacket_AngelStoneListAck()
    {
        type = (ushort)fcPacketType.Packet_AngelStoneListAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        start = Deserialize(stream, start);
        end = Deserialize(stream, end);
        // Reads exactly 50 entries every time and does not consult a count; each slot gets a new
        // SkillInfo.
        for (int i = 0; i < 50; ++i)
        {
            skill_info[i] = new SkillInfo();
            skill_info[i].Deserialize(stream);
        }
        // skill_info_count arrives after the 50 entries, so it is read last and plays no part in
        // the loop above.
        skill_info_count = Deserialize(stream, skill_info_count);
        return stream.p_readable_size;
    }
}
//angelstone_update_ack(20510)
public class fcPacket_AngelStoneUpdateAck : fcPacketBase
{
    public long tmp1;
    /// <summary>
    /// Created at declaration and filled in place by Deserialize, so the reference stays stable.
    /// </summary>
    public SkillInfo skill_info = new SkillInfo();

    public fcPacket_AngelStoneUpdateAck()
    {
        type = (ushort)fcPacketType.Packet_AngelStoneUpdateAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        // The skill entry follows tmp1 directly, with no count or flag before it.
        skill_info.Deserialize(stream);
        return stream.p_readable_size;
    }
}
//angelstone_grade_up_req(20511)
public class fcPacket_AngelStoneGradeUpReq : fcPacketBase
{
    public ulong tmp1;
    public ushort tmp2;
    /// <summary>
    /// skill_key is the only payload after the prefix.
    /// </summary>
    public int skill_key;

    public fcPacket_AngelStoneGradeUpReq()
    {
        type = (ushort)fcPacketType.Packet_AngelStoneGradeUpReq;
    }

    override protected void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, skill_key);
    }
}
//angelstone_grade_up_ack(20512)
public class fcPacket_AngelStoneGradeUpAck : fcPacketBase
{
    public long tmp1;
    /// <summary>
    /// As in the update reply, a single SkillInfo follows tmp1.
    /// </summary>
    public SkillInfo skill_info = new SkillInfo();

    public fcPacket_AngelStoneGradeUpAck()
    {
        type = (ushort)fcPacketType.Packet_AngelStoneGradeUpAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        skill_info.Deserialize(stream);
        return stream.p_readable_size;
    }
}
//angelstone_level_up_req(20513)
public class fcPacket_AngelStoneLevelUpReq : fcPacketBase
{
    public ulong tmp1;
    public ushort tmp2;
    public int skill_key;
    /// <summary>
    /// add_level and auto_count follow skill_key in that order on the wire.
    /// </summary>
    public int add_level;
    public int auto_count;

    public fcPacket_AngelStoneLevelUpReq()
    {
        type = (ushort)fcPacketType.Packet_AngelStoneLevelUpReq;
    }

    override protected void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, skill_key);
        Serialize(stream, add_level);
        Serialize(stream, auto_count);
    }
}
//angelstone_level_up_ack(20514)
public class fcPacket_AngelStoneLevelUpAck : fcPacketBase
{
    public long tmp1;
    /// <summary>
    /// Declared before skill_info, but read after it.
    /// </summary>
    public int auto_count;
    public SkillInfo skill_info = new SkillInfo();

    public fcPacket_AngelStoneLevelUpAck()
    {
        type = (ushort)fcPacketType.Packet_AngelStoneLevelUpAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        // skill_info is read before auto_count, the reverse of the declaration order.
        skill_info.Deserialize(stream);
        auto_count = Deserialize(stream, auto_count);
        return stream.p_readable_size;
    }
}
//angelstone_reinforce_req(20515)
public class fcPacket_AngelStoneReinforceReq : fcPacketBase
{
    public ulong tmp1;
    public ushort tmp2;
    public int skill_key;
    /// <summary>
    /// Two int fields after the prefix: the skill key, then the reinforce amount.
    /// </summary>
    public int add_reinforce_level;

    public fcPacket_AngelStoneReinforceReq()
    {
        type = (ushort)fcPacketType.Packet_AngelStoneReinforceReq;
    }

    override protected void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, skill_key);
        Serialize(stream, add_reinforce_level);
    }
}
//angelstone_reinforce_ack(20516)
public class fcPacket_AngelStoneReinforceAck : fcPacketBase
{
    public long tmp1;
    public SkillInfo skill_info = new SkillInfo();

    public fcPacket_AngelStoneReinforceAck()
    {
        type = (ushort)fcPacketType.Packet_AngelStoneReinforceAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        // Same layout as the grade-up reply: tmp1, then one SkillInfo.
        skill_info.Deserialize(stream);
        return stream.p_readable_size;
    }
}
//authorize_req(9001)
public class fcPacket_AuthorizeReq : fcPacketBase
{
    /// <summary>
    /// Despite the Req suffix, this class reads incoming bytes in _ByteToPacket: two shorts after
    /// the base read.
    /// </summary>
    public short tmp1;
    public short tmp2;

    public fcPacket_AuthorizeReq()
    {
        type = (ushort)fcPacketType.Packet_AuthorizeReq;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        tmp2 = Deserialize(stream, tmp2);
        return stream.p_readable_size;
    }
}
//player_login_req(10101)
public class fcPacket_PlayerLoginReq : fcPacketBase
{
    /// <summary>
    /// This request has no tmp prefix; publisher_type is its first field.
    /// </summary>
    public byte publisher_type;
    public uint credentials;
    public uint client_version;
    public uint service_type;
    public int data_version;
    public short gameplay_no;
    /// <summary>
    /// account_no is the last value written.
    /// </summary>
    public ulong account_no;
    
    public fcPacket_PlayerLoginReq()
    {
        type = (ushort)fcPacketType.Packet_PlayerLoginReq;
    }

    override protected void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, publisher_type);
        Serialize(stream, credentials);
        Serialize(stream, client_version);
        Serialize(stream, service_type);
        Serialize(stream, data_version);
        Serialize(stream, gameplay_no);
        Serialize(stream, account_no);
    }
}
//player_login_ack(10102)
public class fcPacket_PlayerLoginAck : fcPacketBase
{
    public ulong tmp1;
    public byte publisher_type;
    /// <summary>
    /// login_diff_time_seconds is a signed int, so negative values can be carried.
    /// </summary>
    public int login_diff_time_seconds;
    public uint credentials;
    /// <summary>
    /// result is an int here, while most other replies read a byte result.
    /// </summary>
    public int result;

    public fcPacket_PlayerLoginAck()
    {
        type = (ushort)fcPacketType.Packet_PlayerLoginAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        publisher_type = Deserialize(stream, publisher_type);
        login_diff_time_seconds = Deserialize(stream, login_diff_time_seconds);
        credentials = Deserialize(stream, credentials);
        result = Deserialize(stream, result);
        return stream.p_readable_size;
    }
}
//get_player_list_req(10207)
public class fcPacket_GetPlayerListReq : fcPacketBase
{
    public ulong tmp1;
    /// <summary>
    /// The prefix here is ulong plus uint, not the ulong plus ushort used by several other
    /// requests.
    /// </summary>
    public uint tmp2;

    public fcPacket_GetPlayerListReq()
    {
        type = (ushort)fcPacketType.Packet_GetPlayerListReq;
    }

    override protected void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
    }
}
//get_player_list_ack(10208)
public class fcPacket_GetPlayerListAck : fcPacketBase
{
    /// <summary>
    /// tmp1 is a uint in this reply.
    /// </summary>
    public uint tmp1;
    public ulong last_login_player_no;
    public byte login_player_list_count;
    /// <summary>
    /// Five slots for the player list.
    /// </summary>
    public PlayerListInfo[] login_player_list = new PlayerListInfo[5];

    public fcPacket_GetPlayerListAck()
    {
        type = (ushort)fcPacketType.Packet_GetPlayerListAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        last_login_player_no = Deserialize(stream, last_login_player_no);
        login_player_list_count = Deserialize(stream, login_player_list_count);
        // Clamped like the other lists: a count of 7 becomes 5, and only five PlayerListInfo
        // entries are read.
        if (login_player_list_count > login_player_list.Length)
            login_player_list_count = (byte)login_player_list.Length;
        for (int i=0;i<login_player_list_count;++i)
        {
            login_player_list[i] = new PlayerListInfo();
            login_player_list[i].Deserialize(stream);
        }
        return stream.p_readable_size;
    }
}
//check_credentials_req(10105)
public class fcPacket_CheckCredentialsReq : fcPacketBase
{
    /// <summary>
    /// No prefix: account_no then credentials. credentials is an int here but a uint in the login
    /// packets.
    /// </summary>
    public ulong account_no;
    public int credentials;

    public fcPacket_CheckCredentialsReq()
    {
        type = (ushort)fcPacketType.Packet_CheckCredentialsReq;
    }

    override protected void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, account_no);
        Serialize(stream, credentials);
    }
}
//check_credentials_ack(10106)
public class fcPacket_CheckCredentialsAck : fcPacketBase
{
    /// <summary>
    /// result is read as a byte before server_type.
    /// </summary>
    public byte result;
    public ushort server_type;

    /// <summary>
    /// result is a byte, so comparing it with result_type needs a cast; a byte of 1 matches
    /// unauthorized and 3 matches internal_server_error. Values above 3 have no named member.
    /// </summary>
    public enum result_type : int
    {
        success = 0,
        unauthorized = 1,
        exception = 2,
        internal_server_error = 3,
    }

    public fcPacket_CheckCredentialsAck()
    {
        type = (ushort)fcPacketType.Packet_CheckCredentialsAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        result = Deserialize(stream, result);
        server_type = Deserialize(stream, server_type);
        return stream.p_readable_size;
    }
}
//keep_alive_req(10107)
public class fcPacket_KeepAliveReq : fcPacketBase
{
    /// <summary>
    /// Sets only the packet type and overrides nothing, so only the base class handles its bytes.
    /// </summary>
    public fcPacket_KeepAliveReq()
    {
        type = (ushort)fcPacketType.Packet_KeepAliveReq;
    }
}
//keep_alive_ack(10108)
public class fcPacket_KeepAliveAck : fcPacketBase
{
    /// <summary>
    /// Reply to the keep-alive request; like the request, it sets only its type.
    /// </summary>
    public fcPacket_KeepAliveAck()
    {
        type = (ushort)fcPacketType.Packet_KeepAliveAck;
    }
}
//start_battle_req(11001)
public class fcPacket_StartBattleReq : fcPacketBase
{
    public ulong tmp1;
    public ushort tmp2;
    public int mission_key;
    /// <summary>
    /// The three flags are bytes rather than bools, one per flag, written after mission_key.
    /// </summary>
    public byte request_consume;
    public byte is_restart;
    public byte is_world_boss_practice;

    public fcPacket_StartBattleReq()
    {
        type = (ushort)fcPacketType.Packet_StartBattleReq;
    }

    override protected void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, mission_key);
        Serialize(stream, request_consume);
        Serialize(stream, is_restart);
        Serialize(stream, is_world_boss_practice);
    }
}
//start_battle_ack(11002)
public class fcPacket_StartBattleAck : fcPacketBase
{
    public ulong tmp1;
    public byte result;
    public int mission_key;
    public ushort sector_index;
    public ushort prev_sector_index;
    public bool is_sector_move;
    public byte resurrection_count;
    public bool is_continue_play;
    public ulong team_group_no;

    /// <summary>
    /// Values 0 to 4 for comparison with the byte result field; a cast is needed for comparison.
    /// </summary>
    public enum result_type : int
    {
        success = 0,
        pvp_failed = 1,
        no_hero_info = 2,
        player_is_not_guild_member = 3,
        guild_war_is_full = 4,
    }

    public fcPacket_StartBattleAck()
    {
        type = (ushort)fcPacketType.Packet_StartBattleAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        // Nine fields in declaration order; team_group_no comes last, after the two bools.
        tmp1 = Deserialize(stream, tmp1);
        result = Deserialize(stream, result);
        mission_key = Deserialize(stream, mission_key);
        sector_index = Deserialize(stream, sector_index);
        prev_sector_index = Deserialize(stream, prev_sector_index);
        is_sector_move = Deserialize(stream, is_sector_move);
        resurrection_count = Deserialize(stream, resurrection_count);
        is_continue_play = Deserialize(stream, is_continue_play);
        team_group_no = Deserialize(stream, team_group_no);
        return stream.p_readable_size;
    }
}
//battle_client_state_req(11003)
public class fcPacket_BattleClientStateReq : fcPacketBase
{
    public long tmp1;
    public short tmp2;
    /// <summary>
    /// A single state byte after the long/short prefix.
    /// </summary>
    public byte state;

    public fcPacket_BattleClientStateReq()
    {
        type = (ushort)fcPacketType.Packet_BattleClientStateReq;
    }

    override protected void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, state);
    }
}
//finish_battle_req(11004)
public class fcPacket_FinishBattleReq : fcPacketBase
{
    public long tmp1;
    public short tmp2;
    /// <summary>
    /// move_main is a bool sent after the prefix.
    /// </summary>
    public bool move_main;

    public fcPacket_FinishBattleReq()
    {
        type = (ushort)fcPacketType.Packet_FinishBattleReq;
    }

    override protected void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, move_main);
    }
}
//finish_battle_ack(11005)
public class fcPacket_FinishBattleAck : fcPacketBase
{
    public long tmp1;
    public byte result;
    /// <summary>
    /// The reply reads a move_main bool after its result byte.
    /// </summary>
    public bool move_main;

    public fcPacket_FinishBattleAck()
    {
        type = (ushort)fcPacketType.Packet_FinishBattleAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        result = Deserialize(stream, result);
        move_main = Deserialize(stream, move_main);
        return stream.p_readable_size;
    }
}
//battle_room_state_ack(11006)
public class fcPacket_BattleRoomStateAck : fcPacketBase
{
    public long tmp1;
    /// <summary>
    /// A single status byte follows tmp1.
    /// </summary>
    public byte status;

    public fcPacket_BattleRoomStateAck()
    {
        type = (ushort)fcPacketType.Packet_BattleRoomStateAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        status = Deserialize(stream, status);
        return stream.p_readable_size;
    }
}
//character_list_ack(11007)
public class fcPacket_CharacterListAck : fcPacketBase
{
    public long tmp1;
    public byte info_count;
    /// <summary>
    /// Twenty slots for per-character battle data.
    /// </summary>
    public CharacterBattleInfo[] info_list = new CharacterBattleInfo[20];

    public fcPacket_CharacterListAck()
    {
        type = (ushort)fcPacketType.Packet_CharacterListAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        info_count = Deserialize(stream, info_count);
        // Clamped to 20: a count of 25 reads only 20 CharacterBattleInfo entries.
        if (info_count > info_list.Length)
            info_count = (byte)info_list.Length;
        for (int i=0;i<info_count;++i)
        {
            info_list[i] = new CharacterBattleInfo();
            info_list[i].Deserialize(stream);
        }
        return stream.p_readable_size;
    }
}
//player_hero_battle_info_list_ack(11008)
public class fcPacket_PlayerHeroBattleInfoListAck : fcPacketBase
{
    public long tmp1;
    public byte info_count;
    /// <summary>
    /// Twenty slots of PlayerHeroBattleInfo.
    /// </summary>
    public PlayerHeroBattleInfo[] info_list = new PlayerHeroBattleInfo[20];

    public fcPacket_PlayerHeroBattleInfoListAck()
    {
        type = (ushort)fcPacketType.Packet_PlayerHeroBattleInfoListAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        info_count = Deserialize(stream, info_count);
        // Clamped to 20 like the character list.
        if (info_count > info_list.Length)
            info_count = (byte)info_list.Length;
        for (int i=0;i<info_count;++i)
        {
            info_list[i] = new PlayerHeroBattleInfo();
            info_list[i].Deserialize(stream);
        }
        return stream.p_readable_size;
    }
}
//change_target_req(11009)
public class fcPacket_ChangeTargetReq : fcPacketBase
{
    public long tmp1;
    public short tmp2;
    /// <summary>
    /// The target uid is a ushort in this request but an int in the reply.
    /// </summary>
    public ushort target_uid;

    public fcPacket_ChangeTargetReq()
    {
        type = (ushort)fcPacketType.Packet_ChangeTargetReq;
    }

    override protected void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, target_uid);
    }
}
//change_target_ack(11010)
public class fcPacket_ChangeTargetAck : fcPacketBase
{
    public long tmp1;
    /// <summary>
    /// Two ints follow tmp1: the battle uid, then the target uid.
    /// </summary>
    public int battle_uid;
    public int target_uid;

    public fcPacket_ChangeTargetAck()
    {
        type = (ushort)fcPacketType.Packet_ChangeTargetAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        battle_uid = Deserialize(stream, battle_uid);
        target_uid = Deserialize(stream, target_uid);
        return stream.p_readable_size;
    }
}
//attack_list_ack(11011)
public class fcPacket_AttackListAck : fcPacketBase
{
    public long tmp1;
    public byte info_count;
    /// <summary>
    /// Ten slots for attack entries.
    /// </summary>
    public AttackInfoData[] info_list = new AttackInfoData[10];

    public fcPacket_AttackListAck()
    {
        type = (ushort)fcPacketType.Packet_AttackListAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        info_count = Deserialize(stream, info_count);
        // A count of 11 or more is cut to 10, and only that many AttackInfoData entries are read.
        if (info_count > info_list.Length)
            info_count = (byte)info_list.Length;
        for (int i=0;i<info_count;++i)
        {
            info_list[i] = new AttackInfoData();
            info_list[i].Deserialize(stream);
        }
        return stream.p_readable_size;
    }
}
//move_position_req(11012)
public class fcPacket_MovePositionReq : fcPacketBase
{
    public long tmp1;
    public short tmp2;
    /// <summary>
    /// The move request carries x and z only, matching the MovePosInfo layout above.
    /// </summary>
    public float pos_x;
    public float pos_z;

    public fcPacket_MovePositionReq()
    {
        type = (ushort)fcPacketType.Packet_MovePositionReq;
    }

    override protected void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, pos_x);
        Serialize(stream, pos_z);
    }
}
//use_skill_req(11013)
public class fcPacket_UseSkillReq : fcPacketBase
{
    public long tmp1;
    public short tmp2;
    public int skill_key;
    public float pos_x;
    public float pos_z;
    /// <summary>
    /// is_use_target is the last field, after the two float coordinates.
    /// </summary>
    public bool is_use_target;

    public fcPacket_UseSkillReq()
    {
        type = (ushort)fcPacketType.Packet_UseSkillReq;
    }

    override protected void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, skill_key);
        Serialize(stream, pos_x);
        Serialize(stream, pos_z);
        Serialize(stream, is_use_target);
    }
}
//abnormal_info_ack(11014)
public class fcPacket_AbnormalInfoAck : fcPacketBase
{
    public long tmp1;
    public byte info_count;
    /// <summary>
    /// Twenty slots for AbnormalInfoData entries.
    /// </summary>
    public AbnormalInfoData[] info_list = new AbnormalInfoData[20];

    public fcPacket_AbnormalInfoAck()
    {
        type = (ushort)fcPacketType.Packet_AbnormalInfoAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        info_count = Deserialize(stream, info_count);
        // Clamped to 20; extra entries are left unread.
        if (info_count > info_list.Length)
            info_count = (byte)info_list.Length;
        for (int i=0;i<info_count;++i)
        {
            info_list[i] = new AbnormalInfoData();
            info_list[i].Deserialize(stream);
        }
        return stream.p_readable_size;
    }
}
//battle_speed_ack(11016)
public class fcPacket_BattleSpeedAck : fcPacketBase
{
    public long tmp1;
    /// <summary>
    /// speed_type is one byte after tmp1.
    /// </summary>
    public byte speed_type;

    public fcPacket_BattleSpeedAck()
    {
        type = (ushort)fcPacketType.Packet_BattleSpeedAck;
    }

    override protected int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        speed_type = Deserialize(stream, speed_type);
        return stream.p_readable_size;
    }
}
