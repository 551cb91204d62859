/// <summary>
/// Carries a mission number with an attach type and value, written to and read from an fcByteStream
/// in one fixed order: mission, attach_type, then attach_value.
/// </summary>
public class BattleRewardInfo : fcSerializedObject
{
	public int mission;
	public byte attach_type;
	public uint attach_value;

	public BattleRewardInfo()
	{
	}

	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.mission);
		base.Serialize(stream, this.attach_type);
		base.Serialize(stream, this.attach_value);
	}

	public void Deserialize(fcByteStream stream)
	{
		this.mission = base.Deserialize(stream, this.mission);
		this.attach_type = base.Deserialize(stream, this.attach_type);
		this.attach_value = base.Deserialize(stream, this.attach_value);
	}
}
