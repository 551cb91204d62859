using System;
using System.Net.Sockets;

/// <summary>
/// 파티 정보 확인 ACK 패킷.
/// </summary>
public class fcPacket_GetPartyPlayersAck : fcPacketBase
{
	public UInt64		tmp1;		///< Temp1
	/// <summary>
	/// Created up front because ByteToPacket fills it in place.
	/// </summary>
	public PartyInfo    party_info = new PartyInfo();

	public fcPacket_GetPartyPlayersAck()
	{
		this.type = 20003;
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
		// PartyInfo reads its own fields from the same stream, so it must come right after tmp1.
		this.party_info.Deserialize(ref stream);
	}
}
