/*
 * Defines the binary messages a Unity client exchanges with its servers. Each class derives from
 * fcPacketBase and stamps its packet type code in the constructor. Outgoing requests override
 * _PacketToByte and write their fields into an fcByteStream in a fixed order. Incoming
 * acknowledgements override _ByteToPacket: they wrap the received bytes in a new fcByteStream,
 * make a parameterless Deserialize call first, read each field in wire order, and return the
 * stream's p_readable_size. Lists travel as a one-byte count followed by that many records, each
 * of which deserializes itself. Nothing on the wire names a field, so the read and write order is
 * the whole layout.
 */
using UnityEngine;

//===============================================================================================//
// Packet Structure
//



public class fcPacket_UpdateHpAndManaAck : fcPacketBase
{
	/// <summary>
	/// Read straight after the header call in each battle acknowledgement here; the value is stored
	/// but nothing in these classes interprets it.
	/// </summary>
	public long		tmp1;
	/// <summary>
	/// Number of valid entries in info_list, from 0 to 255 because it is a byte. Callers should
	/// loop up to this count rather than to info_list.Length, since the array can be longer than
	/// the count.
	/// </summary>
	public byte		info_count;
	/// <summary>
	/// Starts with 20 slots. _ByteToPacket fills only indices below info_count, so on a fresh
	/// instance a count of 3 leaves indices 3 to 19 null.
	/// </summary>
	public HpAndManaInfoData[] info_list			= new HpAndManaInfoData[20];

	public fcPacket_UpdateHpAndManaAck()
	{
		type			= (ushort)fcPacketType.Packet_UpdateHpAndManaAck;
	}
    /// <summary>
    /// Reads the header, the long and the count in that order, then one HpAndManaInfoData record
    /// per count, each pulling its own bytes from the same stream. The stream position therefore
    /// depends on every record consuming exactly its size.
    /// </summary>
    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        // Runs before any field is read, so every read below starts where this call leaves the
        // stream. Dropping or moving it would shift every value that follows.
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
        info_count = Deserialize(stream, info_count);
        // Grows the array only when the count overflows it. A count of 25 replaces the 20 slots
        // with exactly 25, while a count of 5 keeps the 20 slots. The array never shrinks, so a
        // reused instance that reads 25 and then 5 still holds first-read records at indices 5 to
        // 24.
        if (info_count > info_list.Length)
            info_list = new HpAndManaInfoData[info_count];
        for (int cnt = 0; cnt < info_count; cnt++)
        {
            // A new record for each slot, so no field of a record from an earlier read on a reused
            // instance leaks into this one.
            info_list[cnt] = new HpAndManaInfoData();
			info_list[cnt].Deserialize(stream);
        }

        // The method's result is whatever the stream reports as p_readable_size after the last
        // read.
        return stream.p_readable_size;
    }

}

/// <summary>
/// After the header the wire layout is long, ushort, float, float. The four reads below must keep
/// that order for the speeds to land in the right fields.
/// </summary>
public class fcPacket_UpdateStatInfoAck : fcPacketBase
{
	public long		tmp1;
	public ushort	target_uid;
	public float	move_speed;
	public float	attack_speed;

	public fcPacket_UpdateStatInfoAck()
	{
		type			= (ushort)fcPacketType.Packet_UpdateStatInfoAck;
	}
    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
        target_uid = Deserialize(stream, target_uid);
        move_speed = Deserialize(stream, move_speed);
        attack_speed = Deserialize(stream, attack_speed);

        return stream.p_readable_size;
    }
}

/// <summary>
/// Same count-then-records layout as fcPacket_UpdateHpAndManaAck, but with CharacterAIInfoData
/// records. It has the same 20-slot start and the same grow-only resizing.
/// </summary>
public class fcPacket_CharacterAIInfoAck : fcPacketBase
{
	public long		tmp1;
	public byte		info_count;
	public CharacterAIInfoData[] info_list			= new CharacterAIInfoData[20];

	public fcPacket_CharacterAIInfoAck()
	{
		type			= (ushort)fcPacketType.Packet_CharacterAIInfoAck;
	}
    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
        info_count = Deserialize(stream, info_count);
        // A count above 20 reallocates to exactly that count; anything smaller reuses the existing
        // array.
        if (info_count > info_list.Length)
            info_list = new CharacterAIInfoData[info_count];
        for (int cnt = 0; cnt < info_count; cnt++)
        {
            info_list[cnt] = new CharacterAIInfoData();
			info_list[cnt].Deserialize(stream);
        }

        return stream.p_readable_size;
    }

}

