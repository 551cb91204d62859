/*
 * Defines the messages for heroes, guild-war kill points and items, each a subclass of
 * fcPacketBase that sets its type id in its constructor. Request classes override _PacketToByte
 * and write tmp1, tmp2 and then their own fields into an fcByteStream that the caller supplies.
 * Reply classes override _ByteToPacket: they wrap the received bytes in a new fcByteStream, call
 * the base Deserialize(Stream) before anything else, read tmp1 and their fields, and return the
 * stream's p_readable_size. The wire layout is the order of the Serialize and Deserialize calls,
 * which in several replies differs from the order the fields are declared in, so sender and
 * receiver must change together. List replies read a count, clamp it to the fixed size of their
 * array, and fill only that many entries.
 */
using System;

/// <summary>
/// Receive-only message with a guild number and a kill point value; like every reply here, it
/// overrides only the parsing side.
/// </summary>
public class fcPacket_NotifyGuildWarKillPointAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	/// <summary>
	/// Declared as Int64, so it is read through the signed 64-bit Deserialize overload, not the
	/// ulong one used for the hero and item numbers elsewhere.
	/// </summary>
	public Int64 guild_no;	//!< [b]
	public int	 kill_point;	//!< [l]
	//==========================================
	// init
	//==========================================
	public fcPacket_NotifyGuildWarKillPointAck()
	{
		// The id comes from the fcPacketType member of the same name. Every constructor in this
		// file does this except the one in fcPacket_AddItemAck.
		type	= (ushort)fcPacketType.Packet_NotifyGuildWarKillPointAck;
	}

	/// <summary>
	/// The header read must come first, because the Deserialize calls consume the stream in
	/// sequence. The fields below would otherwise start at the wrong place. Reads proceed tmp1,
	/// guild_no, kill_point.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		guild_no = Deserialize( Stream, guild_no );
		kill_point = Deserialize( Stream, kill_point );

		// The result is whatever the stream reports as p_readable_size after the last read. Every
		// _ByteToPacket in this file ends this way, so a caller sees the same kind of value from
		// each reply.
		return Stream.p_readable_size;
	}
};
/// <summary>
/// Asks for the hero list. It has no fields beyond tmp1 and tmp2, which every request class here
/// writes first.
/// </summary>
public class fcPacket_GetHeroListReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	//==========================================
	// init
	//==========================================
	public fcPacket_GetHeroListReq()
	{
		type	= (ushort)fcPacketType.Packet_GetHeroListReq;
	}

	/// <summary>
	/// Writes into the stream passed in rather than one it creates, unlike the reply classes, which
	/// build their own stream from a byte array.
	/// </summary>
	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
	}
};
/// <summary>
/// Reply carrying up to ten HeroInfo records, preceded by a one-byte count.
/// </summary>
public class fcPacket_GetHeroListAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public byte  hero_list_count;	//!< [b]
	/// <summary>
	/// Fixed capacity of 10. Slots at or past hero_list_count are not touched by parsing, so they
	/// stay null on a fresh instance or keep earlier objects if the same instance parses a second
	/// reply.
	/// </summary>
	public HeroInfo[] hero_list = new HeroInfo[10] ;	//!< [Hd]
	//==========================================
	// init
	//==========================================
	public fcPacket_GetHeroListAck()
	{
		type	= (ushort)fcPacketType.Packet_GetHeroListAck;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		hero_list_count = Deserialize( Stream, hero_list_count );
		// Clamps the count so the loop cannot index past the array. A count of 12 becomes 10, and
		// only 10 records are read; any bytes for the other two are left unread by this method.
		// Because the count is a byte, it can never be negative.
		if( hero_list_count > hero_list.Length )
			hero_list_count = (byte)hero_list.Length;
		for(int idx=0;idx<hero_list_count;idx++)
		{
			// Each slot gets a new HeroInfo before reading from the shared stream, so objects
			// taken from a previous parse are not overwritten. The records must lie back to back
			// in the stream.
			hero_list[idx] = new HeroInfo();
			hero_list[idx].Deserialize(Stream );
		}

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request to create a hero; it sends a hero key and a sex flag after the two leading fields.
/// </summary>
public class fcPacket_CreateHeroReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	/// <summary>
	/// A 32-bit value here, while the hero_key fields in fcPacket_AddHeroAck and
	/// fcPacket_ChangeHeroReq are 16-bit, so their encodings differ in size.
	/// </summary>
	public uint   hero_key;	//!< [i]
	public bool   sex ;	//!< [b]
	//==========================================
	// init
	//==========================================
	public fcPacket_CreateHeroReq()
	{
		type	= (ushort)fcPacketType.Packet_CreateHeroReq;
	}

	/// <summary>
	/// Order on the wire: tmp1, tmp2, hero_key, sex. Changing the order changes the layout the
	/// receiver has to match.
	/// </summary>
	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, hero_key );
		Serialize( stream, sex );
	}
};
/// <summary>
/// Reply to hero creation with a single 32-bit unsigned result; this class does not interpret its
/// values.
/// </summary>
public class fcPacket_CreateHeroAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public uint result ;	//!< [i]
	//==========================================
	// init
	//==========================================
	public fcPacket_CreateHeroAck()
	{
		type	= (ushort)fcPacketType.Packet_CreateHeroAck;
	}

	/// <summary>
	/// Reads only tmp1 and result after the header.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		result = Deserialize( Stream, result );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request to delete one hero, identified by a 64-bit hero number written after tmp2.
