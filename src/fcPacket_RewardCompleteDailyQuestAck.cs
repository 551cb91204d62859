/*
 * Parses a type 10226 reply. After the base part it reads tmp1 and then the unsigned 16-bit
 * reward_complete_key, casting each returned object back.
 */
using UnityEngine;

public class fcPacket_RewardCompleteDailyQuestAck : fcPacketBase
{
	public ulong	tmp1;						// unique_key

	public ushort	reward_complete_key;	// CompleteQuestKeyInfo.index

	public fcPacket_RewardCompleteDailyQuestAck()
	{
		type = 10226;
	}

	public void ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);

		Deserialize(ref stream);
		tmp1 = (ulong)Deserialize(ref stream, tmp1);
		reward_complete_key = (ushort)Deserialize(ref stream, reward_complete_key);
	}
};
