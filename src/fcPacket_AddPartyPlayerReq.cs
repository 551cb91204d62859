using System;
using System.Net.Sockets;

/// <summary>
/// 파티원 추가 REQ 패킷.
/// </summary>
public class fcPacket_AddPartyPlayerReq : fcPacketBase
{
	public UInt64			tmp1;		///< Temp1
	public Int16			tmp2;       ///< Temp2
    public int              map_key;    ///< 지역 맵 key
	public UInt64			party_no;   ///< 파티 번호
	public PartyPlayerInfo party_player_info = new PartyPlayerInfo(); ///< 파티원

	public fcPacket_AddPartyPlayerReq()
	{
		this.type = 20004;
	}

	/// <summary>
	/// 패킷을 바이너리로 변환처리.
	/// </summary>
	public byte[] PacketToByte() {
		fcByteStream stream = new fcByteStream();
		this.Serialize(ref stream);
		this.Serialize(ref stream, this.tmp1);
		this.Serialize(ref stream, this.tmp2);

		// Wire order is map_key, then party_no, then the player info; the server side must read
		// the same order.
		this.Serialize(ref stream, this.map_key);
		this.Serialize(ref stream, this.party_no);
		
		this.party_player_info.Serialize(ref stream);

		return stream.Data;
	}
}
