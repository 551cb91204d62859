/*
 * Builds a request packet with ten fixed entry slots, counters and two flags, and writes them to a
 * byte stream in a fixed field order.
 */
using UnityEngine;

public class fcPacket_SetTrainingzoneHeroInfoReq : fcPacketBase
{
    public ulong tmp1;
    public ushort tmp2;
    public byte info_count;
    public int kill_count;
    public bool is_start;
    public bool is_end;
    public TrainingzoneHeroInfoData[] info_list = new TrainingzoneHeroInfoData[10];

    public fcPacket_SetTrainingzoneHeroInfoReq()
    {
        type = (ushort)fcPacketType.Packet_SetTrainingzoneHeroInfoReq;
        // Every slot is filled here so the serialization loop never meets a null entry.
        for (int i = 0; i < 10; ++i)
        {
            info_list[i] = new TrainingzoneHeroInfoData();
        }
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, this.tmp1);
        Serialize(stream, this.tmp2);
        // All ten entries are written whatever info_count holds, and info_count follows the list
        // in the stream.
        for (int i = 0; i < 10; ++i)
        {
            info_list[i].Serialize(stream);
        }
        Serialize(stream, this.info_count);
        Serialize(stream, this.kill_count);
        Serialize(stream, this.is_start);
        Serialize(stream, this.is_end);
    }
}
