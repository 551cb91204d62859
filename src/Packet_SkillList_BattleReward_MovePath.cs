/*
 * Five acknowledgement packet classes turn received byte arrays into typed fields: a skill timing
 * list, battle gold rewards, a gold breakdown by source, an experience breakdown, and a move path.
 * Each constructor sets its PTYPE. Each _ByteToPacket override wraps the data in an fcByteStream
 * and lets the base Deserialize read first. It then reads its own fields in declaration order,
 * followed, where a list exists, by a byte count and that many entries.
 */
#region PACKET MESSAGES

public class fcPacket_SkillListInfoAck : fcPacketBase
{
	public fcPacket_SkillListInfoAck()
	{
		type = PTYPE.CS_UPGRADE_SKILL_LIST_ACK;
	}

	public long tmp1;
	public byte info_count;
	/// <summary>
	/// Preallocated for 20 entries, but a parse fills only the first info_count slots, so readers
	/// should loop to info_count rather than to Length.
	/// </summary>
	public SkillTimeInfo[] skill_list = new SkillTimeInfo[20];

	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream bs = new fcByteStream(data);
		// The base read must come first so the stream position sits past it before the packet's
		// own fields are read.
		Deserialize(bs);

		// Fields are read in wire order, and reordering these assignments would misalign every
		// later value.
		tmp1 = Deserialize(bs, tmp1);
		info_count = Deserialize(bs, info_count);
		// info_count is a byte, so it is at most 255. A count of 25 exceeds 20 and replaces the
		// array with a 25-slot one, while a count up to 20 reuses the existing array.
		if (info_count > skill_list.Length)
			skill_list = new SkillTimeInfo[info_count];
		for (int i = 0; i < info_count; i++)
		{
			// Each slot gets a fresh object before its own Deserialize advances the shared stream.
			skill_list[i] = new SkillTimeInfo();
			skill_list[i].Deserialize(bs);
		}


		return bs.p_readable_size;
	}
}

public class fcPacket_BattleRewardAck : fcPacketBase
{
	public fcPacket_BattleRewardAck()
	{
		type = PTYPE.CS_BATTLE_REWARD_ACK;
	}

	public long tmp1;
	public int total_gold;
	public int reward_gold;
	public int battle_uid;
	public float normal_play_time;
	public byte info_count;
	public RewardDataInfo[] reward_list = new RewardDataInfo[20];

	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream bs = new fcByteStream(data);
		Deserialize(bs);

		tmp1 = Deserialize(bs, tmp1);
		total_gold = Deserialize(bs, total_gold);
		reward_gold = Deserialize(bs, reward_gold);
		battle_uid = Deserialize(bs, battle_uid);
		normal_play_time = Deserialize(bs, normal_play_time);
		info_count = Deserialize(bs, info_count);
		// Same grow-only rule as the skill list: the array is replaced only when the count exceeds
		// its current length.
		if (info_count > reward_list.Length)
			reward_list = new RewardDataInfo[info_count];
		for (int i = 0; i < info_count; i++)
		{
			reward_list[i] = new RewardDataInfo();
			reward_list[i].Deserialize(bs);
		}


		return bs.p_readable_size;
	}
}

public class fcPacket_BattleRewardListAck : fcPacketBase
{
	public fcPacket_BattleRewardListAck()
	{
		type = PTYPE.CS_BATTLE_REWARD_LIST_ACK;
	}

	public long tmp1;
	public byte reward_type;
	public int total_gold;
	public int buff_gold;
	public int sector_gold;
	public int grade_gold;
	public int event_gold;
	public int guild_skill_gold;
	public float normal_play_time;
	public byte info_count;
	public RewardDataInfo[] reward_list = new RewardDataInfo[20];

	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream bs = new fcByteStream(data);
		Deserialize(bs);

		tmp1 = Deserialize(bs, tmp1);
		// Unlike the single-reward packet, this one reads a reward_type byte before total_gold,
		// and then gold split by source.
		reward_type = Deserialize(bs, reward_type);
		total_gold = Deserialize(bs, total_gold);
		buff_gold = Deserialize(bs, buff_gold);
		sector_gold = Deserialize(bs, sector_gold);
		grade_gold = Deserialize(bs, grade_gold);
		event_gold = Deserialize(bs, event_gold);
		guild_skill_gold = Deserialize(bs, guild_skill_gold);
		normal_play_time = Deserialize(bs, normal_play_time);
		info_count = Deserialize(bs, info_count);
		if (info_count > reward_list.Length)
			reward_list = new RewardDataInfo[info_count];
		for (int i = 0; i < info_count; i++)
		{
			reward_list[i] = new RewardDataInfo();
			reward_list[i].Deserialize(bs);
		}


		return bs.p_readable_size;
	}
}

public class fcPacket_BattleRewardExpAck : fcPacketBase
{
	public fcPacket_BattleRewardExpAck()
	{
		type = PTYPE.CS_BATTLE_REWARD_EXP_ACK;
	}

	public long tmp1;
	public int sector_exp;
	public int buff_exp;
	public int event_exp;
	public int guild_skill_exp;
	public int player_skill_exp;

	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream bs = new fcByteStream(data);
		Deserialize(bs);

		// No list follows, so the packet ends after these five experience values.
		tmp1 = Deserialize(bs, tmp1);
		sector_exp = Deserialize(bs, sector_exp);
		buff_exp = Deserialize(bs, buff_exp);
		event_exp = Deserialize(bs, event_exp);
		guild_skill_exp = Deserialize(bs, guild_skill_exp);
		player_skill_exp = Deserialize(bs, player_skill_exp);


		return bs.p_readable_size;
	}
}

public class fcPacket_MovePathAck : fcPacketBase
{
	public fcPacket_MovePathAck()
	{
		type = PTYPE.CS_MOVE_PATH_ACK;
	}

	public long tmp1;
	public ushort battle_uid;
	public bool is_start;
	public byte info_count;
	public MovePosInfo[] pos_list = new MovePosInfo[20];

	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream bs = new fcByteStream(data);
		Deserialize(bs);

		tmp1 = Deserialize(bs, tmp1);
		battle_uid = Deserialize(bs, battle_uid);
		// Here battle_uid is a ushort and is_start sits between it and the count, so this layout
		// differs from the reward packets.
		is_start = Deserialize(bs, is_start);
		info_count = Deserialize(bs, info_count);
		// Same grow-only rule: only a count above the current length allocates a new array.
		if (info_count > pos_list.Length)
			pos_list = new MovePosInfo[info_count];
		for (int i = 0; i < info_count; i++)
		{
			pos_list[i] = new MovePosInfo();
			pos_list[i].Deserialize(bs);
		}


		return bs.p_readable_size;
	}
}

#endregion
