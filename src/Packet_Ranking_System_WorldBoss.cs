	/// <summary>
	/// Defines the wire layouts for player info change, ranking, endless score, raid and party
	/// skip, review, combination timer and world boss messages. Request classes override
	/// _PacketToByte and append their fields to a stream in a fixed order. Acknowledgement classes
	/// override _ByteToPacket. Each one wraps the raw bytes in an fcByteStream, lets the base
	/// Deserialize(stream) consume its part first, then reads its own fields in sequence and
	/// returns the stream's p_readable_size. Every class sets its type code in its constructor, and
	/// it is the order of calls in each read or write method, not the declaration order, that must
	/// match the peer.
	/// </summary>
	public class fcPacket_PlayerInfoChangeAck : fcPacketBase
	{
		/// <summary>
		/// Values to compare against the byte result field. They are not contiguous, so 1 or any
		/// other unlisted value has no name here.
		/// </summary>
		public enum result_type
		{
			success                        = 0,
			already_exist                  = 2,
			name_filtered                  = 100,
		};

		public fcPacket_PlayerInfoChangeAck()
		{
			// Constructors store the message's fcPacketType code, cast to ushort, in the inherited
			// type field; each class below does the same with its own code.
			type = (ushort)fcPacketType.Packet_PlayerInfoChangeAck;
		}

		public ulong                             tmp1;
		public byte                              result;
		public byte                              change_type;
		public bool                              sex;
		/// <summary>
		/// The sizes 13, 19 and 11 are only initial allocations; _ByteToPacket passes each array to
		/// Deserialize and keeps whatever array comes back.
		/// </summary>
		public char[]                            nickname = new char[13];
		public char[]                            guildname = new char[19];
		public char[]                            nation_code = new char[11];

		protected override int _ByteToPacket(byte[] data) {
			fcByteStream stream = new fcByteStream(data);

			// The base-class read must come first, because every field read after it continues
			// from where it leaves the stream.
			Deserialize(stream);

			tmp1                                     = Deserialize(stream, tmp1);
			result                                   = Deserialize(stream, result);
			change_type		                         = Deserialize(stream, change_type);
			nickname                                 = Deserialize(stream, nickname);
			guildname                                = Deserialize(stream, guildname);
			nation_code                              = Deserialize(stream, nation_code);
			// sex is declared before the names but read after them: these calls follow the wire
			// order and must not be rearranged to match the declarations.
			sex                                      = Deserialize(stream, sex);

			// Returns the stream's p_readable_size as it stands after the last field has been
			// read.
			return stream.p_readable_size;
		}
	};

public class fcPacket_GetPlayerRankingReq : fcPacketBase
	{
		public fcPacket_GetPlayerRankingReq()
		{
			type = (ushort)fcPacketType.Packet_GetPlayerRankingReq;
		}

		/// <summary>
		/// tmp1 and tmp2 lead every request in this file; they hold whatever the caller assigned,
		/// or zero if left untouched.
		/// </summary>
		public ulong                             tmp1;
		public short                             tmp2;
		public ulong                             ranking_player_no;

		/// <summary>
		/// Writes tmp1, tmp2 and then the player number. The receiver reads these by position, so
		/// adding or moving a field changes the layout for both sides.
		/// </summary>
		protected override void _PacketToByte( fcByteStream stream ) {

			Serialize(stream, tmp1);
			Serialize(stream, tmp2);
			Serialize(stream, ranking_player_no);

		}
	};

public class fcPacket_GetPlayerRankingAck : fcPacketBase
	{
		public fcPacket_GetPlayerRankingAck()
		{
			type = (ushort)fcPacketType.Packet_GetPlayerRankingAck;
		}

		public ulong                             tmp1;
		public ulong                             ranking_player_no;
		public int                               world_boss_ranking;
		public int                               world_boss_score;
		public int                               death_match_ranking;
		public int                               death_match_score;

		protected override int _ByteToPacket(byte[] data) {
			fcByteStream stream = new fcByteStream(data);

			Deserialize(stream);

			// Two rank and score pairs follow the player number: world boss first, then death
			// match, each as rank then score.
			tmp1                                     = Deserialize(stream, tmp1);
			ranking_player_no                        = Deserialize(stream, ranking_player_no);
			world_boss_ranking                       = Deserialize(stream, world_boss_ranking);
			world_boss_score                         = Deserialize(stream, world_boss_score);
			death_match_ranking                      = Deserialize(stream, death_match_ranking);
			death_match_score                        = Deserialize(stream, death_match_score);

			return stream.p_readable_size;
		}
	};

