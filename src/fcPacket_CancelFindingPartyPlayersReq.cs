/*
 * Packet type 20103, which PacketToByte writes as the base fields, then tmp1, tmp2 and party_no,
 * returning the stream's bytes.
 */
using UnityEngine;
using System;

public class fcPacket_CancelFindingPartyPlayersReq : fcPacketBase
{
    public UInt64 tmp1;
    public Int16 tmp2;
    public UInt64 party_no;
    public fcPacket_CancelFindingPartyPlayersReq()
    {
        type = 20103;
    }
    public byte[] PacketToByte()
    {
        fcByteStream bs = new fcByteStream();
        Serialize(ref bs);


        // The fields are written in this order, so reordering these calls changes the produced
        // byte layout.
        Serialize(ref bs, tmp1);
        Serialize(ref bs, tmp2);
        Serialize(ref bs, party_no);

        return bs.Data;
    }
}
