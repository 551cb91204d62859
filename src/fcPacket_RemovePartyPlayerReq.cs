using System;
using System.Net.Sockets;

/// <summary>
/// 파티원 삭제 REQ 패킷.
/// </summary>
public class fcPacket_RemovePartyPlayerReq : fcPacketBase
{
	public UInt64	tmp1;			///< Temp1
	public Int16	tmp2;			///< Temp2
	public UInt64	party_no;		///< 파티 번호
	public byte     reason;         ///< 삭제 사유 (0:플레이어 결정1:접속 종료2:활동 지수 미달)

	public fcPacket_RemovePartyPlayerReq()
	{
		this.type = 20006;
	}

	/// <summary>
	/// 패킷을 바이너리로 변환처리.
	/// </summary>
	public byte[] PacketToByte() {
		fcByteStream stream = new fcByteStream();
		this.Serialize(ref stream);
		this.Serialize(ref stream, this.tmp1);
		this.Serialize(ref stream, this.tmp2);

		this.Serialize(ref stream, this.party_no);
		// reason is one byte; its values 0 to 2 match the first three of reason_type in the remove
		// ACK packet.
		this.Serialize(ref stream, this.reason);

		return stream.Data;
	}
}
