using System;
using System.Net.Sockets;

/// <summary>
/// AI 몬스터 이동 위치 ACK 패킷.
/// </summary>
public class fcPacket_CharacterAIMoveInfoAck : fcPacketBase
{
	public Int64					tmp1;					///< 임시.
	public byte						info_count;				///< ai 정보 갯수
	public CharacterAIInfoData		ai_info = new CharacterAIInfoData();
	/// <summary>
	/// Both coordinate arrays hold 20 entries; only the first info_count are used.
	/// </summary>
	public float[]					pos_x_list = new float[20];	///< X좌표
	public float[]					pos_z_list = new float[20];	///< Z좌표

	public fcPacket_CharacterAIMoveInfoAck()
	{
		this.type = 11018;
	}

	/// <summary>
	/// 패킷을 바이너리로 변환처리.
	/// </summary>
	/// <param name="data">변환할 데이터.</param>
	public void ByteToPacket(byte[] data) {
		fcByteStream stream = new fcByteStream(data);

		// 유효성 체크.
		this.Deserialize(ref stream);

		this.tmp1 = (Int64)this.Deserialize(ref stream, this.tmp1);

		this.ai_info = new CharacterAIInfoData();
		this.ai_info.Deserialize(ref stream);

		// Both full arrays come before info_count on the wire, so the count is known only after
		// all coordinates are read.
		this.pos_x_list = (float[])this.Deserialize(ref stream, this.pos_x_list);
		this.pos_z_list = (float[])this.Deserialize(ref stream, this.pos_z_list);

		this.info_count = (byte)this.Deserialize(ref stream, this.info_count);
	}
}