/// </summary>
public class fcPacket_DeleteHeroReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public UInt64  hero_no;	//!< [r]
	//==========================================
	// init
	//==========================================
	public fcPacket_DeleteHeroReq()
	{
		type	= (ushort)fcPacketType.Packet_DeleteHeroReq;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, hero_no );
	}
};
/// <summary>
/// Reply to a delete request with the hero number and a signed 32-bit wait_delete value.
/// </summary>
public class fcPacket_DeleteHeroAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong  hero_no;	//!< [r]
	public int	wait_delete;	//!< [i]
	//==========================================
	// init
	//==========================================
	public fcPacket_DeleteHeroAck()
	{
		type	= (ushort)fcPacketType.Packet_DeleteHeroAck;
	}

	/// <summary>
	/// hero_no is read before wait_delete, matching the declaration order.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		hero_no = Deserialize( Stream, hero_no );
		wait_delete = Deserialize( Stream, wait_delete );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Reply announcing a hero: number, key, level, experience, name, sex and inventory slot count.
/// </summary>
public class fcPacket_AddHeroAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong   hero_no;	//!< [r]
	/// <summary>
	/// 16-bit here, unlike the 32-bit hero_key sent by fcPacket_CreateHeroReq.
	/// </summary>
	public ushort  hero_key;	//!< [s]
	public ushort   level;	//!< [s]
	public uint	exp;	//!< [i]
	public bool	sex;	//!< [b]
	public byte	max_inven_slot ;	//!< [b]
	/// <summary>
	/// Thirteen-element buffer. The Deserialize call below replaces the reference with whatever it
	/// returns.
	/// </summary>
	public char[] name = new char[13];	//!< [cm]
	//==========================================
	// init
	//==========================================
	public fcPacket_AddHeroAck()
	{
		type	= (ushort)fcPacketType.Packet_AddHeroAck;
	}

	/// <summary>
	/// The layout is hero_no, hero_key, level, exp, name, sex, max_inven_slot. This differs from
	/// the declaration order, because name is declared last but read fifth.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		hero_no = Deserialize( Stream, hero_no );
		hero_key = Deserialize( Stream, hero_key );
		level = Deserialize( Stream, level );
		exp = Deserialize( Stream, exp );
		// Passes -1 instead of an element count, as every fixed-size char and array field in this
		// file does. The reads that take a count pass the count field read just before.
		name = Deserialize( Stream, name, -1 );
		sex = Deserialize( Stream, sex );
		max_inven_slot = Deserialize( Stream, max_inven_slot );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request to switch to another hero, sending its 64-bit number and 16-bit key after the leading
/// fields.
/// </summary>
public class fcPacket_ChangeHeroReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public UInt64 change_hero_no;	//!< [r]
	public ushort change_hero_key;	//!< [s]
	//==========================================
	// init
	//==========================================
	public fcPacket_ChangeHeroReq()
	{
		type	= (ushort)fcPacketType.Packet_ChangeHeroReq;
	}

	/// <summary>
	/// Writes change_hero_no before change_hero_key; the reply below reads its fields in the same
	/// relative order.
	/// </summary>
	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, change_hero_no );
		Serialize( stream, change_hero_key );
	}
};
/// <summary>
/// Reply to a hero change: the hero number and the key that was switched to.
/// </summary>
public class fcPacket_ChangeHeroAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public UInt64 hero_no;	//!< [r]
	public ushort change_hero_key ;	//!< [s]
	//==========================================
	// init
	//==========================================
	public fcPacket_ChangeHeroAck()
	{
		type	= (ushort)fcPacketType.Packet_ChangeHeroAck;
	}

	/// <summary>
	/// Reads tmp1, hero_no and change_hero_key in sequence after the header.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		hero_no = Deserialize( Stream, hero_no );
		change_hero_key = Deserialize( Stream, change_hero_key );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Reply with a hero's new level and experience, plus battle_uid, max_hp and max_mana.
/// </summary>
public class fcPacket_UpdateHeroLevelAndExpAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public UInt64  hero_no;	//!< [r]
	public int	battle_uid;	//!< [i]
	public ushort   level;	//!< [s]
	public uint	exp;	//!< [i]
	public int	max_hp;	//!< [i]
	public int	max_mana ;	//!< [i]
	//==========================================
	// init
	//==========================================
	public fcPacket_UpdateHeroLevelAndExpAck()
	{
		type	= (ushort)fcPacketType.Packet_UpdateHeroLevelAndExpAck;
	}

	/// <summary>
	/// Reads six values after tmp1, in declaration order: hero_no, battle_uid, level, exp, max_hp
	/// and max_mana. battle_uid, max_hp and max_mana are signed 32-bit, exp is unsigned 32-bit and
	/// level is 16-bit.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		hero_no = Deserialize( Stream, hero_no );
		battle_uid = Deserialize( Stream, battle_uid );
		level = Deserialize( Stream, level );
		exp = Deserialize( Stream, exp );
		max_hp = Deserialize( Stream, max_hp );
		max_mana = Deserialize( Stream, max_mana );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request to set the leader hero by number and key.