/// <summary>
/// The id is read as a four-byte int here, wider than the ushort used for battle_uid in other
/// acknowledgements in this file.
/// </summary>
public class fcPacket_HeroEnterOrLeaveInfoAck : fcPacketBase
{
	public long		tmp1;
	public int		battle_uid;
	public bool		is_enter;
	public bool		is_disconnect;

	public fcPacket_HeroEnterOrLeaveInfoAck()
	{
		type			= (ushort)fcPacketType.Packet_HeroEnterOrLeaveInfoAck;
	}
    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
		battle_uid = Deserialize(stream, battle_uid);
		// The two flags are read as separate booleans, so any combination of enter and disconnect
		// can arrive; nothing here rejects a pairing.
		is_enter = Deserialize(stream, is_enter);
		is_disconnect = Deserialize(stream, is_disconnect);

        return stream.p_readable_size;
    }

}

/// <summary>
/// Requests in this battle group write a long and then a short before their own fields. Both stay
/// zero unless the caller sets them, and removing either would shift every later field on the wire.
/// </summary>
public class fcPacket_AutoTargetReq : fcPacketBase
{
	public long		tmp1;
	public short	tmp2;
	public bool		is_atuto_target;

	public fcPacket_AutoTargetReq()
	{
		type			= (ushort)fcPacketType.Packet_AutoTargetReq;
	}

    /// <summary>
    /// Writes only the payload fields; the type set in the constructor is not written by this
    /// method.
    /// </summary>
    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		Serialize(stream, is_atuto_target);
    }
}

public class fcPacket_AutoSkillReq : fcPacketBase
{
	public long		tmp1;
	public short	tmp2;
	/// <summary>
	/// Sent together with the resurrection flag in one request, so changing one setting still
	/// transmits both values.
	/// </summary>
	public bool		is_auto_skill;
	public bool		is_auto_resurrection;

	public fcPacket_AutoSkillReq()
	{
		type			= (ushort)fcPacketType.Packet_AutoSkillReq;
	}

    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		Serialize(stream, is_auto_skill);
		Serialize(stream, is_auto_resurrection);
    }
}

/// <summary>
/// Echoes the two automation flags. Unlike its request it reads no short after the long, so request
/// and answer layouts differ by that field.
/// </summary>
public class fcPacket_AutoSkillAck : fcPacketBase
{
	public long		tmp1;
	public bool		is_auto_skill;
	public bool		is_auto_resurrection;

	public fcPacket_AutoSkillAck()
	{
		type			= (ushort)fcPacketType.Packet_AutoSkillAck;
	}
    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
		is_auto_skill = Deserialize(stream, is_auto_skill);
		is_auto_resurrection = Deserialize(stream, is_auto_resurrection);

        return stream.p_readable_size;
    }
}

/// <summary>
/// Carries nothing beyond the long and short prefix; the packet type alone tells the receiver what
/// is asked.
/// </summary>
public class fcPacket_NormalAttackTargetReq : fcPacketBase
{
	public long		tmp1;
	public short	tmp2;

	public fcPacket_NormalAttackTargetReq()
	{
		type			= (ushort)fcPacketType.Packet_NormalAttackTargetReq;
	}

    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
    }
}

public class fcPacket_SetNextTargetReq : fcPacketBase
{
	public long		tmp1;
	public short	tmp2;
	/// <summary>
	/// The field name does not reach the wire, so renaming it is harmless; only its third position
	/// in _PacketToByte matters.
	/// </summary>
	public bool		is_only_chanage_target;

	public fcPacket_SetNextTargetReq()
	{
		type			= (ushort)fcPacketType.Packet_SetNextTargetReq;
	}

    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		Serialize(stream, is_only_chanage_target);
    }
}

/// <summary>
/// Like the other prefix-only requests, it is identified purely by its type code.
/// </summary>
public class fcPacket_ResurrectionReq : fcPacketBase
{
	public long		tmp1;
	public short	tmp2;

	public fcPacket_ResurrectionReq()
	{
		type			= (ushort)fcPacketType.Packet_ResurrectionReq;
	}

    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
    }
}

/// <summary>
/// Carries a position as two floats, x and z, with no height component.
/// </summary>
public class fcPacket_ResurrectionAck : fcPacketBase
{
	public long		tmp1;
	public short	hero_uid;
	public float	pos_x;
	public float	pos_z;

	public fcPacket_ResurrectionAck()
	{
		type			= (ushort)fcPacketType.Packet_ResurrectionAck;
	}

    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
		// hero_uid is a signed short here, two bytes, while other acknowledgements in this file
		// read battle_uid as ushort or int.
		hero_uid = Deserialize(stream, hero_uid);
		pos_x = Deserialize(stream, pos_x);
		pos_z = Deserialize(stream, pos_z);

