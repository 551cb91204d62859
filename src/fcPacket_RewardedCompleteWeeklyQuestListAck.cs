/*
 * Parses a type 10303 reply: tmp1, then exactly 30 unsigned 16-bit entries, then rewarded_count.
 */
using UnityEngine;

public class fcPacket_RewardedCompleteWeeklyQuestListAck : fcPacketBase
{
	public ulong	tmp1;						// unique_key
	public byte		rewarded_count;
	public ushort[]	rewarded_complete_list = new ushort[30];
	
    public fcPacket_RewardedCompleteWeeklyQuestListAck()
	{
		type = 10303;
	}

    public void ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);

		Deserialize(ref stream);
		tmp1 = (ulong)Deserialize(ref stream, tmp1);

		// All 30 entries are read whatever rewarded_count holds, because the count follows them.
		// The loop bound must match the array size.
		for(int i = 0; i < 30; i++)
		{
			rewarded_complete_list[i] = (ushort)Deserialize(ref stream, rewarded_complete_list[i]);
		}
		
		rewarded_count = (byte)Deserialize(ref stream, rewarded_count);
	}
};
