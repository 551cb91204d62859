/// <summary>
/// Holds a battle uid, a kill count and gold, moved through an fcByteStream by Serialize and
/// Deserialize in the same field order, which both sides must keep.
/// </summary>
public class BattleScore : fcSerializedObject
{
	public ushort					battle_uid;
	public ushort					kill;
	public uint						gold;

	public BattleScore()
	{
	}

	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.battle_uid);
		base.Serialize(stream, this.kill);
		base.Serialize(stream, this.gold);
	}

	public void Deserialize(fcByteStream stream)
	{
		this.battle_uid		= base.Deserialize(stream, this.battle_uid);
		this.kill			= base.Deserialize(stream, this.kill);
        this.gold			= base.Deserialize(stream, this.gold);
	}
}
