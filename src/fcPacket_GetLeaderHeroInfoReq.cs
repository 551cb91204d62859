/*
 * Builds the bytes for a type 11226 request: the base part, then tmp1, tmp2 and owner_player_no,
 * then the one-byte info_case whose values its field comment lists.
 */
using UnityEngine;

public class fcPacket_GetLeaderHeroInfoReq : fcPacketBase
{
	public ulong	tmp1;						// unique_key
	public ushort 	tmp2;
	public ulong	owner_player_no;			// 조회할 주인 번호
	public byte		info_case;					// 0 : 홈, 1 : 7장, 2 : 11장

	public fcPacket_GetLeaderHeroInfoReq()
	{
		type = 11226;
	}
	
	public byte[] PacketToByte()
	{
		fcByteStream stream = new fcByteStream();

		Serialize(ref stream);
		Serialize(ref stream, tmp1);
		Serialize(ref stream, tmp2);
		Serialize(ref stream, owner_player_no);
		Serialize(ref stream, info_case);
				
		return stream.Data;
	}
};
