/// <summary>
/// Fixed-layout records for death match players, buddy recommendations and player and guild
/// rankings, each writing its fields to an fcByteStream and reading them back. Each class's
/// Deserialize reads fields in exactly the order its Serialize writes them, so a reordered or added
/// line must change both methods alike. Names, guild names and nation codes are fixed-size char
/// arrays, and GuildSymbol objects are written inline through their own methods.
/// DeathMatchPartyPlayerInfo extends PartyPlayerInfo, writing the base fields first and its own
/// after them.
/// </summary>
public class DeathMatchPartyPlayerInfo : PartyPlayerInfo
{
	public short player_level;
	public int level;
	public int hero_key;
	public bool sex;
	public int elo;
	public int battle_point;
	/// <summary>
	/// name goes on the stream right after the base fields, ahead of the numeric fields declared
	/// above it; stream order follows Serialize, not declaration order.
	/// </summary>
	public char[] name = new char[13];

	public override void Serialize(fcByteStream stream)
	{
		base.Serialize(stream);
		Serialize(stream, name, -1);
		Serialize(stream, player_level);
		Serialize(stream, level);
		Serialize(stream, hero_key);
		Serialize(stream, sex);
		Serialize(stream, elo);
		Serialize(stream, battle_point);
	}

	public override void Deserialize(fcByteStream stream)
	{
		// Base fields come first here as in Serialize, so that name and the numbers that follow
		// line up.
		base.Deserialize(stream);
		name = Deserialize(stream, name, -1);
		player_level = Deserialize(stream, player_level);
		level = Deserialize(stream, level);
		hero_key = Deserialize(stream, hero_key);
		sex = Deserialize(stream, sex);
		elo = Deserialize(stream, elo);
		battle_point = Deserialize(stream, battle_point);
	}
}

/// <summary>
/// In this entry, name is written between buddy_player_no and player_level, and guild_no comes
/// after the guild symbol, unlike the declaration order.
/// </summary>
public class RecommendBuddyInfo : fcSerializedObject
{
    public ulong buddy_player_no;
    public short player_level;
    public ushort leader_key;
	/// <summary>
	/// sex is a byte here but a bool in the death match classes; the field type picks which
	/// Serialize and Deserialize overload runs, so keep it the same on both sides.
	/// </summary>
	public byte sex;
    public ushort level;
    public ulong guild_no;
    public char[] name = new char[13];
    public char[] guild_name = new char[19];
    /// <summary>
    /// Created with the object so symbol.Serialize and symbol.Deserialize always have an instance
    /// to fill; it is updated in place, not reassigned.
    /// </summary>
    public GuildSymbol symbol = new GuildSymbol();
    public char[] nation_code = new char[11];

    public void Serialize(fcByteStream stream)
    {
		Serialize(stream, buddy_player_no);
		Serialize(stream, name, -1);
		Serialize(stream, player_level);
        Serialize(stream, leader_key);
        Serialize(stream, sex);
        Serialize(stream, level);
        Serialize(stream, guild_name, -1);
        // guild_no is declared before the symbol but goes on the stream after it, and Deserialize
        // reads it at the same point.
        symbol.Serialize(stream);
        Serialize(stream, guild_no);
        Serialize(stream, nation_code, -1);
    }

    public void Deserialize(fcByteStream stream)
    {
		buddy_player_no = Deserialize(stream, buddy_player_no);
		name = Deserialize(stream, name, -1);
		player_level = Deserialize(stream, player_level);
		leader_key = Deserialize(stream, leader_key);
        sex = Deserialize(stream, sex);
        level = Deserialize(stream, level);
        guild_name = Deserialize(stream, guild_name, -1);
        symbol.Deserialize(stream);
        guild_no = Deserialize(stream, guild_no);
        nation_code = Deserialize(stream, nation_code, -1);
    }
}

/// <summary>
/// Serialize and Deserialize are virtual here, so a derived type can override them and add its own
/// fields after these.
/// </summary>
public class DeathMatchPlayer : fcSerializedObject
{
    public ulong party_no;
    public ulong player_no;
    public short player_level;
	public short level;
    public int hero_key;
    public char[] name = new char[13];
    public bool sex;

