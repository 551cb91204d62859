/*
 * Builds the bytes for a type 11222 request: the base part, then tmp1, tmp2 and item_no, written
 * in that order.
 */
using UnityEngine;

public class fcPacket_UpgradeItemReq : fcPacketBase
{
	public ulong	tmp1;						// unique_key
	public ushort	tmp2;						// align
	public ulong	item_no;

    public fcPacket_UpgradeItemReq()
	{
		type = 11222;
	}
	
    public byte[] PacketToByte()
	{
		fcByteStream stream = new fcByteStream();
		
		Serialize(ref stream);
		Serialize(ref stream, tmp1);
		Serialize(ref stream, tmp2);
		Serialize(ref stream, item_no);
		
		return stream.Data;
	}
};
