/*
 * Parses a type 11241 reply. After the base part it reads tmp1, equip_item_no and gem_item_key,
 * casting each returned object back to the field's type.
 */
using UnityEngine;

public class fcPacket_GemItemEquipAck : fcPacketBase
{
	public ulong	tmp1;						// unique_key
	public ulong	equip_item_no;				// 장비 unique key
	public uint		gem_item_key;

    public fcPacket_GemItemEquipAck()
	{
		type = 11241;
	}

    public void ByteToPacket(byte[] data)
	{	
		fcByteStream stream = new fcByteStream(data);
		
		Deserialize(ref stream);
		tmp1 = (ulong)Deserialize(ref stream, tmp1);
		equip_item_no = (ulong)Deserialize(ref stream, equip_item_no);
		gem_item_key = (uint)Deserialize(ref stream, gem_item_key);
	}
};
