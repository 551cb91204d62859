/*
 * Decodes a guild symbol list reply: header check, reserved 64-bit value, start and end flags,
 * symbol count, then five fixed symbol records. The records are created in the constructor because
 * ByteToPacket deserializes into the existing objects.
 */
using System;
using System.Net.Sockets;

/// <summary>
/// 길드심볼 정보 가져오기 ACK 패킷.
/// </summary>
public class fcPacket_GetGuildSymbolListAck : fcPacketBase
{
	public UInt64				tmp1 = 0;						///< Temp1

	public bool start = false;
	public bool end = false;

	public int symbol_count = 0;
	public GuildSymbolInfo[]  symbols = new GuildSymbolInfo[5];

	public fcPacket_GetGuildSymbolListAck()
	{
		this.type = 19303;
		for(int i=0; i<5; ++i )
			this.symbols[i] = new GuildSymbolInfo();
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

		// Five records are always read, whatever this count says.
		this.symbol_count = (int)this.Deserialize(ref stream, this.symbol_count);

		for(int i=0; i<5; ++i )
			this.symbols[i].Deserialize(ref stream);
	}
}
