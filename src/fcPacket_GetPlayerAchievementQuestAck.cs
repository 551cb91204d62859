/*
 * Parses a type 10216 reply that holds tmp1, exactly 50 AchievementInfo records and then
 * info_count.
 */
using UnityEngine;

public class fcPacket_GetPlayerAchievementQuestAck : fcPacketBase
{
	public ulong	tmp1;		// unique_key
	public byte		info_count;
	public AchievementInfo[] info_list = new AchievementInfo[50];

    public fcPacket_GetPlayerAchievementQuestAck()
	{
		type = 10216;
	}

    public void ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);

		Deserialize(ref stream);
		tmp1 = (ulong)Deserialize(ref stream, tmp1);
		
		// All 50 slots are read and filled with new objects whatever info_count holds, because the
		// count arrives only after them.
		for(int i = 0; i < 50; i++ )
		{
			info_list[i] = new AchievementInfo();
			info_list[i].Deserialize(ref stream);
		}

		info_count = (byte)Deserialize(ref stream, info_count);
	}
};