/// </summary>
public class fcPacket_SetLeaderHeroReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong  leader_hero_no;	//!< [r]
	/// <summary>
	/// A signed short here and in the matching reply, unlike the ushort hero keys in the other
	/// classes.
	/// </summary>
	public short  leader_hero_key;	//!< [s]
	//==========================================
	// init
	//==========================================
	public fcPacket_SetLeaderHeroReq()
	{
		type	= (ushort)fcPacketType.Packet_SetLeaderHeroReq;
	}

	/// <summary>
	/// Order on the wire: tmp1, tmp2, leader_hero_no, leader_hero_key.
	/// </summary>
	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, leader_hero_no );
		Serialize( stream, leader_hero_key );
	}
};
/// <summary>
/// Reply to setting the leader hero: a one-byte result followed by the number and key.
/// </summary>
public class fcPacket_SetLeaderHeroAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	/// <summary>
	/// A single byte, while the result fields in fcPacket_CreateHeroAck and fcPacket_SellItemAck
	/// are 32-bit.
	/// </summary>
	public byte result;	//!< [b]
	public ulong  leader_hero_no;	//!< [r]
	public short  leader_hero_key;	//!< [s]
	//==========================================
	// init
	//==========================================
	public fcPacket_SetLeaderHeroAck()
	{
		type	= (ushort)fcPacketType.Packet_SetLeaderHeroAck;
	}

	/// <summary>
	/// result is read before the hero number and key, in declaration order.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		result = Deserialize( Stream, result );
		leader_hero_no = Deserialize( Stream, leader_hero_no );
		leader_hero_key = Deserialize( Stream, leader_hero_key );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request to restore a hero by its 64-bit number.
/// </summary>
public class fcPacket_RestoreHeroReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public UInt64 hero_no;	//!< [r]
	//==========================================
	// init
	//==========================================
	public fcPacket_RestoreHeroReq()
	{
		type	= (ushort)fcPacketType.Packet_RestoreHeroReq;
	}

	/// <summary>
	/// Same layout as fcPacket_DeleteHeroReq; only the type id set in the constructor tells the two
	/// apart.
	/// </summary>
	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, hero_no );
	}
};
/// <summary>
/// Reply to a restore request: a one-byte result, then the hero number.
/// </summary>
public class fcPacket_RestoreHeroAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public byte result;	//!< [b]
	public UInt64 hero_no ;	//!< [r]
	//==========================================
	// init
	//==========================================
	public fcPacket_RestoreHeroAck()
	{
		type	= (ushort)fcPacketType.Packet_RestoreHeroAck;
	}

	/// <summary>
	/// Reads result and then hero_no after tmp1.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		result = Deserialize( Stream, result );
		hero_no = Deserialize( Stream, hero_no );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// One reply in a possibly multi-part item list. It has start and end flags, an item_type byte and
/// up to twenty ItemProperty records.
/// </summary>
public class fcPacket_ItemListAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public bool  start;	//!< [b]
	public bool  end;	//!< [b]
	public byte	item_type;	//!< [b]
	public byte	item_count;	//!< [b]
	/// <summary>
	/// Capacity of 20; entries past item_count keep their previous contents.
	/// </summary>
	public ItemProperty[] item_list = new ItemProperty[20] ;	//!< [Hd]
	//==========================================
	// init
	//==========================================
	public fcPacket_ItemListAck()
	{
		type	= (ushort)fcPacketType.Packet_ItemListAck;
	}

	/// <summary>
	/// start, end and item_type come before the count. Joining several replies into one list is not
	/// done here; each call fills only this instance's array.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		start = Deserialize( Stream, start );
		end = Deserialize( Stream, end );
		item_type = Deserialize( Stream, item_type );
		item_count = Deserialize( Stream, item_count );
		// A count of 25 becomes 20, so only the first 20 records are read and the loop never goes
		// past the array.
		if( item_count > item_list.Length )
			item_count = (byte)item_list.Length;
		for(int idx=0;idx<item_count;idx++)
		{
			// A new ItemProperty is created for each slot before it reads itself from the stream,
			// so references kept from an earlier parse are not changed.
			item_list[idx] = new ItemProperty();
			item_list[idx].Deserialize(Stream );
		}

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Reply adding one item: a full ItemProperty and a one-byte reason.
/// </summary>
public class fcPacket_AddItemAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public byte  reason ;	//!< [b]
	/// <summary>
	/// Created with the instance, then replaced by a fresh object on every parse.
	/// </summary>
	public ItemProperty item = new ItemProperty();	//!< [str]
	//==========================================
	// init
	//==========================================
	public fcPacket_AddItemAck()
	{
		// This id follows the value that fcPacket_ItemListAck uses.
		type	= 11202;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		// The item record is read before reason even though reason is declared first. Replacing
		// item with a new object keeps an earlier parsed item separate from this one.
		item = new ItemProperty(); item.Deserialize( Stream );
		reason = Deserialize( Stream, reason );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Reply removing an item: the item number, a signed 32-bit move_count and a one-byte reason.
/// </summary>
public class fcPacket_RemoveItemAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong item_no;	//!< [r]
	public int	move_count;	//!< [i]
	public byte  reason ;	//!< [b]
	//==========================================
	// init
	//==========================================
	public fcPacket_RemoveItemAck()
	{
		type	= (ushort)fcPacketType.Packet_RemoveItemAck;
	}

	/// <summary>
	/// Reads item_no, move_count and reason after tmp1, in declaration order.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		item_no = Deserialize( Stream, item_no );
		move_count = Deserialize( Stream, move_count );
		reason = Deserialize( Stream, reason );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request to equip an item into a slot, with a 64-bit item number and a one-byte slot.
/// </summary>
public class fcPacket_EquipOnReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong  item_no;	//!< [r]
	public byte  slot;	//!< [b]
	//==========================================
	// init
	//==========================================
	public fcPacket_EquipOnReq()
	{
		type	= (ushort)fcPacketType.Packet_EquipOnReq;
	}

	/// <summary>
	/// Order on the wire: tmp1, tmp2, item_no, slot.
	/// </summary>
	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, item_no );
		Serialize( stream, slot );
	}
};
/// <summary>
/// Reply to an equip request, echoing the item number and slot.
/// </summary>
public class fcPacket_EquipOnAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong item_no ;	//!< [r]
	public byte slot;	//!< [b]
	//==========================================
	// init
	//==========================================
	public fcPacket_EquipOnAck()
	{
		type	= (ushort)fcPacketType.Packet_EquipOnAck;
	}

	/// <summary>
	/// Reads item_no before slot, matching the request's order for those two fields.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		item_no = Deserialize( Stream, item_no );
		slot = Deserialize( Stream, slot );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request to unequip an item; it carries no slot, only the item number.
