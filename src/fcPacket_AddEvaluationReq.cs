/*
 * Builds the bytes for a request packet of type 10280: the base part, then tmp1 and tmp2, then
 * credentials, evaluation_type, key and the two preallocated char arrays.
 */
using UnityEngine;

public class fcPacket_AddEvaluationReq : fcPacketBase
{
	public ulong	tmp1;
	public ushort	tmp2;

	public int		credentials;
	public short	evaluation_type;
	public int		key;
	public char[]	language = new char[21];
	public char[]	contents = new char[201];

    public fcPacket_AddEvaluationReq()
	{
		type = 10280;
	}
	
    public byte[] PacketToByte()
	{
		fcByteStream stream = new fcByteStream();

		Serialize(stream);
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);

		Serialize(stream, credentials);
		Serialize(stream, evaluation_type);
		Serialize(stream, key);
		Serialize(stream, language);
		Serialize(stream, contents);

		return stream.p_data;
	}
};
