/*
 * Parses a type 11223 reply. After tmp1, the stream goes to a fresh ItemProperty that reads its
 * own fields, so values from an earlier parse never carry over.
 */
using UnityEngine;

public class fcPacket_UpgradeItemAck : fcPacketBase
{
	public ulong	tmp1;						// unique_key
	public ItemProperty item = new ItemProperty();		// 업데이트된 장비의 정보

    public fcPacket_UpgradeItemAck()
	{
		type = 11223;
	}

    public void ByteToPacket(byte[] data)
	{	
		fcByteStream stream = new fcByteStream(data);
	
		Deserialize(ref stream);
		tmp1 = (ulong)Deserialize(ref stream, tmp1);
		item = new ItemProperty();
		item.Deserialize(ref stream);		
	}
};