/// </summary>
public class fcPacket_EquipOffReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong  item_no;	//!< [r]
	//==========================================
	// init
	//==========================================
	public fcPacket_EquipOffReq()
	{
		type	= (ushort)fcPacketType.Packet_EquipOffReq;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, item_no );
	}
};
/// <summary>
/// Reply to unequip, with just the item number after tmp1.
/// </summary>
public class fcPacket_EquipOffAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong item_no ;	//!< [r]
	//==========================================
	// init
	//==========================================
	public fcPacket_EquipOffAck()
	{
		type	= (ushort)fcPacketType.Packet_EquipOffAck;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		item_no = Deserialize( Stream, item_no );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request to sell a count of one item.
/// </summary>
public class fcPacket_SellItemReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong  item_no;	//!< [r]
	/// <summary>
	/// Unsigned 32-bit, sent after the item number.
	/// </summary>
	public uint item_count;	//!< [i]
	//==========================================
	// init
	//==========================================
	public fcPacket_SellItemReq()
	{
		type	= (ushort)fcPacketType.Packet_SellItemReq;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, item_no );
		Serialize( stream, item_count );
	}
};
/// <summary>
/// Reply to a sale: the item number, then a 32-bit unsigned result.
/// </summary>
public class fcPacket_SellItemAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong item_no;	//!< [r]
	public uint result ;	//!< [i]
	//==========================================
	// init
	//==========================================
	public fcPacket_SellItemAck()
	{
		type	= (ushort)fcPacketType.Packet_SellItemAck;
	}

	/// <summary>
	/// Reads item_no before result.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		item_no = Deserialize( Stream, item_no );
		result = Deserialize( Stream, result );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request to re-roll an option on an item. It sends the option index and a signed 32-bit gold
/// value.
/// </summary>
public class fcPacket_ReOptionReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong  item_no;	//!< [r]
	public byte reoption_no;	//!< [b]
	public int gold;	//!< [l]
	//==========================================
	// init
	//==========================================
	public fcPacket_ReOptionReq()
	{
		type	= (ushort)fcPacketType.Packet_ReOptionReq;
	}

	/// <summary>
	/// Order on the wire: tmp1, tmp2, item_no, reoption_no, gold.
	/// </summary>
	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, item_no );
		Serialize( stream, reoption_no );
		Serialize( stream, gold );
	}
};
/// <summary>
/// Reply with the new option for an item: the item number, the option index and an ItemOption
/// record.
/// </summary>
public class fcPacket_ReOptionAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong item_no;	//!< [r]
	public byte reoption_no;	//!< [b]
	public ItemOption option = new ItemOption();	//!< [str]
	//==========================================
	// init
	//==========================================
	public fcPacket_ReOptionAck()
	{
		type	= (ushort)fcPacketType.Packet_ReOptionAck;
	}

	/// <summary>
	/// The option record is read last and replaces option with a new object, so an ItemOption taken
	/// from an earlier parse keeps its values.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		item_no = Deserialize( Stream, item_no );
		reoption_no = Deserialize( Stream, reoption_no );
		option = new ItemOption(); option.Deserialize( Stream );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request to dismantle items, listed in a fixed array of ten item numbers.