public class fcPacket_GetPlayerEndlessScoreReq : fcPacketBase
	{
		public fcPacket_GetPlayerEndlessScoreReq()
		{
			type = (ushort)fcPacketType.Packet_GetPlayerEndlessScoreReq;
		}

		public ulong                             tmp1;
		public short                             tmp2;
		public ulong                             score_player_no;

		/// <summary>
		/// Same three-field layout as the ranking request, with score_player_no in the last slot.
		/// </summary>
		protected override void _PacketToByte( fcByteStream stream ) {

			Serialize(stream, tmp1);
			Serialize(stream, tmp2);
			Serialize(stream, score_player_no);

		}
	};

public class fcPacket_GetPlayerEndlessScoreAck : fcPacketBase
	{
		public fcPacket_GetPlayerEndlessScoreAck()
		{
			type = (ushort)fcPacketType.Packet_GetPlayerEndlessScoreAck;
		}

		public ulong                             tmp1;
		public ulong                             score_player_no;
		public short                             step;
		public int                               clear_time_seconds;

		protected override int _ByteToPacket(byte[] data) {
			fcByteStream stream = new fcByteStream(data);

			Deserialize(stream);

			tmp1                                     = Deserialize(stream, tmp1);
			score_player_no                          = Deserialize(stream, score_player_no);
			// The Deserialize overload is chosen by the static type of the value passed, so
			// changing the type of step or clear_time_seconds changes what is read from the
			// stream.
			step                                     = Deserialize(stream, step);
			clear_time_seconds                       = Deserialize(stream, clear_time_seconds);

			return stream.p_readable_size;
		}
	};


	public class fcPacket_RaidAndPartySkipListAck : fcPacketBase
	{
		public fcPacket_RaidAndPartySkipListAck()
		{
			type = (ushort)fcPacketType.Packet_RaidAndPartySkipListAck;
		}

		public ulong                             tmp1;
		public bool                              start;
		public bool                              end;
		public byte                              skip_info_cnt;
		/// <summary>
		/// Starts with 20 slots; _ByteToPacket replaces it only when a packet announces more
		/// entries than it can hold.
		/// </summary>
		public RaidAndPartySkipInfo[]            skip_info = new RaidAndPartySkipInfo[20];

		protected override int _ByteToPacket(byte[] data) {
			fcByteStream stream = new fcByteStream(data);

			Deserialize(stream);

			tmp1                                     = Deserialize(stream, tmp1);
			start                                    = Deserialize(stream, start);
			end                                      = Deserialize(stream, end);
			skip_info_cnt                            = Deserialize(stream, skip_info_cnt);
			// A count above the current length gets a fresh array of exactly that size; otherwise
			// the existing array is kept. For example, 25 entries yield a 25-slot array, while 3
			// entries reuse the 20-slot one with only indices 0 to 2 filled.
			if( skip_info.Length < skip_info_cnt )
			{
				skip_info = new RaidAndPartySkipInfo[skip_info_cnt];
			}
			// Only the first skip_info_cnt slots are written, each with a new object. Later slots
			// keep what they held before, which is null on a fresh packet, so readers must loop to
			// the count rather than to Length. A count of 0 reads no entries.
			for(int i=0; i<skip_info_cnt; ++i)
			{
				skip_info[i] = new RaidAndPartySkipInfo();
				skip_info[i].Deserialize(stream);
			}

			return stream.p_readable_size;
		}
	};

	public class fcPacket_RaidAndPartySkipReq : fcPacketBase
	{
		public fcPacket_RaidAndPartySkipReq()
		{
			type = (ushort)fcPacketType.Packet_RaidAndPartySkipReq;
		}

		public ulong                             tmp1;
		public short                             tmp2;
		public int                               mission_key;
		public byte                              request_consume;

		/// <summary>
		/// Writes the common tmp1 and tmp2, then mission_key and request_consume, in that order.
		/// </summary>
		protected override void _PacketToByte( fcByteStream stream ) {

			Serialize(stream, tmp1);
			Serialize(stream, tmp2);
			Serialize(stream, mission_key);
			Serialize(stream, request_consume);

		}
	};

	public class fcPacket_RaidAndPartySkipAck : fcPacketBase
	{
		public fcPacket_RaidAndPartySkipAck()
		{
			type = (ushort)fcPacketType.Packet_RaidAndPartySkipAck;
		}

		public ulong                             tmp1;
		/// <summary>
		/// Allocated once with the packet; _ByteToPacket fills this same object in place rather
		/// than replacing it.
		/// </summary>
		public RaidAndPartySkipInfo              skip_info = new RaidAndPartySkipInfo();

		protected override int _ByteToPacket(byte[] data) {
			fcByteStream stream = new fcByteStream(data);

			Deserialize(stream);

			tmp1                                     = Deserialize(stream, tmp1);
			// The nested type reads its own fields straight from the shared stream, so its layout
			// must stay in step with whatever follows tmp1 on the wire.
			skip_info.Deserialize(stream);

			return stream.p_readable_size;
		}
	};


	public class fcPacket_ReviewAck : fcPacketBase
	{
		public fcPacket_ReviewAck()
		{
			type = (ushort)fcPacketType.Packet_ReviewAck;
		}

		/// <summary>
		/// This acknowledgement carries nothing beyond the base part and tmp1.
		/// </summary>
		public ulong                             tmp1;

		protected override int _ByteToPacket(byte[] data) {
			fcByteStream stream = new fcByteStream(data);

			Deserialize(stream);

			tmp1                                     = Deserialize(stream, tmp1);

			return stream.p_readable_size;
		}
	};

	public class fcPacket_ReviewWriteReq : fcPacketBase
	{
		public fcPacket_ReviewWriteReq()
		{
			type = (ushort)fcPacketType.Packet_ReviewWriteReq;
		}

		public ulong                             tmp1;
		public short                             tmp2;
		/// <summary>
		/// is_ok is the only payload written after the common tmp1 and tmp2.
		/// </summary>
		public bool                              is_ok;

		protected override void _PacketToByte( fcByteStream stream ) {

			Serialize(stream, tmp1);
			Serialize(stream, tmp2);
			Serialize(stream, is_ok);

		}
	};

	public class fcPacket_ReviewWriteAck : fcPacketBase
	{
		public fcPacket_ReviewWriteAck()
		{
			type = (ushort)fcPacketType.Packet_ReviewWriteAck;
		}

		/// <summary>
		/// Same layout as fcPacket_ReviewAck, the base part plus tmp1; only the type code differs.
		/// </summary>
		public ulong                             tmp1;

		protected override int _ByteToPacket(byte[] data) {
			fcByteStream stream = new fcByteStream(data);

			Deserialize(stream);

			tmp1                                     = Deserialize(stream, tmp1);

			return stream.p_readable_size;
		}
	};

	public class fcPacket_CombinationRemainTimeListAck : fcPacketBase
	{
		public fcPacket_CombinationRemainTimeListAck()
		{
			type = (ushort)fcPacketType.Packet_CombinationRemainTimeListAck;
		}

		public ulong                             tmp1;
		public bool                              start;
		public bool                              end;
		public byte                              combination_info_cnt;
		public CombinationInfo[]                 combination_info_list = new CombinationInfo[20];

		protected override int _ByteToPacket(byte[] data) {
			fcByteStream stream = new fcByteStream(data);

			Deserialize(stream);

			tmp1                                     = Deserialize(stream, tmp1);
			start                                    = Deserialize(stream, start);
			end                                      = Deserialize(stream, end);
			combination_info_cnt                     = Deserialize(stream, combination_info_cnt);
			// Same growth rule as the skip list: 25 entries allocate 25 slots, while 3 entries
			// reuse the 20-slot array and fill indices 0 to 2.
			if( combination_info_list.Length < combination_info_cnt )
			{
				combination_info_list = new CombinationInfo[combination_info_cnt];
			}
			// Slots from combination_info_cnt upward are not touched, so use the count, not the
			// array length, when reading results.
			for(int i=0; i<combination_info_cnt; ++i)
			{
				combination_info_list[i] = new CombinationInfo();
				combination_info_list[i].Deserialize(stream);
			}

			return stream.p_readable_size;
		}
	};