        return stream.p_readable_size;
    }
}

public class fcPacket_UsePotionReq : fcPacketBase
{
	public long		tmp1;
	public short	tmp2;

	public fcPacket_UsePotionReq()
	{
		type			= (ushort)fcPacketType.Packet_UsePotionReq;
	}

    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
    }
}

/// <summary>
/// The layout after the header is long, ushort, int, float, float, byte. Reordering any read below
/// would misalign all later fields.
/// </summary>
public class fcPacket_SetPotionInfoAck : fcPacketBase
{
	public long		tmp1;
	public ushort	battle_uid;
	public int		potion_count;
	public float	pos_x;
	public float	pos_z;
	public byte		set_type;
	
	//---------------------------------------------------------------------------------
	public fcPacket_SetPotionInfoAck()
	{
		type			= (ushort)fcPacketType.Packet_SetPotionInfoAck;
	}

    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
		battle_uid = Deserialize(stream, battle_uid);
		// A signed four-byte count, read as received; no range check is applied.
		potion_count = Deserialize(stream, potion_count);
		pos_x = Deserialize(stream, pos_x);
		pos_z = Deserialize(stream, pos_z);
		set_type = Deserialize(stream, set_type);

        return stream.p_readable_size;
    }
}

/// <summary>
/// Carries a single unsigned 32-bit hash_code after the long. It is stored as received with no
/// lookup here.
/// </summary>
public class fcPacket_PlayCutSceneAck : fcPacketBase
{
	public long		tmp1;
	public uint		hash_code;

	public fcPacket_PlayCutSceneAck()
	{
		type			= (ushort)fcPacketType.Packet_PlayCutSceneAck;
	}

    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
		hash_code = Deserialize(stream, hash_code);

        return stream.p_readable_size;
    }
}

/// <summary>
/// The request sends only the shared prefix. The matching acknowledgement below reads only the
/// long.
/// </summary>
public class fcPacket_EndCutSceneReq : fcPacketBase
{
	public long		tmp1;
	public short	tmp2;

	public fcPacket_EndCutSceneReq()
	{
		type			= (ushort)fcPacketType.Packet_EndCutSceneReq;
	}

    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
    }
}

public class fcPacket_EndCutSceneAck : fcPacketBase
{
	public long		tmp1;

	public fcPacket_EndCutSceneAck()
	{
		type			= (ushort)fcPacketType.Packet_EndCutSceneAck;
	}

    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);

        return stream.p_readable_size;
    }
}

/// <summary>
/// speed_type is written as a two-byte short after the prefix.
/// </summary>
public class fcPacket_SetBattleSpeedReq : fcPacketBase
{
	public long		tmp1;
	public short	tmp2;
	public short	speed_type;

	public fcPacket_SetBattleSpeedReq()
	{
		type			= (ushort)fcPacketType.Packet_SetBattleSpeedReq;
	}

    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		Serialize(stream, speed_type);
    }
}

/// <summary>
/// Two byte-sized gate values and a flag, read in declaration order.
/// </summary>
public class fcPacket_ActiveObstacleAck : fcPacketBase
{
	public long		tmp1;
	public byte		gate_first;
	public byte		gate_second;
	public bool		active;

	public fcPacket_ActiveObstacleAck()
	{
		type			= (ushort)fcPacketType.Packet_ActiveObstacleAck;
	}

    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
		gate_first = Deserialize(stream, gate_first);
		gate_second = Deserialize(stream, gate_second);
		active = Deserialize(stream, active);

        return stream.p_readable_size;
    }
}

/// <summary>
/// A count-then-records list of ObstacleInfo, starting from 20 slots.
/// </summary>
public class fcPacket_ActiveObstacleListAck : fcPacketBase
{
	public long		tmp1;
	public byte		info_count;
	public ObstacleInfo[] obstacle_list		= new ObstacleInfo[20];

	public fcPacket_ActiveObstacleListAck()
	{
		// Set from a numeric literal rather than an fcPacketType member, so any change to the
		// enum's numbering does not move this value.
		type			= 11039;
	}
    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
        info_count = Deserialize(stream, info_count);
        // Grows only when the count exceeds the current length: a count of 30 gives a 30-slot
        // array, and a count of 4 keeps the 20 slots with indices 4 and up unfilled.
        if (info_count > obstacle_list.Length)
            obstacle_list = new ObstacleInfo[info_count];
        for (int cnt = 0; cnt < info_count; cnt++)
        {
            obstacle_list[cnt] = new ObstacleInfo();
			obstacle_list[cnt].Deserialize(stream);
        }

        return stream.p_readable_size;
    }
}