/// </summary>
public class fcPacket_DismantleReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	/// <summary>
	/// No count is sent alongside this array. The write below passes -1 rather than a count, so how
	/// many entries go out is left to the Serialize overload, not to any field here.
	/// </summary>
	public ulong[] item_no = new ulong[10] ;	//!< [r]
	//==========================================
	// init
	//==========================================
	public fcPacket_DismantleReq()
	{
		type	= (ushort)fcPacketType.Packet_DismantleReq;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, item_no, -1 );
	}
};
/// <summary>
/// Reply to dismantling: the item numbers, a count, two key and count pairs, and a result.
/// </summary>
public class fcPacket_DismantleAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public byte   item_count;	//!< [b]
	public int	item_key1;	//!< [i]
	public int	item_cnt1;	//!< [i]
	public int	item_key2;	//!< [i]
	public int	item_cnt2;	//!< [i]
	public uint  result;	//!< [i]
	public ulong[] item_no = new ulong[10] ;	//!< [r]
	//==========================================
	// init
	//==========================================
	public fcPacket_DismantleAck()
	{
		type	= (ushort)fcPacketType.Packet_DismantleAck;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		// item_no comes directly after tmp1 although it is declared last. item_count is read after
		// it, so it cannot size this read.
		item_no = Deserialize( Stream, item_no, -1 );
		item_count = Deserialize( Stream, item_count );
		// The two key and count pairs are read in the order key1, cnt1, key2, cnt2, all as signed
		// 32-bit values, and then the unsigned result.
		item_key1 = Deserialize( Stream, item_key1 );
		item_cnt1 = Deserialize( Stream, item_cnt1 );
		item_key2 = Deserialize( Stream, item_key2 );
		item_cnt2 = Deserialize( Stream, item_cnt2 );
		result = Deserialize( Stream, result );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request to reinforce an item, paying a signed 32-bit gold amount.
/// </summary>
public class fcPacket_ReinforceReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong  item_no;	//!< [r]
	public int gold;	//!< [l]
	//==========================================
	// init
	//==========================================
	public fcPacket_ReinforceReq()
	{
		type	= (ushort)fcPacketType.Packet_ReinforceReq;
	}

	/// <summary>
	/// Order on the wire: tmp1, tmp2, item_no, gold.
	/// </summary>
	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, item_no );
		Serialize( stream, gold );
	}
};
/// <summary>
/// Reply to reinforcement: the item number, a byte, a 16-bit value and an ItemReinforce record.
/// </summary>
public class fcPacket_ReinforceAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong item_no;	//!< [r]
	public byte reinforce;	//!< [b]
	public ushort reinforce_value;	//!< [s]
	/// <summary>
	/// Created with the instance and, unlike the other record fields in this file, refilled in
	/// place rather than replaced on each parse.
	/// </summary>
	public ItemReinforce reinforce_info = new ItemReinforce();	//!< [str]
	//==========================================
	// init
	//==========================================
	public fcPacket_ReinforceAck()
	{
		type	= (ushort)fcPacketType.Packet_ReinforceAck;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		item_no = Deserialize( Stream, item_no );
		reinforce = Deserialize( Stream, reinforce );
		reinforce_value = Deserialize( Stream, reinforce_value );
		// Deserializes into the existing object, so any code holding this reinforce_info reference
		// sees the new values. A caller that needs the previous values must copy them before
		// parsing again.
		reinforce_info.Deserialize( Stream );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request that sends an item number, a one-byte option index and a 16-bit item_option_no.
/// </summary>
public class fcPacket_InitOptionCountReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong  item_no;	//!< [r]
	public byte	reoption_no;	//!< [c]
	public ushort item_option_no;	//!< [s]
	//==========================================
	// init
	//==========================================
	public fcPacket_InitOptionCountReq()
	{
		type	= (ushort)fcPacketType.Packet_InitOptionCountReq;
	}

	/// <summary>
	/// Order on the wire: tmp1, tmp2, item_no, reoption_no, item_option_no.
	/// </summary>
	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, item_no );
		Serialize( stream, reoption_no );
		Serialize( stream, item_option_no );
	}
};
/// <summary>
/// Reply with only the item number and option index after tmp1.
/// </summary>
public class fcPacket_InitOptionCountAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong item_no;	//!< [r]
	public byte reoption_no ;	//!< [b]
	//==========================================
	// init
	//==========================================
	public fcPacket_InitOptionCountAck()
	{
		type	= (ushort)fcPacketType.Packet_InitOptionCountAck;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		item_no = Deserialize( Stream, item_no );
		reoption_no = Deserialize( Stream, reoption_no );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Reply with an item number, an ItemOption record and a one-byte reoption_value.
/// </summary>
public class fcPacket_SelectReOptionInfoAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong item_no;	//!< [r]
	public byte reoption_value;	//!< [b]
	public ItemOption option = new ItemOption();	//!< [str]
	//==========================================
	// init
	//==========================================
	public fcPacket_SelectReOptionInfoAck()
	{
		type	= (ushort)fcPacketType.Packet_SelectReOptionInfoAck;
	}

	/// <summary>
	/// The option record is read before reoption_value even though reoption_value is declared
	/// first. Reordering these reads would misparse both fields.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		item_no = Deserialize( Stream, item_no );
		option = new ItemOption(); option.Deserialize( Stream );
		reoption_value = Deserialize( Stream, reoption_value );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request carrying an item number and a bool flag named original.
/// </summary>
public class fcPacket_SelectReOptionReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong  item_no;	//!< [r]
	public bool original;	//!< [b]
	//==========================================
	// init
	//==========================================
	public fcPacket_SelectReOptionReq()
	{
		type	= (ushort)fcPacketType.Packet_SelectReOptionReq;
	}

	/// <summary>
	/// Order on the wire: tmp1, tmp2, item_no, original.
	/// </summary>
	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, item_no );
		Serialize( stream, original );
	}
};
/// <summary>
/// Request for one hero's equipment list, sent as a 64-bit hero number after the leading fields.
/// </summary>
public class fcPacket_CharacterEquipListReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong hero_no;	//!< [r]
	//==========================================
	// init
	//==========================================
	public fcPacket_CharacterEquipListReq()
	{
		type	= (ushort)fcPacketType.Packet_CharacterEquipListReq;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, hero_no );
	}
};
/// <summary>
/// Reply listing equipped item keys for a hero, with a one-byte count and up to twenty 32-bit keys.
/// </summary>
public class fcPacket_CharacterEquipListAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong hero_no;	//!< [c]
	public byte   item_count;	//!< [b]
	public uint[] item_key = new uint[20] ;	//!< [i]
	//==========================================
	// init
	//==========================================
	public fcPacket_CharacterEquipListAck()
	{
		type	= (ushort)fcPacketType.Packet_CharacterEquipListAck;
	}

	/// <summary>
	/// item_count must be read before item_key, because its value is passed as the element count
	/// for the key array. This reply passes no clamp against the 20-slot array, unlike the object
	/// lists.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		hero_no = Deserialize( Stream, hero_no );
		item_count = Deserialize( Stream, item_count );
		item_key = Deserialize( Stream, item_key, (int)item_count );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request for one player's hero information, chosen by a player number and a one-byte info_case.
