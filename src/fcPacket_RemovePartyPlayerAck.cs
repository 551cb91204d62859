using System;
using System.Net.Sockets;

/// <summary>
/// 파티원 삭제 ACK 패킷.
/// </summary>
public class fcPacket_RemovePartyPlayerAck : fcPacketBase
{
	public enum reason_type {
		player_determined				= 0,	// 플레이어 결정
		disconnected					= 1,	// 접속 종료
		not_enough_activity				= 2,	// 활동 지수 미달
		expired_in_battle_room			= 3,	// 파티 존 시간 제한 경과
	};

	public UInt64			tmp1;				///< Temp1
	public UInt64			party_no;			///< 파티 번호	
	public UInt64			remove_player_no;	///< 삭제 플레이어 고유번호
	/// <summary>
	/// reason holds a reason_type value from 0 to 3, including expired_in_battle_room.
	/// </summary>
	public byte				reason;				///< 추방사유 (0:플레이어 결정1:접속 종료2:활동 지수 미달)

	public fcPacket_RemovePartyPlayerAck()
	{
		this.type = 20007;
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
		this.remove_player_no = (UInt64)this.Deserialize(ref stream, this.remove_player_no);
		this.reason = (byte)this.Deserialize(ref stream, this.reason);
	}
}
