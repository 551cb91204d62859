/*
 * Parses a type 11049 reply. After the base part it reads the signed tmp1, then the one-byte
 * result, then the int additory_battle_stat.
 */
using UnityEngine;

public class fcPacket_SetAdditoryBattleStatAck : fcPacketBase
{
	public long		tmp1;							// player_no
	public byte		result;							// 0 이면 OK

	public int		additory_battle_stat; 

    public fcPacket_SetAdditoryBattleStatAck()
	{
		type = 11049;
	}

    public void ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		
		Deserialize(ref stream);
		tmp1 = (long)Deserialize(ref stream, tmp1);
		result = (byte)Deserialize(ref stream, result);
		additory_battle_stat = (int)Deserialize(ref stream, additory_battle_stat);
	}
};