/// </summary>
public class fcPacket_GetHeroInfoReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong owner_player_no;	//!< [r]
	public byte	info_case;	//!< [b]
	//==========================================
	// init
	//==========================================
	public fcPacket_GetHeroInfoReq()
	{
		type	= (ushort)fcPacketType.Packet_GetHeroInfoReq;
	}

	/// <summary>
	/// Order on the wire: tmp1, tmp2, owner_player_no, info_case.
	/// </summary>
	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, owner_player_no );
		Serialize( stream, info_case );
	}
};
/// <summary>
/// Reply with hero and owner details: numbers, names, levels, key, sex, guild data and a nation
/// code.
/// </summary>
public class fcPacket_GetHeroInfoAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong owner_player_no;	//!< [r]
	public ulong  hero_no;	//!< [r]
	public char[] owner_player_name = new char[13];	//!< [cm]
	public short  player_level;	//!< [s]
	public short  hero_key;	//!< [s]
	public bool  sex;	//!< [b]
	public short hero_level;	//!< [s]
	public long guild_no;	//!< [b]
	public char[] guild_name = new char[19];	//!< [cm]
	/// <summary>
	/// Four signed 16-bit values, read as one fixed-size array.
	/// </summary>
	public short[] guild_symbol = new short[4] ;	//!< [s]
	public char[] nation_code = new char[11];	//!< [cm]
	//==========================================
	// init
	//==========================================
	public fcPacket_GetHeroInfoAck()
	{
		type	= (ushort)fcPacketType.Packet_GetHeroInfoAck;
	}

	/// <summary>
	/// The layout follows the declaration order exactly: owner_player_no, hero_no,
	/// owner_player_name, player_level, hero_key, sex, hero_level, guild_no, guild_name,
	/// guild_symbol and nation_code. Each char buffer and guild_symbol is replaced by what its -1
	/// read returns.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		owner_player_no = Deserialize( Stream, owner_player_no );
		hero_no = Deserialize( Stream, hero_no );
		owner_player_name = Deserialize( Stream, owner_player_name, -1 );
		player_level = Deserialize( Stream, player_level );
		hero_key = Deserialize( Stream, hero_key );
		sex = Deserialize( Stream, sex );
		hero_level = Deserialize( Stream, hero_level );
		guild_no = Deserialize( Stream, guild_no );
		guild_name = Deserialize( Stream, guild_name, -1 );
		guild_symbol = Deserialize( Stream, guild_symbol, -1 );
		nation_code = Deserialize( Stream, nation_code, -1 );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// One part of another player's equipped item list, with up to twenty ItemProperty records.
/// </summary>
public class fcPacket_GetHeroEquipItemListAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong owner_player_no;	//!< [r]
	public bool  start;	//!< [b]
	public bool  end;	//!< [b]
	public byte   item_count;	//!< [b]
	public ItemProperty[] item_list = new ItemProperty[20] ;	//!< [Hd]
	//==========================================
	// init
	//==========================================
	public fcPacket_GetHeroEquipItemListAck()
	{
		type	= (ushort)fcPacketType.Packet_GetHeroEquipItemListAck;
	}

	/// <summary>
	/// owner_player_no comes before the start and end flags, so this layout is not the same as
	/// fcPacket_ItemListAck. That class has item_type where this one has the owner number.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		owner_player_no = Deserialize( Stream, owner_player_no );
		start = Deserialize( Stream, start );
		end = Deserialize( Stream, end );
		item_count = Deserialize( Stream, item_count );
		// The same clamp as the other lists: a count above 20 is cut to 20, and only that many
		// records are read.
		if( item_count > item_list.Length )
			item_count = (byte)item_list.Length;
		for(int idx=0;idx<item_count;idx++)
		{
			// Every slot read gets a fresh ItemProperty; slots past the count are not touched.
			item_list[idx] = new ItemProperty();
			item_list[idx].Deserialize(Stream );
		}

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request for a hero's skill list, sending both the owner's player number and the hero number.
/// </summary>
public class fcPacket_GetHeroSkillListReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong owner_player_no;	//!< [r]
	public ulong hero_no;	//!< [r]
	//==========================================
	// init
	//==========================================
	public fcPacket_GetHeroSkillListReq()
	{
		type	= (ushort)fcPacketType.Packet_GetHeroSkillListReq;
	}

	/// <summary>
	/// Order on the wire: tmp1, tmp2, owner_player_no, hero_no.
	/// </summary>
	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, owner_player_no );
		Serialize( stream, hero_no );
	}
};
/// <summary>
/// One part of a hero's skill list, with up to fifty SkillInfo records.
/// </summary>
public class fcPacket_GetHeroSkillListAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong hero_no;	//!< [r]
	public bool  start;	//!< [b]
	public bool  end;	//!< [b]
	/// <summary>
	/// A signed 32-bit count, wider than the byte counts of the other lists.
	/// </summary>
	public int	 skill_info_count;	//!< [i]
	public SkillInfo[] skill_info = new SkillInfo[50] ;	//!< [Hd]
	//==========================================
	// init
	//==========================================
	public fcPacket_GetHeroSkillListAck()
	{
		type	= (ushort)fcPacketType.Packet_GetHeroSkillListAck;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		hero_no = Deserialize( Stream, hero_no );
		start = Deserialize( Stream, start );
		end = Deserialize( Stream, end );
		skill_info_count = Deserialize( Stream, skill_info_count );
		// Clamped without a cast, because the count is already an int. A count of 60 becomes 50,
		// and a negative count makes the loop below run zero times.
		if( skill_info_count > skill_info.Length )
			skill_info_count = skill_info.Length;
		for(int idx=0;idx<skill_info_count;idx++)
		{
			// Each record is a new SkillInfo read from the shared stream in order.
			skill_info[idx] = new SkillInfo();
			skill_info[idx].Deserialize(Stream );
		}

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request to use an item, identified only by its 64-bit number.
/// </summary>
public class fcPacket_UseItemReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong item_no;	//!< [r]
	//==========================================
	// init
	//==========================================
	public fcPacket_UseItemReq()
	{
		type	= (ushort)fcPacketType.Packet_UseItemReq;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, item_no );
	}
};
/// <summary>
/// Reply to using an item: two one-byte type fields followed by two 32-bit unsigned values.
/// </summary>
public class fcPacket_UseItemAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public byte   use_type;	//!< [b]
	public byte   attach_type;	//!< [b]
	public uint	attach_value;	//!< [i]
	public uint   attach_cnt;	//!< [i]
	//==========================================
	// init
	//==========================================
	public fcPacket_UseItemAck()
	{
		type	= (ushort)fcPacketType.Packet_UseItemAck;
	}

	/// <summary>
	/// Reads use_type, attach_type, attach_value and attach_cnt after tmp1, in declaration order.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		use_type = Deserialize( Stream, use_type );
		attach_type = Deserialize( Stream, attach_type );
		attach_value = Deserialize( Stream, attach_value );
		attach_cnt = Deserialize( Stream, attach_cnt );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request to swap the positions of two items by their numbers.
