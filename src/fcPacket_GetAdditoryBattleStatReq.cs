/*
 * Builds the bytes for a type 11050 request, which holds only the base part followed by the signed
 * tmp1 and the short tmp2.
 */
using UnityEngine;

public class fcPacket_GetAdditoryBattleStatReq : fcPacketBase
{
	public long		tmp1;							// player_no
	public short	tmp2;							// member1 패딩

    public fcPacket_GetAdditoryBattleStatReq()
	{
		type = 11050;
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
