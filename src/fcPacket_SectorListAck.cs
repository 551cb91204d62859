/// <summary>
/// Represents packet type 11023 and decodes it from raw bytes: the base header is read first, then
/// tmp1, sector_list and info_count, each in turn from one shared stream.
/// </summary>
public class fcPacket_SectorListAck : fcPacketBase
{
	public long tmp1;      // 8
    public byte info_count; // 1
	public int[] sector_list = new int[10];

	public fcPacket_SectorListAck(): base()
	{
		type = 11023;
	}

	public void ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);

		// Header -------------------------------
		Deserialize(ref stream);
		// --------------------------------------
		tmp1 = (long)Deserialize(ref stream, tmp1); 
		sector_list = (int[])Deserialize(ref stream, sector_list); 
		// Read after sector_list although declared before it; swapping these calls would shift
		// each value's byte offset.
		info_count = (byte)Deserialize(ref stream, info_count);
    }
}
