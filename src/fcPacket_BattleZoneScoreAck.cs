using System;
using System.Net.Sockets;

/// <summary>
/// 배틀존 점수 ACK 패킷.
/// </summary>
public class fcPacket_BattleZoneScoreAck : fcPacketBase
{
	public Int64				tmp1;			///< Temp1
    public bool start = false; //< 시작 인지 여부.
    public bool end = false; //< 끝 인지 여부.
	public byte					score_count;	///< 점수 정보 갯수
	/// <summary>
	/// Fixed 10 slots, always read in full; score_count decides how many are copied into the
	/// message.
	/// </summary>
	public BattleZoneScore[]	score = new BattleZoneScore[10];

	public fcPacket_BattleZoneScoreAck()
	{
		this.type = 11041;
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
        this.start = (bool)this.Deserialize(ref stream, this.start);
        this.end = (bool)this.Deserialize(ref stream, this.end);

        // All 10 entries are read whatever score_count is, because the count follows them on the
        // wire.
        for (int i = 0; i < 10; ++i)
        {
            this.score[i] = new BattleZoneScore();
            this.score[i].Deserialize(ref stream);
        }

		this.score_count = (byte)this.Deserialize(ref stream, this.score_count);
	}
}