public class fcPacket_GetWorldBossInfoReq : fcPacketBase
	{
		public fcPacket_GetWorldBossInfoReq()
		{
			type = (ushort)fcPacketType.Packet_GetWorldBossInfoReq;
		}

		public ulong                             tmp1;
		/// <summary>
		/// tmp2 is declared ushort in the world boss requests but short in the ranking, endless
		/// score, skip and review requests. Serialize is resolved by that static type.
		/// </summary>
		public ushort                            tmp2;

		protected override void _PacketToByte( fcByteStream stream ) {

			Serialize(stream, tmp1);
			Serialize(stream, tmp2);

		}
	};

public class fcPacket_GetWorldBossInfoAck : fcPacketBase
	{
		public fcPacket_GetWorldBossInfoAck()
		{
			type = (ushort)fcPacketType.Packet_GetWorldBossInfoAck;
		}

		public ulong                             tmp1;
		public byte                              world_boss_count;
		public uint                              all_rank;
		public uint                              all_participant;
		public uint                              before_all_rank;
		public uint                              before_all_participant;
		/// <summary>
		/// Always five slots; _ByteToPacket never resizes this array.
		/// </summary>
		public WorldBossInfo[]                   world_boss_info = new WorldBossInfo[5];

		protected override int _ByteToPacket(byte[] data) {
			fcByteStream stream = new fcByteStream(data);

			Deserialize(stream);

			tmp1                                     = Deserialize(stream, tmp1);
			// Exactly five entries are read every time, before world_boss_count. The count does
			// not control this loop and arrives only afterwards, so it does not say how many
			// entries were parsed.
			for(int i=0; i<5; ++i)
			{
				world_boss_info[i] = new WorldBossInfo();
				world_boss_info[i].Deserialize(stream);
			}
			// The rank and participant totals follow the count: the current pair first, then the
			// previous pair.
			world_boss_count                         = Deserialize(stream, world_boss_count);
			all_rank                                 = Deserialize(stream, all_rank);
			all_participant                          = Deserialize(stream, all_participant);
			before_all_rank                          = Deserialize(stream, before_all_rank);
			before_all_participant                   = Deserialize(stream, before_all_participant);

			return stream.p_readable_size;
		}
	};

