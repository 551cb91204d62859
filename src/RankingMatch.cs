/*
 * Covers ranking-match messages. The requests start a match, fetch or refresh match info, update
 * deck info, fetch history, remove the cool-time and claim a reward. The replies carry match info,
 * deck and cool-time results, history, the two matched players and the match result. Requests
 * write tmp1, tmp2 and any body in _PacketToByte. Replies read the base part and tmp1, then record
 * arrays whose counts are fixed in the loops: 4 candidates, 10 history entries and 2 players, with
 * 10 deck entries going out.
 */
using PacketInfoRoute;
using System;

//< @brief 랭킹전 매칭 시작 요청
public class fcPacket_StartRankingMatchReq : fcPacketBase
{
    public Int64 						tmp1;
	public Int16 						tmp2;
	public Int32						mission_key;
	public Int32						rank;

    public fcPacket_StartRankingMatchReq()
    {
        type = (ushort)PacketType.CG_RANKING_MATCH_START_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        // mission_key and rank are written as Int32 values after the Int64/Int16 header.
        Serialize(stream, tmp1); Serialize(stream, tmp2); Serialize(stream, mission_key); Serialize(stream, rank);
    }
}

//< @brief 랭킹전 정보 요청
public class fcPacket_GetRankingMatchInfoReq : fcPacketBase
{
    public UInt64 tmp1;
    public Int16 tmp2;

    public fcPacket_GetRankingMatchInfoReq()
    {
        type = (ushort)PacketType.CG_RANKING_MATCH_INFO_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);Serialize(stream, tmp2);
    }
}

//< @brief 랭킹전 정보 응답
public class fcPacket_GetRankingMatchInfoAck : fcPacketBase
{
    public UInt64 							tmp1;
    public bool 							is_rewarded;
    public Int32 							next_reward_time_seconds;
    public Int32 							candidate_count;
    public bool 							start;
    public bool 							end;
    public RankingMatchCandidateInfo[] 		candidates;

    public fcPacket_GetRankingMatchInfoAck()
    {
        type = (ushort)PacketType.GC_RANKING_MATCH_INFO_ACK;
        // There are exactly four slots, and the parse loop fills all four whatever candidate_count
        // says.
        candidates = new RankingMatchCandidateInfo[4];
    }

    protected override Int32 _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet,tmp1);
        is_rewarded = Deserialize(packet, is_rewarded);
        next_reward_time_seconds = Deserialize(packet, next_reward_time_seconds);
        // candidate_count does not bound the loop, so four records are always read. A count of 2
        // still consumes four records, which means the sender must always supply four.
        candidate_count = Deserialize(packet, candidate_count);

        for(int i = 0; i < 4; i++)
        {
            candidates[i] = new RankingMatchCandidateInfo();
            candidates[i].Deserialize(packet);
        }
        // start and end come after the candidate records. In the list packets of this document
        // they instead come before the count.
        start = Deserialize(packet, start);
        end = Deserialize(packet, end);

        return packet.p_readable_size;
    }
}

//< @brief 매칭 대상 갱신 요청
public class fcPacket_RefreshRankingMatchInfoReq : fcPacketBase
{
    public UInt64 tmp1;
    public Int16 tmp2;

    public fcPacket_RefreshRankingMatchInfoReq()
    {
        type = (ushort)PacketType.CG_RANKING_MATCH_CANDIDATE_REFRESH_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);Serialize(stream, tmp2);
    }
}

//< @brief 덱 정보 업데이트 요청
public class fcPacket_UpdateRankingMatchDeckInfoReq : fcPacketBase
{
    public UInt64 tmp1;
    public Int16 tmp2;
    public SkillStoneDeckInfo[] deck_info;
    public UInt16 item_deck_type;

    public fcPacket_UpdateRankingMatchDeckInfoReq()
    {
        type = (ushort)PacketType.CG_RANKING_MATCH_UPDATE_DECK_INFO_REQ;
        // Ten deck entries are created up front so _PacketToByte can call Serialize on each one.
        // Setting an element to null would make that call throw a NullReferenceException.
        deck_info = new SkillStoneDeckInfo[10];
        for(int i = 0; i< 10; i++)
        {
            deck_info[i] = new SkillStoneDeckInfo();
        }
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);Serialize(stream, tmp2);
        for(int i = 0; i < 10; i++)
        {
            deck_info[i].Serialize(stream);
        }
        // item_deck_type is written after all ten deck records.
        Serialize(stream, item_deck_type);
    }
}

//< @brief 덱 정보 업데이트 응답
public class fcPacket_UpdateRankingMatchDeckInfoAck : fcPacketBase
{
    public enum result_type : int
	{
		/// <summary>
		/// Only success is named, so any other byte value of result has no name here.
		/// </summary>
		success = 0,
	};

    public UInt64 							tmp1;
    public byte 							result;

    public fcPacket_UpdateRankingMatchDeckInfoAck()
    {
        type = (ushort)PacketType.GC_RANKING_MATCH_UPDATE_DECK_INFO_ACK;
    }

