/*
 * Holds world-boss ranking rows: WorldBossRankingInfo describes one ranked player with name, rank,
 * leader key, guild data, point, nation code, levels and hero number, and
 * WorldBossGuildRankingInfo describes one ranked guild. Each class streams its fields in
 * declaration order, with the embedded GuildSymbol writing or reading itself between the guild
 * name and the point. Serialize and Deserialize in each class must change together, since the
 * reader relies on the exact sequence.
 */
using System;

public class WorldBossRankingInfo : fcSerializedObject
{
	public ulong						player_no;
	/// <summary>
	/// The fixed-size char buffers are sent through the overload that takes -1, and Deserialize
	/// stores the array that call returns back in the field.
	/// </summary>
	public char[]						name				= new char[13];
	public uint							rank;
	public ushort						leader_key;
	public byte							sex;
	public char[]						guild_name			= new char[19];
	/// <summary>
	/// Created inline so symbol.Serialize and symbol.Deserialize never run on null; Deserialize
	/// fills this instance rather than replacing it.
	/// </summary>
	public GuildSymbol					symbol				= new GuildSymbol();
	public uint							point;
	public char[]						nation_code			= new char[11];
	public Int16						player_level;
	public Int16						guild_level;
	public UInt64						hero_no;

	public WorldBossRankingInfo()
	{
	} 

	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.player_no);
		this.Serialize(stream, this.name, -1);
		base.Serialize(stream, this.rank);
		base.Serialize(stream, this.leader_key);
		base.Serialize(stream, this.sex);
		this.Serialize(stream, this.guild_name, -1);
		this.symbol.Serialize(stream);
		base.Serialize(stream, this.point);
		this.Serialize(stream, this.nation_code, -1);
		base.Serialize(stream, this.player_level);
		base.Serialize(stream, this.guild_level);
		base.Serialize(stream, this.hero_no);
	}

	public void Deserialize(fcByteStream stream)
	{
		this.player_no		= base.Deserialize(stream, this.player_no);
		this.name			= this.Deserialize(stream, this.name, -1);
		this.rank			= base.Deserialize(stream, this.rank);
		this.leader_key		= base.Deserialize(stream, this.leader_key);
		this.sex			= base.Deserialize(stream, this.sex);
		this.guild_name		= this.Deserialize(stream, this.guild_name, -1);
		this.symbol.Deserialize(stream);
		this.point			= base.Deserialize(stream, this.point);
		this.nation_code	= this.Deserialize(stream, this.nation_code, -1);
		this.player_level	= base.Deserialize(stream, this.player_level);
		this.guild_level	= base.Deserialize(stream, this.guild_level);
		this.hero_no		= base.Deserialize(stream, this.hero_no);
	}
}

public class WorldBossGuildRankingInfo : fcSerializedObject
{
	/// <summary>
	/// Starts with player_no like the player row, but carries guild_no and has no player name,
	/// leader key, player level or hero number.
	/// </summary>
	public ulong						player_no;
	public uint							rank;
	public ulong						guild_no;
	public char[]						guild_name			= new char[19];
	public GuildSymbol					symbol				= new GuildSymbol();
	public uint							point;
	public char[]						nation_code			= new char[11];
	public Int16						guild_level;

	public WorldBossGuildRankingInfo()
	{
	} 

	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.player_no);
		base.Serialize(stream, this.rank);
		base.Serialize(stream, this.guild_no);
		this.Serialize(stream, this.guild_name, -1);
		this.symbol.Serialize(stream);
		base.Serialize(stream, this.point);
		this.Serialize(stream, this.nation_code, -1);
		base.Serialize(stream, this.guild_level);
	}

	public void Deserialize(fcByteStream stream)
	{
		this.player_no		= base.Deserialize(stream, this.player_no);
		this.rank			= base.Deserialize(stream, this.rank);
		this.guild_no		= base.Deserialize(stream, this.guild_no);
		this.guild_name		= this.Deserialize(stream, this.guild_name, -1);
		this.symbol.Deserialize(stream);
		this.point			= base.Deserialize(stream, this.point);
		this.nation_code	= this.Deserialize(stream, this.nation_code, -1);
		this.guild_level	= base.Deserialize(stream, this.guild_level);
	}
}