/// <summary>
/// Same x and z float pair as the resurrection acknowledgement, keyed here by a ushort battle_uid.
/// </summary>
public class fcPacket_WarpPositionAck : fcPacketBase
{
	public long		tmp1;
	public ushort	battle_uid;
	public float	pos_x;
	public float	pos_z;

	public fcPacket_WarpPositionAck()
	{
		type			= (ushort)fcPacketType.Packet_WarpPositionAck;
	}
    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
		battle_uid = Deserialize(stream, battle_uid);
		pos_x = Deserialize(stream, pos_x);
		pos_z = Deserialize(stream, pos_z);

        return stream.p_readable_size;
    }
}


public class fcPacket_BattleScoreReq : fcPacketBase
{
	public long		tmp1;
	public short	tmp2;

	public fcPacket_BattleScoreReq()
	{
		type			= (ushort)fcPacketType.Packet_BattleScoreReq;
	}

    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
    }
}

/// <summary>
/// Two booleans come before the count here, so the score list starts two bytes later than the count
/// position seen in the other list packets.
/// </summary>
public class fcPacket_BattleScoreAck : fcPacketBase
{
	public long		tmp1;
	public bool		start;
	public bool		end;
	public byte		score_count;
	/// <summary>
	/// Starts with 10 slots rather than the 20 used by the other lists.
	/// </summary>
	public BattleScore[] score = new BattleScore[10];

	public fcPacket_BattleScoreAck()
	{
		type			= (ushort)fcPacketType.Packet_BattleScoreAck;
	}
    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
		start = Deserialize(stream, start);
		end = Deserialize(stream, end);
        score_count = Deserialize(stream, score_count);
        // A score_count of 12 replaces the 10-slot array with 12 slots. A count of 3 keeps 10
        // slots and fills only indices 0 to 2, so readers should stop at score_count.
        if (score_count > score.Length)
            score = new BattleScore[score_count];
        for (int cnt = 0; cnt < score_count; cnt++)
        {
            score[cnt] = new BattleScore();
			score[cnt].Deserialize(stream);
        }

        return stream.p_readable_size;
    }
}

public class fcPacket_BattleZoneReturnReq : fcPacketBase
{
	public long		tmp1;
	public short	tmp2;

	public fcPacket_BattleZoneReturnReq()
	{
		type			= (ushort)fcPacketType.Packet_BattleZoneReturnReq;
	}

    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
    }
}

/// <summary>
/// Carries one float after the long; the field keeps its spelling, which has no effect on the wire.
/// </summary>
public class fcPacket_BattleZoneRemainTimeAck : fcPacketBase
{
	public long		tmp1;
	public float	remian_time;

	public fcPacket_BattleZoneRemainTimeAck()
	{
		type			= (ushort)fcPacketType.Packet_BattleZoneRemainTimeAck;
	}
    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
		remian_time = Deserialize(stream, remian_time);

        return stream.p_readable_size;
    }
}

public class fcPacket_ActiveMapEventAck : fcPacketBase
{
	public long		tmp1;
	public uint		hash_code;
	public bool		active;

	public fcPacket_ActiveMapEventAck()
	{
		type			= (ushort)fcPacketType.Packet_ActiveMapEventAck;
	}
    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
		hash_code = Deserialize(stream, hash_code);
		active = Deserialize(stream, active);

        return stream.p_readable_size;
    }
}

/// <summary>
/// List of ActiveMapEventInfo records, starting with 10 slots and grown only when info_count
/// exceeds the current length.
/// </summary>
public class fcPacket_ActiveMapEventListAck : fcPacketBase
{
	public long		tmp1;
	public byte		info_count;
	public ActiveMapEventInfo[] map_event_list	= new ActiveMapEventInfo[10];

	public fcPacket_ActiveMapEventListAck()
	{
		type			= (ushort)fcPacketType.Packet_ActiveMapEventListAck;
	}
    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
        info_count = Deserialize(stream, info_count);
        // A count of 15 reallocates to 15 slots; a count of 10 or fewer reuses the existing array.
        if (info_count > map_event_list.Length)
            map_event_list = new ActiveMapEventInfo[info_count];
        for (int cnt = 0; cnt < info_count; cnt++)
        {
            map_event_list[cnt] = new ActiveMapEventInfo();
			map_event_list[cnt].Deserialize(stream);
        }

        return stream.p_readable_size;
    }
}

/// <summary>
/// Carries only the long after the header; the packet type is the message.
/// </summary>
public class fcPacket_BattleRunAck : fcPacketBase
{
	public long		tmp1;

