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

		Serialize(ref stream);
		Serialize(ref stream, tmp1);
		Serialize(ref stream, tmp2);

		Serialize(ref stream, credentials);
		Serialize(ref stream, evaluation_type);
		Serialize(ref stream, key);
		Serialize(ref stream, language);
		Serialize(ref stream, contents);

		return stream.Data;
	}
};
