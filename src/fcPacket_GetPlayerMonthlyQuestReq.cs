/*
 * Builds the bytes for a type 10294 request, which carries only the base part, tmp1 and tmp2, in
 * that order.
 */
using UnityEngine;

public class fcPacket_GetPlayerMonthlyQuestReq : fcPacketBase
{
	public ulong	tmp1;		// unique_key
	public ushort	tmp2;		// align

	public fcPacket_GetPlayerMonthlyQuestReq()
	{
		type = 10294;
	}
	
	public byte[] PacketToByte()
	{
		fcByteStream stream = new fcByteStream();

		Serialize(ref stream);
		Serialize(ref stream, tmp1);
		Serialize(ref stream, tmp2);

		return stream.Data;
	}
};
