/*
 * Packet type 20101, read as the base fields, then tmp1, then a one-byte result whose values
 * follow result_type: 0 is success, 1 is no_gameplay_server.
 */
using UnityEngine;
using System;

public class fcPacket_FindPartyPlayersAck : fcPacketBase
{
    public UInt64 tmp1;
    public enum result_type : int
    {
        success = 0,
        no_gameplay_server = 1,
    };
    public byte result;
    public fcPacket_FindPartyPlayersAck()
    {
        type = 20101;
    }
    public void ByteToPacket(byte[] data)
    {
        fcByteStream bs = new fcByteStream(data);
        Deserialize(ref bs);


        tmp1 = (System.UInt64)Deserialize(ref bs, tmp1);
        result = (byte)Deserialize(ref bs, result);
    }
}
