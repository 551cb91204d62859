/*
 * Parses the reward acknowledgment. After the base part and tmp1, it reads nine Int32 fields in
 * declaration order, from ranking_type to carat.
 */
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
        type = (ushort)PacketType.GC_PLAYER_REWARD_ACK;
    }

    protected override Int32 _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);
        Deserialize(packet);
        /* 필요한 패킷 구조체 변수 할당 */
        tmp1 = Deserialize(packet, tmp1);
        // The read order matches the declarations, so a new field must be added at the same
        // position in both places to stay aligned with the sender.
        ranking_type = Deserialize(packet, ranking_type);
        ranking = Deserialize(packet, ranking);
        total_join_count = Deserialize(packet, total_join_count);
        next_reward_time_seconds = Deserialize(packet, next_reward_time_seconds);
        gamepoint_type = Deserialize(packet, gamepoint_type);
        point_count = Deserialize(packet, point_count);
        item_key = Deserialize(packet, item_key);
        item_count = Deserialize(packet, item_count);
        carat = Deserialize(packet, carat);

        return packet.p_readable_size;
    }
}
