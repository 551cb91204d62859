/*
 * Builds the bytes for a type 11240 request: the base part, then tmp1, tmp2 and equip_item_no, the
 * one-byte option_no, then gem_item_no, all returned from the stream's Data.
 */
using UnityEngine;

public class fcPacket_GemItemEquipReq : fcPacketBase
{
	public ulong	tmp1;						// unique_key
	public ushort	tmp2;						// align
	public ulong	equip_item_no;
	public byte		option_no;
	public ulong	gem_item_no;

    public fcPacket_GemItemEquipReq()
	{
		type = 11240;
	}
	
    public byte[] PacketToByte()
	{
		fcByteStream stream = new fcByteStream();
		
		Serialize(ref stream);
		Serialize(ref stream, tmp1);
		Serialize(ref stream, tmp2);
		Serialize(ref stream, equip_item_no);
		Serialize(ref stream, option_no);
		Serialize(ref stream, gem_item_no);
		
		return stream.Data;
	}
};
