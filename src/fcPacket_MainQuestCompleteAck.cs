/*
 * Parses a type 10264 reply. After the base part it reads tmp1, the int key and the unsigned
 * 16-bit step, in that order.
 */
using UnityEngine;

public class fcPacket_MainQuestCompleteAck : fcPacketBase
{
	public ulong	tmp1;			// unique_key
	public int		key;
	public ushort	step;

    public fcPacket_MainQuestCompleteAck()
	{
		type = 10264;
	}

    public void ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);

		Deserialize(ref stream);
		tmp1 = (ulong)Deserialize(ref stream, tmp1);
		key = (int)Deserialize(ref stream, key);
		step = (ushort)Deserialize(ref stream, step);
	}
};