    protected override Int32 _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet, tmp1);
        result = Deserialize(packet, result);

        return packet.p_readable_size;
    }
}

//< @brief 전적 정보 요청
public class fcPacket_GetRankingMatchHistoryReq : fcPacketBase
{
    public UInt64 tmp1;
    public Int16 tmp2;

    public fcPacket_GetRankingMatchHistoryReq()
    {
        type = (ushort)PacketType.CG_RANKING_MATCH_HISTORY_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);Serialize(stream, tmp2);
    }
}

//< @brief 전적 정보 응답
public class fcPacket_GetRankingMatchHistoryAck : fcPacketBase
{
    public UInt64 								tmp1;
    public Int32 								history_count;
    public bool 								start;
    public bool 								end;
    /// <summary>
    /// Ten slots are allocated with the field, and the loop replaces every slot with a new record
    /// on each parse.
    /// </summary>
    public RankingMatchHistoryInfo[] 			history = new RankingMatchHistoryInfo[10];

    public fcPacket_GetRankingMatchHistoryAck()
    {
        type = (ushort)PacketType.GC_RANKING_MATCH_HISTORY_ACK;
    }

    protected override Int32 _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize (packet,tmp1);
        // history_count does not bound the loop, so all ten records are read. A count of 3 still
        // consumes ten.
        history_count = Deserialize(packet, history_count);
        for (int i = 0; i < 10; i++)
        {
            history[i] = new RankingMatchHistoryInfo();
            history[i].Deserialize(packet);
        }
        start = Deserialize(packet, start);
        end = Deserialize(packet, end);

        return packet.p_readable_size;
    }
}
//< @brief 랭킹전 쿨타임 제거 요청
public class fcPacket_RemoveRankingMatchCooltimeReq : fcPacketBase
{
    public UInt64 tmp1;
    public Int16 tmp2;

    public fcPacket_RemoveRankingMatchCooltimeReq()
    {
        type = (ushort)PacketType.CG_RANKING_MATCH_REMOVE_COOLTIME_REQ;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);Serialize(stream, tmp2);
    }
}

//< @brief 랭킹전 쿨타임 제거 응답
public class fcPacket_RemoveRankingMatchCooltimeAck : fcPacketBase
{
    public enum result_type : int
	{
		success = 0,
	};

    public UInt64 							tmp1;
    public byte 							result;

    public fcPacket_RemoveRankingMatchCooltimeAck()
    {
        type = (ushort)PacketType.GC_RANKING_MATCH_REMOVE_COOLTIME_ACK;
    }

    protected override Int32 _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet,tmp1);
        result = Deserialize(packet, result);

        return packet.p_readable_size;
    }
}

//< @brief 랭킹전 매칭완료시 캐릭터 정보 전송
public class fcPacket_RankingMatchCharacterListAck : fcPacketBase
{
    public UInt64 									tmp1;
    public RankingMatchPlayer[] 					players;

    public fcPacket_RankingMatchCharacterListAck()
    {
        type = (ushort)PacketType.GC_RANKING_MATCH_CHARACTER_LIST_ACK;
        // Two slots, which the loop fills with a fresh RankingMatchPlayer on each parse, dropping
        // any earlier instances.
        players = new RankingMatchPlayer[2];
    }

    protected override Int32 _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet,tmp1);
        for(int i = 0; i < 2; i++)
        {
            players[i] = new RankingMatchPlayer();
            players[i].Deserialize(packet);
        }

        return packet.p_readable_size;
    }
}
//< @brief 랭킹전 승패 결과 전송
public class fcPacket_RankingMatchResultAck : fcPacketBase
{
    public UInt64 							tmp1;
    public bool 							win;
    public Int32 							before_player_rank;
    public Int32 							after_player_rank;
    public Int32 							before_opponent_rank;
    public Int32 							after_opponent_rank;

    public fcPacket_RankingMatchResultAck()
    {
        type = (ushort)PacketType.GC_RANKING_MATCH_RESULT_ACK;
    }

    protected override Int32 _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        Deserialize(packet);
        tmp1 = Deserialize(packet,tmp1);
        // Ranks arrive as before/after pairs, first for the player and then for the opponent. The
        // change is after minus before, so before 120 and after 95 gives -25.
        win = Deserialize(packet, win);
        before_player_rank = Deserialize(packet, before_player_rank);
        after_player_rank = Deserialize(packet, after_player_rank);
        before_opponent_rank = Deserialize(packet, before_opponent_rank);
        after_opponent_rank = Deserialize(packet, after_opponent_rank);

        return packet.p_readable_size;
    }
}

//< @brief 보상획득 요청
public class fcPacket_RankingMatchRewardReq : fcPacketBase
{
    public UInt64 tmp1;
    public Int16 tmp2;
    public fcPacket_RankingMatchRewardReq()
    {
        type = (ushort)PacketType.GC_RANKING_MATCH_REWARD_REQ;
    }

    /// <summary>
    /// Sends only the two header fields; there is no body.
    /// </summary>
    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
    }
}