public class fcPacket_GetPlayerWorldBossInfoAck : fcPacketBase
	{
		public fcPacket_GetPlayerWorldBossInfoAck()
		{
			type = (ushort)fcPacketType.Packet_GetPlayerWorldBossInfoAck;
		}

		public ulong                             tmp1;
		/// <summary>
		/// Allocated once with the packet and refilled in place by _ByteToPacket.
		/// </summary>
		public PlayerWorldBossInfo               info = new PlayerWorldBossInfo();

		protected override int _ByteToPacket(byte[] data) {
			fcByteStream stream = new fcByteStream(data);

			Deserialize(stream);

			tmp1                                     = Deserialize(stream, tmp1);
			info.Deserialize(stream);

			return stream.p_readable_size;
		}
	};

public class fcPacket_RequestWorldBossRewardReq : fcPacketBase
	{
		public fcPacket_RequestWorldBossRewardReq()
		{
			type = (ushort)fcPacketType.Packet_RequestWorldBossRewardReq;
		}

		public ulong                             tmp1;
		public ushort                            tmp2;

		protected override void _PacketToByte( fcByteStream stream ) {

			Serialize(stream, tmp1);
			Serialize(stream, tmp2);

		}
	};

public class fcPacket_RequestWorldBossRewardAck : fcPacketBase
	{
		public fcPacket_RequestWorldBossRewardAck()
		{
			type = (ushort)fcPacketType.Packet_RequestWorldBossRewardAck;
		}

		public ulong                             tmp1;
		public byte                              result;
		public int                               rank_point;
		public int                               rank_carat;
		public int                               ret_point;

		protected override int _ByteToPacket(byte[] data) {
			fcByteStream stream = new fcByteStream(data);

			Deserialize(stream);

			tmp1                                     = Deserialize(stream, tmp1);
			// result comes first, then rank_point, rank_carat and ret_point, all read in
			// declaration order.
			result                                   = Deserialize(stream, result);
			rank_point                               = Deserialize(stream, rank_point);
			rank_carat                               = Deserialize(stream, rank_carat);
			ret_point                                = Deserialize(stream, ret_point);

			return stream.p_readable_size;
		}
	};

