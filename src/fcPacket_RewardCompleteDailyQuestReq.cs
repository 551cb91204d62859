/*
 * Builds the bytes for a type 10225 request: the base part, then tmp1 and tmp2, then the unsigned
 * 16-bit complete_key, in that order.
 */
using UnityEngine;

public class fcPacket_RewardCompleteDailyQuestReq : fcPacketBase
{
	public ulong	tmp1;						// unique_key
	public ushort	tmp2;						// align

	public ushort	complete_key;			// CompleteQuestKeyInfo.index

	public fcPacket_RewardCompleteDailyQuestReq()
	{
		type = 10225;
	}
	
	public byte[] PacketToByte()
	{
		fcByteStream stream = new fcByteStream();

		Serialize(ref stream);
		Serialize(ref stream, tmp1);
		Serialize(ref stream, tmp2);
		Serialize(ref stream, complete_key);
		
		return stream.Data;
	}
};
