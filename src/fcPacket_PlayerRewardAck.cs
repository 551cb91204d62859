using System;
using PacketInfoRoute;

// 보상 수령
public class fcPacket_PlayerRewardAck : fcPacketBase
{
    public UInt64 tmp1;
    public Int32 ranking_type;
    public Int32 ranking;
    public Int32 total_join_count;
    public Int32 next_reward_time_seconds;
    public Int32 gamepoint_type;
    public Int32 point_count;
    public Int32 item_key;
    public Int32 item_count;
    public Int32 carat;

    public fcPacket_PlayerRewardAck()
    {
        type = (UInt32)PacketType.GC_PLAYER_REWARD_ACK;
    }

    protected override Int32 _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);
        // The base part of the packet is read first, and after it every field is read as an
        // explicitly typed value in the order it is declared.
        Deserialize(packet);
        /* 필요한 패킷 구조체 변수 할당 */
        tmp1 = Deserialize<UInt64>(packet, tmp1);
        ranking_type = Deserialize<Int32>(packet, ranking_type);
        ranking = Deserialize<Int32>(packet, ranking);
        total_join_count = Deserialize<Int32>(packet, total_join_count);
        next_reward_time_seconds = Deserialize<Int32>(packet, next_reward_time_seconds);
        gamepoint_type = Deserialize<Int32>(packet, gamepoint_type);
        point_count = Deserialize<Int32>(packet, point_count);
        item_key = Deserialize<Int32>(packet, item_key);
        item_count = Deserialize<Int32>(packet, item_count);
        carat = Deserialize<Int32>(packet, carat);

        return packet.p_readable_size;
    }
}
