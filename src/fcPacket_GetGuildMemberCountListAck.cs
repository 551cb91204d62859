/*
 * Decodes a guild member-count list reply in a fixed order: header check, a reserved 64-bit value,
 * start and end flags, the count, then exactly five member-count records. The constructor creates
 * all five records so ByteToPacket can fill them in place.
 */
using System;
using System.Net.Sockets;

/// <summary>
/// 길드 회원수 정보 가져오기 ACK 패킷.
/// </summary>
public class fcPacket_GetGuildMemberCountListAck : fcPacketBase
{
	public UInt64				tmp1 = 0;						///< Temp1

	public bool start = false;
	public bool end = false;

	public int member_count_count = 0;
	public GuildMemberCountInfo[]  member_counts = new GuildMemberCountInfo[5];

	public fcPacket_GetGuildMemberCountListAck()
	{
		this.type = 19304;
		for(int i=0; i<5; ++i )
			this.member_counts[i] = new GuildMemberCountInfo();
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

		this.start = (bool)this.Deserialize(ref stream, this.start);
		this.end = (bool)this.Deserialize(ref stream, this.end);

		// The count precedes the records and tells how many of the five slots hold data.
		this.member_count_count = (int)this.Deserialize(ref stream, this.member_count_count);

		for(int i=0; i<5; ++i )
			this.member_counts[i].Deserialize(ref stream);
	}
}
