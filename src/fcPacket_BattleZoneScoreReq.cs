using System;
using System.Net.Sockets;

/// <summary>
/// 배틀존 점수 REQ 패킷.
/// </summary>
public class fcPacket_BattleZoneScoreReq : fcPacketBase
{
    public Int64		tmp1;		///< Temp1
    public Int16		tmp2;       ///< Temp2

    public fcPacket_BattleZoneScoreReq()
    {
        this.type = 11040;
    }
		
	/// <summary>
	/// 패킷을 바이너리로 변환처리.
	/// </summary>
	public byte[] PacketToByte() {
		fcByteStream stream = new fcByteStream();
		// The base header goes first, then tmp1 and tmp2; this request carries no other payload.
		this.Serialize(ref stream);
		this.Serialize(ref stream, this.tmp1);
		this.Serialize(ref stream, this.tmp2);

		return stream.Data;
	}
}
