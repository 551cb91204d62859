/*
 * Packet type 20104, read by ByteToPacket: the base fields come off the stream first, then tmp1
 * from the same stream.
 */
using UnityEngine;
using System;

public class fcPacket_CancelFindingPartyPlayersAck : fcPacketBase
{
    public UInt64 tmp1;
    public fcPacket_CancelFindingPartyPlayersAck()
    {
        type = 20104;
    }
    public void ByteToPacket(byte[] data)
    {
        fcByteStream bs = new fcByteStream(data);
        Deserialize(ref bs);


        tmp1 = (System.UInt64)Deserialize(ref bs, tmp1);
    }
}
