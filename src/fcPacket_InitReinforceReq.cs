/*
 * Builds the bytes for a type 11220 request: the base part, then tmp1, tmp2, item_no and the int
 * gold, written in that order.
 */
using UnityEngine;

public class fcPacket_InitReinforceReq : fcPacketBase
{
	public ulong	tmp1;						// unique_key
	public ushort	tmp2;						// align
	public ulong	item_no;
	public int		gold;

    public fcPacket_InitReinforceReq()
	{
		type = 11220;
	}
	
    public byte[] PacketToByte()
	{
		fcByteStream stream = new fcByteStream();
		
		Serialize(ref stream);
		Serialize(ref stream, tmp1);
		Serialize(ref stream, tmp2);
		Serialize(ref stream, item_no);
		Serialize(ref stream, gold);
		
		return stream.Data;
	}
};
