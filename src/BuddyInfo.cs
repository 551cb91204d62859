/*
 * Packs one buddy entry: name, account and player numbers, levels, image, login and stamina flags,
 * logout time, help timer, guild data and nation code. Serialize and Deserialize walk the fields
 * in one shared order, so a field that is added or moved must change both methods at the same
 * spot.
 */
using System;

public class BuddyInfo : fcSerializedObject
{
	/// <summary>
	/// The char arrays are fixed-size buffers sent through the overload that takes -1, and
	/// Deserialize assigns the array that call returns back to the field.
	/// </summary>
	public char[]		name									= new char[13];
	public UInt64		account_no;
	public UInt64		player_no;
	public Int16		player_level;
	public UInt16		level;
	public UInt16		image;
	public Byte			sex;
	public Byte			is_login;
	public Byte			can_get_stamina;	// 캐릭터 열람 상대방 스태미나 선물 있는지
	public Int64		last_logout_time;
	public Int32		help_remain_sec;
	public UInt64		guild_no;
	public char[]		guild_name								= new char[19];
	/// <summary>
	/// Created inline so Serialize and Deserialize can call into it without a null check;
	/// Deserialize fills this instance rather than replacing it.
	/// </summary>
	public GuildSymbol	symbol									= new GuildSymbol();
	public char[]		nation_code								= new char[11];

	public BuddyInfo()
	{
	} 

	public void Serialize(fcByteStream stream)
	{
		this.Serialize(stream, this.name, -1);
		this.Serialize(stream, this.account_no);
		base.Serialize(stream, this.player_no);
		base.Serialize(stream, this.player_level);
		base.Serialize(stream, this.level);
		base.Serialize(stream, this.image);
		base.Serialize(stream, this.sex);
		base.Serialize(stream, this.is_login);
		base.Serialize(stream, this.can_get_stamina);
		base.Serialize(stream, this.last_logout_time);
		base.Serialize(stream, this.help_remain_sec);
		this.Serialize(stream, this.guild_name, -1);
		// On the wire guild_no follows the symbol, not guild_name as in the field list, and
		// Deserialize reads in this same order.
		this.symbol.Serialize(stream);
		base.Serialize(stream, this.guild_no);
		this.Serialize(stream, this.nation_code, -1);
	}

	public void Deserialize(fcByteStream stream)
	{
		this.name				= this.Deserialize(stream, this.name, -1);
		this.account_no			= base.Deserialize(stream, this.account_no);
		this.player_no			= base.Deserialize(stream, this.player_no);
		this.player_level		= base.Deserialize(stream, this.player_level);
		this.level				= base.Deserialize(stream, this.level);
		this.image				= base.Deserialize(stream, this.image);
		this.sex				= base.Deserialize(stream, this.sex);
		this.is_login			= base.Deserialize(stream, this.is_login);
		this.can_get_stamina	= base.Deserialize(stream, this.can_get_stamina);
		this.last_logout_time	= base.Deserialize(stream, this.last_logout_time);
		this.help_remain_sec	= base.Deserialize(stream, this.help_remain_sec);
		this.guild_name			= this.Deserialize(stream, this.guild_name		, -1);
		this.symbol.Deserialize(stream);
		this.guild_no			= base.Deserialize(stream, this.guild_no);
		this.nation_code		= this.Deserialize(stream, this.nation_code		, -1);
	}
}
