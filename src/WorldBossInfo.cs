/// <summary>
/// Describes a world boss by number and map key with a participant total and a player rank, all
/// four fields streamed in declaration order.
/// </summary>
public class WorldBossInfo : fcSerializedObject
{
	public ushort						boss_no;
	public ushort						boss_map_key;
	public uint							total_participant;
	/// <summary>
	/// player_rank is a uint like total_participant, and both are written after the two ushort
	/// keys.
	/// </summary>
	public uint							player_rank;
	
	public WorldBossInfo()
	{
	} 

	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.boss_no);
		base.Serialize(stream, this.boss_map_key);
		base.Serialize(stream, this.total_participant);
		base.Serialize(stream, this.player_rank);
	}
	
	public void Deserialize(fcByteStream stream)
	{
		this.boss_no			= base.Deserialize(stream, this.boss_no);
		this.boss_map_key		= base.Deserialize(stream, this.boss_map_key);
		this.total_participant	= base.Deserialize(stream, this.total_participant);
		this.player_rank		= base.Deserialize(stream, this.player_rank);
	}
}