	public fcPacket_BattleRunAck()
	{
		type			= (ushort)fcPacketType.Packet_BattleRunAck;
	}
    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);

        return stream.p_readable_size;
    }
}

public class fcPacket_SetNormalPlayTimeAck : fcPacketBase
{
	public long		tmp1;
	public float	normal_play_time;

	public fcPacket_SetNormalPlayTimeAck()
	{
		type			= (ushort)fcPacketType.Packet_SetNormalPlayTimeAck;
	}
    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
		normal_play_time = Deserialize(stream, normal_play_time);

        return stream.p_readable_size;
    }
}

/// <summary>
/// Two team scores, a winning team id and a flag, read in that order.
/// </summary>
public class fcPacket_NotifyUpdateTeamScoreAck : fcPacketBase
{
	public long		tmp1;
	/// <summary>
	/// Its length fixes how many ints are read. Changing the 2 would change how many bytes are
	/// consumed and shift win_team_id and the flag.
	/// </summary>
	public int[]	team_score	= new int[2];
	public int		win_team_id;
	public bool		is_process_score;

	public fcPacket_NotifyUpdateTeamScoreAck()
	{
		type			= (ushort)fcPacketType.Packet_NotifyUpdateTeamScoreAck;
	}
    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
		// Reads exactly team_score.Length ints into the existing array; with the length 2 declared
		// above, that is indices 0 and 1.
		for(int i=0; i<team_score.Length; i++)
		{
			team_score[i] = Deserialize(stream, team_score[i]);
		}
		win_team_id = Deserialize(stream, win_team_id);
		is_process_score = Deserialize(stream, is_process_score);

        return stream.p_readable_size;
    }
}


/// <summary>
/// Wire order differs from declaration order: the two ratings, then the two hp rates, then the
/// one-byte mode last.
/// </summary>
public class fcPacket_NotifyFinishedDeathMatchAck : fcPacketBase
{
	public long		tmp1;
	public int		old_rating;
	public int		new_rating;
	public byte		death_match_mode;
	public int[]	team_hp_rates				= new int[2];

	public fcPacket_NotifyFinishedDeathMatchAck()
	{
		type			= (ushort)fcPacketType.Packet_NotifyFinishedDeathMatchAck;
	}
    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
		old_rating = Deserialize(stream, old_rating);
		new_rating = Deserialize(stream, new_rating);
		// Fills exactly team_hp_rates.Length ints, two as declared, before death_match_mode is
		// read. Moving this loop after the mode read would misplace all three values.
		for(int i=0; i<team_hp_rates.Length; i++)
		{
			team_hp_rates[i] = Deserialize(stream, team_hp_rates[i]);
		}
		death_match_mode = Deserialize(stream, death_match_mode);

        return stream.p_readable_size;
    }
}

/// <summary>
/// direction is a single float written after the prefix.
/// </summary>
public class fcPacket_MoveDirectionReq : fcPacketBase
{
	public long		tmp1;
	public short	tmp2;
	public float	direction;

	public fcPacket_MoveDirectionReq()
	{
		type			= (ushort)fcPacketType.Packet_MoveDirectionReq;
	}

    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		Serialize(stream, direction);
    }
}

/// <summary>
/// One boolean after the prefix selects between target kinds on the sending side.
/// </summary>
public class fcPacket_HeroTargetTypeReq : fcPacketBase
{
	public long		tmp1;
	public short	tmp2;
	public bool		target2;

	public fcPacket_HeroTargetTypeReq()
	{
		type			= (ushort)fcPacketType.Packet_HeroTargetTypeReq;
	}

    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		Serialize(stream, target2);
    }
}

/// <summary>
/// battle_uid is a four-byte int here, so its width on the wire follows this field's type, not the
/// ushort used elsewhere.
/// </summary>
public class fcPacket_SetBattleLocationPointReq : fcPacketBase
{
	public long		tmp1;
	public short	tmp2;
	public int		battle_uid;

	public fcPacket_SetBattleLocationPointReq()
	{
		type			= (ushort)fcPacketType.Packet_SetBattleLocationPointReq;
	}

    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		Serialize(stream, battle_uid);
    }
}

/// <summary>
/// Reads team_id before battle_uid, both as four-byte ints.
/// </summary>
public class fcPacket_SetBattleLocationPointAck : fcPacketBase
{
	public long		tmp1;
	public int		team_id;
	public int		battle_uid;

	public fcPacket_SetBattleLocationPointAck()
	{
		type			= (ushort)fcPacketType.Packet_SetBattleLocationPointAck;
	}

    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp1 = Deserialize(stream, tmp1);
		team_id = Deserialize(stream, team_id);
		battle_uid = Deserialize(stream, battle_uid);

