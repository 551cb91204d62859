/*
 * Parses a type 10301 reply: tmp1, then exactly 6 QuestInfo records, then info_count and
 * remain_sec.
 */
using UnityEngine;

public class fcPacket_GetPlayerWeeklyQuestAck : fcPacketBase
{
	public ulong	tmp1;		// unique_key
	public byte		info_count;
	public int		remain_sec;
	public QuestInfo[] info_list = new QuestInfo[6];
	
    public fcPacket_GetPlayerWeeklyQuestAck()
	{
		type = 10301;
	}

    public void ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);

		Deserialize(ref stream);
		tmp1 = (ulong)Deserialize(ref stream, tmp1);
		
		// The loop bound must equal the array size of 6. Every slot gets a new QuestInfo before
		// info_count is read.
		for(int i = 0; i < 6; i++ )
		{
			info_list[i] = new QuestInfo();
			info_list[i].Deserialize(ref stream);
		}

		info_count = (byte)Deserialize(ref stream, info_count);
		remain_sec = (int)Deserialize(ref stream, remain_sec);
	}
};