/// </summary>
public class fcPacket_SwapItemPositionReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong first_item_no;	//!< [r]
	public ulong second_item_no;	//!< [r]
	//==========================================
	// init
	//==========================================
	public fcPacket_SwapItemPositionReq()
	{
		type	= (ushort)fcPacketType.Packet_SwapItemPositionReq;
	}

	/// <summary>
	/// first_item_no is written before second_item_no; the reply reads them in the same order.
	/// </summary>
	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, first_item_no );
		Serialize( stream, second_item_no );
	}
};
/// <summary>
/// Reply to a swap: the two item numbers, then one position byte for each.
/// </summary>
public class fcPacket_SwapItemPositionAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong first_item_no;	//!< [r]
	public ulong second_item_no;	//!< [r]
	public byte first_item_position;	//!< [b]
	public byte second_item_position;	//!< [b]
	//==========================================
	// init
	//==========================================
	public fcPacket_SwapItemPositionAck()
	{
		type	= (ushort)fcPacketType.Packet_SwapItemPositionAck;
	}

	/// <summary>
	/// Both numbers are read before both positions, not as interleaved pairs.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		first_item_no = Deserialize( Stream, first_item_no );
		second_item_no = Deserialize( Stream, second_item_no );
		first_item_position = Deserialize( Stream, first_item_position );
		second_item_position = Deserialize( Stream, second_item_position );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request to move an item, sending the item number and then a hero number.
/// </summary>
public class fcPacket_MoveItemPositionReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong  item_no;	//!< [r]
	public ulong hero_no;	//!< [r]
	//==========================================
	// init
	//==========================================
	public fcPacket_MoveItemPositionReq()
	{
		type	= (ushort)fcPacketType.Packet_MoveItemPositionReq;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, item_no );
		Serialize( stream, hero_no );
	}
};
/// <summary>
/// Reply to a move, echoing the item and hero numbers.
/// </summary>
public class fcPacket_MoveItemPositionAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong item_no;	//!< [r]
	public ulong hero_no ;	//!< [r]
	//==========================================
	// init
	//==========================================
	public fcPacket_MoveItemPositionAck()
	{
		type	= (ushort)fcPacketType.Packet_MoveItemPositionAck;
	}

	/// <summary>
	/// Reads item_no then hero_no after tmp1.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		item_no = Deserialize( Stream, item_no );
		hero_no = Deserialize( Stream, hero_no );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request that carries no item data of its own; only the two leading fields are written.
/// </summary>
public class fcPacket_SellItemMultiReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	//==========================================
	// init
	//==========================================
	public fcPacket_SellItemMultiReq()
	{
		type	= (ushort)fcPacketType.Packet_SellItemMultiReq;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
	}
};
/// <summary>
/// One part of a multi-item sale reply, with start and end flags and up to ten item numbers.
/// </summary>
public class fcPacket_SellItemMultiAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public bool  start;	//!< [b]
	public bool  end;	//!< [b]
	public byte   item_cnt;	//!< [b]
	public ulong[] item_no = new ulong[10] ;	//!< [r]
	//==========================================
	// init
	//==========================================
	public fcPacket_SellItemMultiAck()
	{
		type	= (ushort)fcPacketType.Packet_SellItemMultiAck;
	}

	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		start = Deserialize( Stream, start );
		end = Deserialize( Stream, end );
		item_cnt = Deserialize( Stream, item_cnt );
		// item_cnt read just before is passed as the element count. This reply passes no clamp
		// against the 10-slot array, unlike the ItemProperty lists.
		item_no = Deserialize( Stream, item_no, (int)item_cnt );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request to change one reinforcement entry on an item: an index byte and a signed 32-bit gold