    public virtual void Serialize(fcByteStream stream)
    {
        Serialize(stream, party_no);
        Serialize(stream, player_no);
        Serialize(stream, player_level);
        // name follows player_level and comes before level, not in declaration order; Deserialize
        // keeps the same sequence.
        Serialize(stream, name, -1);
        Serialize(stream, level);
        Serialize(stream, hero_key);
        Serialize(stream, sex);
    }

    public virtual void Deserialize(fcByteStream stream)
    {
        party_no = Deserialize(stream, party_no);
        player_no = Deserialize(stream, player_no);
        player_level = Deserialize(stream, player_level);
        name = Deserialize(stream, name, -1);
        level = Deserialize(stream, level);
        hero_key = Deserialize(stream, hero_key);
        sex = Deserialize(stream, sex);
    }
}

/// <summary>
/// One row of a player ranking: position and rating, player identity, then guild details with an
/// inline symbol, ending with hero_no.
/// </summary>
public class DeathMatchPlayerRankingInfo : fcSerializedObject
{
    public int ranking;
    public int rating;
    public ulong player_no;
    public char[] player_name = new char[13];
    public short player_level;
    /// <summary>
    /// hero_key is a short here, unlike the int in the other classes, so the short overloads handle
    /// it.
    /// </summary>
    public short hero_key;
    public bool sex;
    public char[] player_nation_code = new char[11];
    public char[] guild_name = new char[19];
    public GuildSymbol guild_symbol = new GuildSymbol();
    public short guild_level;
    public ulong hero_no;

    public void Serialize(fcByteStream stream)
    {
        Serialize(stream, ranking);
        Serialize(stream, rating);
        Serialize(stream, player_no);
        Serialize(stream, player_name, -1);
        Serialize(stream, player_level);
		Serialize(stream, hero_key);
        Serialize(stream, sex);
        Serialize(stream, player_nation_code, -1);
        Serialize(stream, guild_name, -1);
        // The symbol sits between guild_name and guild_level and must be read back at the same
        // point.
        guild_symbol.Serialize(stream);
        Serialize(stream, guild_level);
        Serialize(stream, hero_no);
    }

    public void Deserialize(fcByteStream stream)
    {
        ranking = Deserialize(stream, ranking);
        rating = Deserialize(stream, rating);
        player_no = Deserialize(stream, player_no);
        player_name = Deserialize(stream, player_name, -1);
        player_level = Deserialize(stream, player_level);
        hero_key = Deserialize(stream, hero_key);
        sex = Deserialize(stream, sex);
        player_nation_code = Deserialize(stream, player_nation_code, -1);
        guild_name = Deserialize(stream, guild_name, -1);
        guild_symbol.Deserialize(stream);
        guild_level = Deserialize(stream, guild_level);
        hero_no = Deserialize(stream, hero_no);
    }
}

public class DeathMatchGuildRankingInfo : fcSerializedObject
{
    public int ranking;
    public int rating;
    /// <summary>
    /// guild_no is a signed long here, while RecommendBuddyInfo uses ulong; the overload follows
    /// the declared type.
    /// </summary>
    public long guild_no;
    public char[] guild_name = new char[19];
    public GuildSymbol guild_symbol = new GuildSymbol();
    public char[] guild_nation_code = new char[11];
    public short guild_level;

    public void Serialize(fcByteStream stream)
    {
        Serialize(stream, ranking);
        Serialize(stream, rating);
        Serialize(stream, guild_no);
        Serialize(stream, guild_name, -1);
        // Symbol is written between the guild name and the nation code, matching the read order
        // below.
        guild_symbol.Serialize(stream);
        Serialize(stream, guild_nation_code, -1);
        Serialize(stream, guild_level);
    }

    public void Deserialize(fcByteStream stream)
    {
        ranking = Deserialize(stream, ranking);
        rating = Deserialize(stream, rating);
        guild_no = Deserialize(stream, guild_no);
        guild_name = Deserialize(stream, guild_name, -1);
        guild_symbol.Deserialize(stream);
        guild_nation_code = Deserialize(stream, guild_nation_code, -1);
        guild_level = Deserialize(stream, guild_level);
    }
}
