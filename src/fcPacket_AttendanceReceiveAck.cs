/*
 * Parses a type 10271 reply, which carries only tmp1 after the base part read by the
 * single-argument Deserialize.
 */
using UnityEngine;

public class fcPacket_AttendanceReceiveAck : fcPacketBase
{
	public ulong	tmp1;						// unique_key

    public fcPacket_AttendanceReceiveAck()
	{
		type = 10271;
	}

    public void ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);

		Deserialize(ref stream);
		tmp1 = (ulong)Deserialize(ref stream, tmp1);
	}
};
