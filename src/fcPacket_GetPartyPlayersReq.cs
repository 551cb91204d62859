using System;
using System.Net.Sockets;

/// <summary>
/// 파티 정보 확인 REQ 패킷.
/// </summary>
public class fcPacket_GetPartyPlayersReq : fcPacketBase
{
	public UInt64			tmp1;		///< Temp1
	public Int16			tmp2;       ///< Temp2
	public UInt64			party_no;   ///< 파티 번호

	public fcPacket_GetPartyPlayersReq()
	{
		this.type = 20002;
	}

	/// <summary>
	/// 패킷을 바이너리로 변환처리.
	/// </summary>
	public byte[] PacketToByte() {
		fcByteStream stream = new fcByteStream();
		this.Serialize(ref stream);
		this.Serialize(ref stream, this.tmp1);
		this.Serialize(ref stream, this.tmp2);
		
		// party_no follows the common tmp1 and tmp2 header fields.
		this.Serialize(ref stream, this.party_no);

		return stream.Data;
	}
}
