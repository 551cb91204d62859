/*
 * Parses a type 10217 reply, reading tmp1 and then the one-byte key after the base part.
 */
using UnityEngine;

public class fcPacket_SetCompleteAchievementQuestAck : fcPacketBase
{
	public ulong	tmp1;						// unique_key
	public byte		key;	

    public fcPacket_SetCompleteAchievementQuestAck()
	{
		type = 10217;
	}

    public void ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);

		Deserialize(ref stream);
		tmp1 = (ulong)Deserialize(ref stream, tmp1);
		key = (byte)Deserialize(ref stream, key);
	}
};
