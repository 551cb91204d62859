/*
 * Builds the bytes for a type 10263 request: the base part, then tmp1 and tmp2, then the int key
 * and the unsigned 16-bit step.
 */
using UnityEngine;

public class fcPacket_MainQuestCompleteReq : fcPacketBase
{
	public ulong	tmp1;			// unique_key
	public ushort	tmp2;			// align

	public int		key;
	public ushort	step;

	public int		request_consume;

	public fcPacket_MainQuestCompleteReq()
	{
		type = 10263;
	}
	
	public byte[] PacketToByte()
	{
		fcByteStream stream = new fcByteStream();

		Serialize(ref stream);
		Serialize(ref stream, tmp1);
		Serialize(ref stream, tmp2);
		Serialize(ref stream, key);
		Serialize(ref stream, step);

		return stream.Data;
	}
};