        return stream.p_readable_size;
    }
}

/************************************PtToPt*********************************/
public class fcPacket_GetCommunityGatewayInfoReq : fcPacketBase
{
	/// <summary>
	/// Community packets start with a four-byte uint rather than the long and short prefix used by
	/// the battle requests.
	/// </summary>
	public uint		tmp;

	public fcPacket_GetCommunityGatewayInfoReq()
	{
		type			= (ushort)fcPacketType.Packet_GetCommunityGatewayInfoReq;
	}

    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, tmp);
    }
}

/// <summary>
/// The layout after the header is uint, byte result, char array ip, then ushort port, so ip is read
/// before port even though port is declared first.
/// </summary>
public class fcPacket_GetCommunityGatewayInfoAck : fcPacketBase
{
	public uint		tmp;
	public byte		result;															
	public ushort	port;
	/// <summary>
	/// The preallocated buffer can be replaced, because the read below assigns Deserialize's
	/// returned array back to ip.
	/// </summary>
	public char[]	ip							= new char[257];
	//---------------------------------------------------------------------------------
	public fcPacket_GetCommunityGatewayInfoAck()
	{
		type			= (ushort)fcPacketType.Packet_GetCommunityGatewayInfoAck;
	}

    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        tmp = Deserialize(stream, tmp);
        result = Deserialize(stream, result);
        // The array returned here becomes the new ip, so code holding the old array reference does
        // not see the new characters.
        ip = Deserialize(stream, ip, -1);
        port = Deserialize(stream, port);

        return stream.p_readable_size;
    }
}


/// <summary>
/// Registers an account under a text-named group. The fixed-size char buffers hold the name and the
/// old and new group, and the write order below matches the declaration order.
/// </summary>
public class fcPacket_RegisterToStringGroupReq : fcPacketBase
{
	public int		game_id;
	public int		world_no;										
	public int		group_type;
	public ulong	account_no;
	public char[]	name				= new char[13];
	public char[]	old_group			= new char[25];
	public bool		move;
	public char[]	group				= new char[25];
	public byte		group_no;
	public bool		numbering;
	public bool 	enable_notification;

	//---------------------------------------------------------------------------------
	public fcPacket_RegisterToStringGroupReq()
	{
		type			= (ushort)fcPacketType.Packet_RegisterToStringGroupReq;
	}
    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, game_id);
		Serialize(stream, world_no);
		Serialize(stream, group_type);
		Serialize(stream, account_no);
		// Char arrays go through the overload with a -1 argument, as every char array in this file
		// does; reads must use the same overload to stay aligned.
		Serialize(stream, name, -1);
		Serialize(stream, old_group, -1);
		Serialize(stream, move);
		Serialize(stream, group, -1);
		Serialize(stream, group_no);
		Serialize(stream, numbering);
		Serialize(stream, enable_notification);
    }
}

/// <summary>
/// Reply to the string-group registration. It mirrors the request's fields, adds a result code in
/// front and an int count before the last flag.
/// </summary>
public class fcPacket_RegisterToStringGroupAck : fcPacketBase
{
	/// <summary>
	/// Result codes carried in the byte result field; 0 is success and the others run up to 4.
	/// </summary>
	public enum result_type
	{
		success						= 0,
		invalid_account				= 1,
		no_community_server			= 2,
		failed_to_register_to_community	= 3,
		max_count					= 4,
	}

	public byte		result;
	public int		game_id;
	public int		world_no;									
	public int		group_type;
	public ulong	account_no;

	public char[]	name				= new char[13];
	public char[]	old_group			= new char[25];
	public bool		move;
	public char[]	group				= new char[25];
	public byte		group_no;

	public int		count;
	public bool		enable_notification;

	//---------------------------------------------------------------------------------
	public fcPacket_RegisterToStringGroupAck()
	{
		type			= (ushort)fcPacketType.Packet_RegisterToStringGroupAck;
	}

    /// <summary>
    /// Reads in the same order as the request writes, with result first, then count inserted
    /// between group_no and enable_notification.
    /// </summary>
    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        result = Deserialize(stream, result);
		game_id = Deserialize(stream, game_id);
		world_no = Deserialize(stream, world_no);
		group_type = Deserialize(stream, group_type);
		account_no = Deserialize(stream, account_no);
		// Each char array read returns a new array that replaces the preallocated buffer.
		name = Deserialize(stream, name, -1);
		old_group = Deserialize(stream, old_group, -1);
		move = Deserialize(stream, move);
		group = Deserialize(stream, group, -1);
		group_no = Deserialize(stream, group_no);
		// Four-byte count read after the one-byte group_no; reading it earlier would consume bytes
		// meant for the group fields.
		count = Deserialize(stream, count);
		enable_notification = Deserialize(stream, enable_notification);