/// amount.
/// </summary>
public class fcPacket_ReinforceChangeReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong  item_no;	//!< [r]
	public byte	 reinforce_change_index;	//!< [b]
	public int	 gold;	//!< [l]
	//==========================================
	// init
	//==========================================
	public fcPacket_ReinforceChangeReq()
	{
		type	= (ushort)fcPacketType.Packet_ReinforceChangeReq;
	}

	/// <summary>
	/// Order on the wire: tmp1, tmp2, item_no, reinforce_change_index, gold.
	/// </summary>
	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, item_no );
		Serialize( stream, reinforce_change_index );
		Serialize( stream, gold );
	}
};
/// <summary>
/// Reply to a reinforcement change: the index, the changed value, the total and a change flag.
/// </summary>
public class fcPacket_ReinforceChangeAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong item_no;	//!< [r]
	public byte reinforce_change_index;	//!< [b]
	public ushort reinforce_change_value;	//!< [s]
	public ushort total_reinforce_value;	//!< [s]
	public bool change ;	//!< [b]
	//==========================================
	// init
	//==========================================
	public fcPacket_ReinforceChangeAck()
	{
		type	= (ushort)fcPacketType.Packet_ReinforceChangeAck;
	}

	/// <summary>
	/// Reads, in declaration order, the item number, the index byte, two 16-bit values and the
	/// bool.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		item_no = Deserialize( Stream, item_no );
		reinforce_change_index = Deserialize( Stream, reinforce_change_index );
		reinforce_change_value = Deserialize( Stream, reinforce_change_value );
		total_reinforce_value = Deserialize( Stream, total_reinforce_value );
		change = Deserialize( Stream, change );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request to combine items, sending one material item number.
/// </summary>
public class fcPacket_CombinationItemReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong material_item_no;	//!< [r]
	//==========================================
	// init
	//==========================================
	public fcPacket_CombinationItemReq()
	{
		type	= (ushort)fcPacketType.Packet_CombinationItemReq;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, material_item_no );
	}
};
/// <summary>
/// Reply to combination, carrying one ItemProperty.
/// </summary>
public class fcPacket_CombinationItemAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ItemProperty item = new ItemProperty();	//!< [str]
	//==========================================
	// init
	//==========================================
	public fcPacket_CombinationItemAck()
	{
		type	= (ushort)fcPacketType.Packet_CombinationItemAck;
	}

	/// <summary>
	/// item is replaced by a new ItemProperty before reading, so a reference kept from a previous
	/// parse is left unchanged.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		item = new ItemProperty(); item.Deserialize( Stream );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request to change an item's state, sent as a bool is_lock.
/// </summary>
public class fcPacket_UpdateStateItemReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong item_no;	//!< [r]
	public bool	is_lock;	//!< [b]
	//==========================================
	// init
	//==========================================
	public fcPacket_UpdateStateItemReq()
	{
		type	= (ushort)fcPacketType.Packet_UpdateStateItemReq;
	}

	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, item_no );
		Serialize( stream, is_lock );
	}
};
/// <summary>
/// Reply with the item number and a one-byte state, wider than the bool sent in the request.
/// </summary>
public class fcPacket_UpdateStateItemAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong   item_no;	//!< [r]
	public byte state ;	//!< [b]
	//==========================================
	// init
	//==========================================
	public fcPacket_UpdateStateItemAck()
	{
		type	= (ushort)fcPacketType.Packet_UpdateStateItemAck;
	}

	/// <summary>
	/// Reads item_no then state after tmp1.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		item_no = Deserialize( Stream, item_no );
		state = Deserialize( Stream, state );

		return Stream.p_readable_size;
	}
};
/// <summary>
/// Request pairing an item number with a 32-bit abnormal_key.
/// </summary>
public class fcPacket_SelectAbnormalKeyItemReq : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ushort tmp2 ;	//!< [b]
	public ulong  item_no;	//!< [r]
	public uint   abnormal_key;	//!< [i]
	//==========================================
	// init
	//==========================================
	public fcPacket_SelectAbnormalKeyItemReq()
	{
		type	= (ushort)fcPacketType.Packet_SelectAbnormalKeyItemReq;
	}

	/// <summary>
	/// Order on the wire: tmp1, tmp2, item_no, abnormal_key.
	/// </summary>
	protected override void _PacketToByte( fcByteStream stream )
	{
		Serialize( stream, tmp1 );
		Serialize( stream, tmp2 );
		Serialize( stream, item_no );
		Serialize( stream, abnormal_key );
	}
};
/// <summary>
/// Reply echoing the item number and abnormal_key.
/// </summary>
public class fcPacket_SelectAbnormalKeyItemAck : fcPacketBase
{
	//==========================================
	// variable
	//==========================================
	public ulong tmp1;	//!< [us]
	public ulong  item_no;	//!< [r]
	public uint  abnormal_key ;	//!< [i]
	//==========================================
	// init
	//==========================================
	public fcPacket_SelectAbnormalKeyItemAck()
	{
		type	= (ushort)fcPacketType.Packet_SelectAbnormalKeyItemAck;
	}

	/// <summary>
	/// Reads item_no before abnormal_key, matching the request's order for those fields.
	/// </summary>
	protected override int _ByteToPacket( byte[] data )
	{
		fcByteStream Stream = new fcByteStream(data);	//<--- ByteStream생성
		Deserialize(Stream);	// <-- 헤더 읽음

		tmp1 = Deserialize( Stream, tmp1 );
		item_no = Deserialize( Stream, item_no );
		abnormal_key = Deserialize( Stream, abnormal_key );

		return Stream.p_readable_size;
	}
};