public class fcPacket_RequestWorldBossRankingInfoReq : fcPacketBase
	{
		public fcPacket_RequestWorldBossRankingInfoReq()
		{
			type = (ushort)fcPacketType.Packet_RequestWorldBossRankingInfoReq;
		}

		public ulong                             tmp1;
		public ushort                            tmp2;
		/// <summary>
		/// ranking_type and page_no follow the common tmp1 and tmp2; page_no is written as a short.
		/// </summary>
		public byte                              ranking_type;
		public short                             page_no;

		protected override void _PacketToByte( fcByteStream stream ) {

			Serialize(stream, tmp1);
			Serialize(stream, tmp2);
			Serialize(stream, ranking_type);
			Serialize(stream, page_no);

		}
	};

public class fcPacket_RequestWorldBossRankingInfoAck : fcPacketBase
	{
		public fcPacket_RequestWorldBossRankingInfoAck()
		{
			type = (ushort)fcPacketType.Packet_RequestWorldBossRankingInfoAck;
		}

		public ulong                             tmp1;
		public bool                              start;
		public bool                              end;
		public byte                              ranking_type;
		/// <summary>
		/// total_count is an int read before the byte info_count. Only info_count governs how many
		/// entries are parsed from this packet.
		/// </summary>
		public int                               total_count;
		public byte                              info_count;
		public WorldBossRankingInfo[]            info = new WorldBossRankingInfo[20];

		protected override int _ByteToPacket(byte[] data) {
			fcByteStream stream = new fcByteStream(data);

			Deserialize(stream);

			tmp1                                     = Deserialize(stream, tmp1);
			start                                    = Deserialize(stream, start);
			end                                      = Deserialize(stream, end);
			ranking_type                             = Deserialize(stream, ranking_type);
			total_count                              = Deserialize(stream, total_count);
			info_count                               = Deserialize(stream, info_count);
			// The array grows only when needed: info_count 30 gives a 30-slot array, while
			// info_count 5 keeps the 20-slot one and fills indices 0 to 4. Because the count is a
			// byte, a single packet holds at most 255 entries.
			if( info.Length < info_count )
			{
				info = new WorldBossRankingInfo[info_count];
			}
			// Each parsed slot gets a new WorldBossRankingInfo; slots past info_count are left as
			// they were.
			for(int i=0; i<info_count; ++i)
			{
				info[i] = new WorldBossRankingInfo();
				info[i].Deserialize(stream);
			}

			return stream.p_readable_size;
		}
	};

/// <summary>
/// Same layout as the player ranking acknowledgement, but without the ranking_type byte between end
/// and total_count.
/// </summary>
public class fcPacket_RequestWorldBossGuildRankingInfoAck : fcPacketBase
	{
		public fcPacket_RequestWorldBossGuildRankingInfoAck()
		{
			type = (ushort)fcPacketType.Packet_RequestWorldBossGuildRankingInfoAck;
		}

		public ulong                             tmp1;
		public bool                              start;
		public bool                              end;
		public int                               total_count;
		public byte                              info_count;
		public WorldBossGuildRankingInfo[]       info = new WorldBossGuildRankingInfo[20];

		protected override int _ByteToPacket(byte[] data) {
			fcByteStream stream = new fcByteStream(data);

			Deserialize(stream);

			tmp1                                     = Deserialize(stream, tmp1);
			start                                    = Deserialize(stream, start);
			end                                      = Deserialize(stream, end);
			total_count                              = Deserialize(stream, total_count);
			info_count                               = Deserialize(stream, info_count);
			// Same grow-only rule as above. Readers should stop at info_count, since unread slots
			// stay null on a fresh packet.
			if( info.Length < info_count )
			{
				info = new WorldBossGuildRankingInfo[info_count];
			}
			for(int i=0; i<info_count; ++i)
			{
				info[i] = new WorldBossGuildRankingInfo();
				info[i].Deserialize(stream);
			}

			return stream.p_readable_size;
		}
	};
