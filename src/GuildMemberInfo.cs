/// <summary>
/// Holds one guild member's record and copies its fields to and from an fcByteStream through the
/// inherited Serialize and Deserialize overloads. Both methods walk the fields in the same fixed
/// order, which sets the byte layout, so adding, removing or reordering a field must be done
/// identically in both. The two char arrays start at 13 and 11 elements and are the only fields
/// passed the extra -1 argument.
/// </summary>
public class GuildMemberInfo : fcSerializedObject
{
	public ulong	account_no;
	public ulong	player_no;
	public short	player_level;
	public char[]	name = new char[13];
	public ulong	leader_hero_no;
	public short	leader_hero_level;
	public short	leader_hero_key;
	public bool		sex;
	public byte		grade;
	public long		logout_time_seconds;
	public char[]	nation_code = new char[11];
	public int		guild_point_accumulate;
	
	public GuildMemberInfo()
	{
	}

	public void Serialize(fcByteStream stream)
	{
		Serialize(stream, account_no);
		Serialize(stream, player_no);
		Serialize(stream, player_level);
		Serialize(stream, name, -1);
		Serialize(stream, leader_hero_no);
		Serialize(stream, leader_hero_level);
		Serialize(stream, leader_hero_key);
		Serialize(stream, sex);
		Serialize(stream, grade);
		Serialize(stream, logout_time_seconds);
		Serialize(stream, nation_code, -1);
		Serialize(stream, guild_point_accumulate);

	}
	public void Deserialize(fcByteStream stream)
	{
		// The current field value is passed so overload resolution picks the reader for that
		// field's type, and the returned value then replaces the field.
		account_no = Deserialize(stream, account_no);
		player_no = Deserialize(stream, player_no);
		player_level = Deserialize(stream, player_level);
		name = Deserialize(stream, name, -1);
		leader_hero_no = Deserialize(stream, leader_hero_no);
		leader_hero_level = Deserialize(stream, leader_hero_level);
		leader_hero_key = Deserialize(stream, leader_hero_key);
		sex = Deserialize(stream, sex);
		grade = Deserialize(stream, grade);
		logout_time_seconds = Deserialize(stream, logout_time_seconds);
		nation_code = Deserialize(stream, nation_code, -1);
		guild_point_accumulate = Deserialize(stream, guild_point_accumulate);

	}
}
