/*
 * Parses a type 11221 reply. After the base part it reads tmp1, item_no and the unsigned 16-bit
 * reinforce_init_count, in that order.
 */
using UnityEngine;

public class fcPacket_InitReinforceAck : fcPacketBase
{
	public ulong	tmp1;						// unique_key
	public ulong	item_no;
	public ushort	reinforce_init_count;		// _ItemReinforceInitReq

    public fcPacket_InitReinforceAck()
	{
		type = 11221;
	}

    public void ByteToPacket(byte[] data)
	{	
		fcByteStream stream = new fcByteStream(data);
		
		Deserialize(ref stream);
		tmp1 = (ulong)Deserialize(ref stream, tmp1);
		item_no = (ulong)Deserialize(ref stream, item_no);
		reinforce_init_count = (ushort)Deserialize(ref stream, reinforce_init_count);
	}
};
