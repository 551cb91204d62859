using System;
using System.Net.Sockets;

/// <summary>
/// 파티 생성 ACK 패킷.
/// </summary>
public class fcPacket_CreatePartyAck : fcPacketBase
{
	/// <summary>
	/// Values match the raw byte in result; cast result to this enum to compare.
	/// </summary>
	public enum result_type	{
		success					= 0,	// 파티 생성 성공
		failed_to_create_party	= 1,	// 파티 생성 실패
		invalid_party_no		= 2		// 유효하지 않은 파티 번호
	};

	public UInt64			tmp1;		///< Temp1
	public byte             result;     ///< 생성 결과 (0:성공1:실패2:유효하지 않음)
	public UInt64			party_no;   ///< 파티 번호

	public fcPacket_CreatePartyAck()
	{
		this.type = 20001;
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
		// Wire order is tmp1, a one-byte result, then party_no.
		this.result = (byte)this.Deserialize(ref stream, this.result);
		this.party_no = (UInt64)this.Deserialize(ref stream, this.party_no);
	}
}