        return stream.p_readable_size;
    }
}


/// <summary>
/// Same registration as the string-group request, but the group is an eight-byte long and
/// old_group, move, group_no and numbering are absent.
/// </summary>
public class fcPacket_RegisterToScalarGroupReq : fcPacketBase
{
	public int			game_id;
	public int			world_no;									
	public int			group_type;
	public ulong		account_no;
	public char[]		name			= new char[13];

	public long 		group;
	public bool 		enable_notification;

	public fcPacket_RegisterToScalarGroupReq()
	{
		type			= (ushort)fcPacketType.Packet_RegisterToScalarGroupReq;
	}
    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, game_id);
		Serialize(stream, world_no);
		Serialize(stream, group_type);
		Serialize(stream, account_no);
		Serialize(stream, name, -1);
		Serialize(stream, group);
		Serialize(stream, enable_notification);
    }
}

/// <summary>
/// Reply to the scalar-group registration: result byte, ids, account, name, long group, count and
/// flag, in that order.
/// </summary>
public class fcPacket_RegisterToScalarGroupAck : fcPacketBase
{
	/// <summary>
	/// Declared private, so these codes cannot be referenced outside this class.
	/// </summary>
	private enum result_type
	{
		success						= 0,
		invalid_account				= 1,
		no_community_server			= 2,
		failed_to_register_to_community	= 3,
	}

	public byte			result;
	public int			game_id;
	public int			world_no;									
	public int			group_type;
	public ulong		account_no;
	public char[]		name			= new char[13];

	public long 		group;

	public int			count;
	public bool 		enable_notification;

	public fcPacket_RegisterToScalarGroupAck()
	{
		type			= (ushort)fcPacketType.Packet_RegisterToScalarGroupAck;
	}
    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        result = Deserialize(stream, result);
		game_id = Deserialize(stream, game_id);
		world_no = Deserialize(stream, world_no);
		group_type = Deserialize(stream, group_type);
		account_no = Deserialize(stream, account_no);
		name = Deserialize(stream, name, -1);
		group = Deserialize(stream, group);
		count = Deserialize(stream, count);
		enable_notification = Deserialize(stream, enable_notification);

        return stream.p_readable_size;
    }
}

/// <summary>
/// Notification that an account joined a text-named group. It begins with a two-byte community_no,
/// and the group text is read before account_no.
/// </summary>
public class fcPacket_NotifyRegisteredToStringGroupAck : fcPacketBase
{
	public short		community_no;
	public int			game_id;
	public int			world_no;									
	public int			group_type;
	public char[]		group			= new char[25];
	public ulong		account_no;
	public char[]		name			= new char[13];
	public fcPacket_NotifyRegisteredToStringGroupAck()
	{
		type			= (ushort)fcPacketType.Packet_NotifyRegisteredToStringGroupAck;
	}

    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        community_no = Deserialize(stream, community_no);
		game_id = Deserialize(stream, game_id);
		world_no = Deserialize(stream, world_no);
		group_type = Deserialize(stream, group_type);
		group = Deserialize(stream, group, -1);
		account_no = Deserialize(stream, account_no);
		name = Deserialize(stream, name, -1);

        return stream.p_readable_size;
    }
}

/// <summary>
/// Scalar counterpart of the notification above; group is an eight-byte long read in the same
/// position the char array takes there.
/// </summary>
public class fcPacket_NotifyRegisteredToScalarGroupAck : fcPacketBase
{
	public short		community_no;
	public int			game_id;
	public int			world_no;									
	public int			group_type;
	public long 		group;
	public ulong		account_no;
	public char[]		name			= new char[13];

	public fcPacket_NotifyRegisteredToScalarGroupAck()
	{
		type			= (ushort)fcPacketType.Packet_NotifyRegisteredToScalarGroupAck;
	}

    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        community_no = Deserialize(stream, community_no);
		game_id = Deserialize(stream, game_id);
		world_no = Deserialize(stream, world_no);
		group_type = Deserialize(stream, group_type);
		group = Deserialize(stream, group);
		account_no = Deserialize(stream, account_no);
		name = Deserialize(stream, name, -1);

        return stream.p_readable_size;
    }
}

/// <summary>
/// Same layout as the registration notification for text-named groups, distinguished only by its
/// type code.
/// </summary>
public class fcPacket_NotifyUnregisteredFromStringGroupAck : fcPacketBase
{
	public short		community_no;
	public int			game_id;
	public int			world_no;									
	public int			group_type;
	public char[]		group			= new char[25];
	public ulong		account_no;
	public char[]		name			= new char[13];

