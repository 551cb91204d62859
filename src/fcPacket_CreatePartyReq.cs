using System;
using System.Net.Sockets;

/// <summary>
/// 파티 생성 REQ 패킷.
/// </summary>
public class fcPacket_CreatePartyReq : fcPacketBase
{
	public UInt64			tmp1;		///< Temp1
	public Int16			tmp2;       ///< Temp2

    public int content_map_key; //< 파티가 지역에 있을 경우 지역 map_key.

	public PartyPlayerInfo party_player_info = new PartyPlayerInfo(); ///< 파티원

	public fcPacket_CreatePartyReq()
	{
		this.type = 20000;
	}

	/// <summary>
	/// 패킷을 바이너리로 변환처리.
	/// </summary>
	public byte[] PacketToByte() {
		fcByteStream stream = new fcByteStream();
		this.Serialize(ref stream);
		this.Serialize(ref stream, this.tmp1);
		this.Serialize(ref stream, this.tmp2);
		
		// content_map_key is written after the player info, although it is declared earlier; this
		// method's order is the wire order.
		this.party_player_info.Serialize(ref stream);

        this.Serialize(ref stream, this.content_map_key);

		return stream.Data;
	}
}
