/*
 * Builds the bytes for a type 11048 request: the base part, then the signed tmp1 and the short
 * tmp2, then the int additory_battle_stat.
 */
using UnityEngine;

public class fcPacket_SetAdditoryBattleStatReq : fcPacketBase
{
	public long		tmp1;							// player_no
	public short	tmp2;							// member1 패딩

	public int		additory_battle_stat; 

    public fcPacket_SetAdditoryBattleStatReq()
	{
		type = 11048;
	}

    public byte[] PacketToByte()
	{
		fcByteStream stream = new fcByteStream();

		Serialize(ref stream);
		Serialize(ref stream, tmp1);
		Serialize(ref stream, tmp2);
		Serialize(ref stream, additory_battle_stat);
		
		return stream.Data;
	}
};
