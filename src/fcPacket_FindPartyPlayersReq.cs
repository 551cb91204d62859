using System;
using System.Net.Sockets;

/// <summary>
/// 파티 찾기 REQ 패킷.
/// </summary>
public class fcPacket_FindPartyPlayersReq : fcPacketBase
{
	public UInt64			tmp1;				///< Temp1
	public Int16			tmp2;               ///< Temp2
	public UInt64			party_no;			///< 파티 번호
    /// <summary>
    /// Sent as a single byte after party_no.
    /// </summary>
    public byte             request_consume;    ///< TP 소모 여부

	public fcPacket_FindPartyPlayersReq()
	{
		this.type = 20100;
	}

	/// <summary>
	/// 패킷을 바이너리로 변환처리.
	/// </summary>
	public byte[] PacketToByte() {
		fcByteStream stream = new fcByteStream();
		this.Serialize(ref stream);
		this.Serialize(ref stream, this.tmp1);
		this.Serialize(ref stream, this.tmp2);

		// party_no then request_consume follow the tmp1 and tmp2 header.
		this.Serialize(ref stream, this.party_no);
		this.Serialize(ref stream, this.request_consume);

		return stream.Data;
	}
}
