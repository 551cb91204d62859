/*
 * Parses a type 11051 reply. After the base part it reads the signed 64-bit tmp1 and then the int
 * additory_battle_stat.
 */
using UnityEngine;

public class fcPacket_GetAdditoryBattleStatAck : fcPacketBase
{
	public long		tmp1;							// player_no
	public int		additory_battle_stat; 

    public fcPacket_GetAdditoryBattleStatAck()
	{
		type = 11051;
	}

    public void ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		
		Deserialize(ref stream);
		tmp1 = (long)Deserialize(ref stream, tmp1);
		additory_battle_stat = (int)Deserialize(ref stream, additory_battle_stat);
	}
};
