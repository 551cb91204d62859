using System;
using System.Net.Sockets;

/// <summary>
/// 파티원 추가 ACK 패킷.
/// </summary>
public class fcPacket_AddPartyPlayerAck : fcPacketBase
{
	public UInt64			tmp1;		///< Temp1

	public UInt64			party_no;   ///< 파티 번호
	public PartyPlayerInfo party_player_info = new PartyPlayerInfo(); ///< 파티원

	public fcPacket_AddPartyPlayerAck()
	{
		this.type = 20005;
	}

	/// <summary>
	/// 패킷을 바이너리로 변환처리.
	/// </summary>
	/// <param name="data">변환할 데이터.</param>
	public void ByteToPacket(byte[] data) {
		fcByteStream stream = new fcByteStream(data);

		// 유효성 체크.
		this.Deserialize(ref stream);

		this.tmp1 = (UInt64)this.Deserialize(ref stream, this.tmp1);

		this.party_no = (UInt64)this.Deserialize(ref stream, this.party_no);
		// party_player_info is filled in place, so the field initializer must have created it.
		this.party_player_info.Deserialize(ref stream);
	}
}