	public fcPacket_NotifyUnregisteredFromStringGroupAck()
	{
		type			= (ushort)fcPacketType.Packet_NotifyUnregisteredFromStringGroupAck;
	}

    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        community_no = Deserialize(stream, community_no);
		game_id = Deserialize(stream, game_id);
		world_no = Deserialize(stream, world_no);
		group_type = Deserialize(stream, group_type);
		group = Deserialize(stream, group, -1);
		account_no = Deserialize(stream, account_no);
		name = Deserialize(stream, name, -1);

        return stream.p_readable_size;
    }
}

/// <summary>
/// Same layout as the scalar registration notification, distinguished only by its type code.
/// </summary>
public class fcPacket_NotifyUnregisteredFromScalarGroupAck : fcPacketBase
{
	public short		community_no;
	public int			game_id;
	public int			world_no;									
	public int			group_type;
	public long 		group;
	public ulong		account_no;
	public char[]		name			= new char[13];

	public fcPacket_NotifyUnregisteredFromScalarGroupAck()
	{
		type			= (ushort)fcPacketType.Packet_NotifyUnregisteredFromScalarGroupAck;
	}

    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        community_no = Deserialize(stream, community_no);
		game_id = Deserialize(stream, game_id);
		world_no = Deserialize(stream, world_no);
		group_type = Deserialize(stream, group_type);
		group = Deserialize(stream, group);
		account_no = Deserialize(stream, account_no);
		name = Deserialize(stream, name, -1);

        return stream.p_readable_size;
    }
}


/// <summary>
/// Toggles notification for a text-named group. The write order differs from the declaration order,
/// because group is sent before account_no.
/// </summary>
public class fcPacket_EnableNotificationToStringGroupReq : fcPacketBase
{
	public int			game_id;
	public int			world_no;									
	public int			group_type;
	public ulong		account_no;
	public char[]		group			= new char[25];
	public bool			enable_notification;

	public fcPacket_EnableNotificationToStringGroupReq()
	{
		type			= (ushort)fcPacketType.Packet_EnableNotificationToStringGroupReq;
	}
    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, game_id);
		Serialize(stream, world_no);
		Serialize(stream, group_type);
		// group is written ahead of account_no even though it is declared after it; the wire
		// follows this method, not the field list.
		Serialize(stream, group, -1);
		Serialize(stream, account_no);
		Serialize(stream, enable_notification);
    }
}

/// <summary>
/// Result codes for the notification toggle reach 4, one more than the registration result types.
/// </summary>
public class fcPacket_EnableNotificationToStringGroupAck : fcPacketBase
{
	public enum result_type
	{
		success						= 0,
		invalid_account				= 1,
		no_community_server			= 2,
		failed_to_enable_to_community	= 3,
		failed_to_enable_to_community_gateway = 4,
	}

	public byte			result;
	public int			game_id;
	public int			world_no;									
	public int			group_type;
	
	public ulong		account_no;
	public char[]		group			= new char[25];
	public bool			enable_notification;

	//---------------------------------------------------------------------------------
	public fcPacket_EnableNotificationToStringGroupAck()
	{
		type			= (ushort)fcPacketType.Packet_EnableNotificationToStringGroupAck;
	}

    protected override int _ByteToPacket(byte[] data)
    {       
        fcByteStream stream = new fcByteStream(data);
        
        Deserialize(stream);
        result = Deserialize(stream, result);
		game_id = Deserialize(stream, game_id);
		world_no = Deserialize(stream, world_no);
		group_type = Deserialize(stream, group_type);
		// Reads group before account_no, matching the order its request writes them.
		group = Deserialize(stream, group, -1);
		account_no = Deserialize(stream, account_no);
		enable_notification = Deserialize(stream, enable_notification);

        return stream.p_readable_size;
    }
}

/// <summary>
/// Scalar version of the notification toggle. The long group precedes account_no, matching the
/// declaration order.
/// </summary>
public class fcPacket_EnableNotificationToScalarGroupReq : fcPacketBase
{
	public int			game_id;
	public int			world_no;									
	public int			group_type;
	public long			group;
	public ulong		account_no;
	public bool			enable_notification;

	public fcPacket_EnableNotificationToScalarGroupReq()
	{
		type			= (ushort)fcPacketType.Packet_EnableNotificationToScalarGroupReq;
	}
    protected override void _PacketToByte(fcByteStream stream)
    {
		Serialize(stream, game_id);
		Serialize(stream, world_no);
		Serialize(stream, group_type);
		Serialize(stream, group);
		Serialize(stream, account_no);
		Serialize(stream, enable_notification);
    }
}
