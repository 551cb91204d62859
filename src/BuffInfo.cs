/// <summary>
/// Pairs a hero number with one buff key and its time, written and read in the order hero_no,
/// buff_key, buff_time through the base serializer.
/// </summary>
public class BuffInfo : fcSerializedObject
{
	public ulong							hero_no;

	public uint								buff_key;
	public long								buff_time;

	public BuffInfo()
	{
	}

	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.hero_no);

		base.Serialize(stream, this.buff_key);
		base.Serialize(stream, this.buff_time);
	}

	public void Deserialize(fcByteStream stream)
	{
		this.hero_no	= base.Deserialize(stream, this.hero_no);

		this.buff_key	= base.Deserialize(stream, this.buff_key);
		this.buff_time	= base.Deserialize(stream, this.buff_time);
	}
}
