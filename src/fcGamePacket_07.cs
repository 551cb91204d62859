/*
 * Defines request and reply packets for bulk equipment sales, artifact level-up, combination,
 * grade-up and transfer, consumable combination, a ranked-hero lookup, and avatar combination and
 * option changes. Each request subclass sets its type7 code in the constructor and overrides
 * _PacketToByte to write tmp1, tmp2 and then its own fields onto an fcByteStream. Each reply
 * subclass overrides _ByteToPacket: it wraps the received bytes in a new stream, calls the base
 * Deserialize(stream) first, and then reads its fields. The order of these calls, not the field
 * declarations, is the wire layout, so any added, removed or reordered field must match the other
 * end exactly. Nested structures (CombinationInfo, ItemProperty, ItemOption) read themselves from
 * the same stream, continuing where the packet's own reads stop.
 */
using System;

public class fcPacket_SellEquipItemMultiReq : fcPacketBase
{
	public UInt64 tmp1;
	public UInt16 tmp2;
	
	/// <summary>
	/// Ten slots, all zero until the caller fills them. The whole array reference is handed to
	/// Serialize.
	/// </summary>
	public UInt64[] item_no = new UInt64[10];

	public fcPacket_SellEquipItemMultiReq()
	{
		// Every constructor in this file only stamps the type code. No other field is set beyond
		// its declaration.
		this.type	= (UInt16)NetPackType.type7.sell_equip_item_multi_req;
	}


	protected override void	_PacketToByte(fcByteStream stream)
	{
		// tmp1 and then tmp2 lead every request body in this file, ahead of the packet-specific
		// fields.
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		
		// The -1 is passed unchanged to the base class's array overload. The counted carat list in
		// the shop packets passes a real element count instead.
		Serialize(stream, item_no, -1);						// unsigned long
	}
}

public class fcPacket_SellEquipItemMultiAck : fcPacketBase
{
	public UInt64 tmp1;

	public fcPacket_SellEquipItemMultiAck()
	{
		type	= (UInt16)NetPackType.type7.sell_equip_item_multi_ack;
	}

	
	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		// This call must stay the first read. Every field read after it continues from wherever it
		// leaves the stream.
		Deserialize(stream);
		
		tmp1	= Deserialize(stream, tmp1);						// unsigned long
		
		// Returns the stream's p_readable_size as it stands after the last read. The caller
		// receives it as the decode result.
		return stream.p_readable_size;
	}
}

public class fcPacket_ArtifactLevelUpReq : fcPacketBase
{
	public UInt64 tmp1;
	public UInt16 tmp2;

	public UInt64 item_no;
	public int request_consume;
	/// <summary>
	/// Twelve material slots, zero by default.
	/// </summary>
	public UInt64[] material_item_no = new UInt64[12];

	public fcPacket_ArtifactLevelUpReq()
	{
		type	= (UInt16)NetPackType.type7.artifact_level_up_req;
	}

	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);

		// Write order here is item_no, then the material array, then request_consume. This differs
		// from the declaration order, and the bytes follow these calls, not the field list.
		Serialize(stream, item_no);						// unsigned UInt64
		Serialize(stream, material_item_no, -1);                      // unsigned UInt64
		Serialize(stream, request_consume);
	}
}

public class fcPacket_ArtifactLevelUpAck : fcPacketBase
{
	public UInt64 tmp1;

	public UInt64 item_no;
	public UInt16 ret_level;
	public UInt32 ret_exp;

	public fcPacket_ArtifactLevelUpAck()
	{
		type	= (UInt16)NetPackType.type7.artifact_level_up_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);

		tmp1	        = Deserialize(stream, tmp1);	// unsigned UInt64

		// The item number is followed by a 16-bit level and a 32-bit experience value. Each read
		// picks its Deserialize overload from the field's declared type, so changing a field's
		// type changes how it is read.
		item_no         = Deserialize(stream, item_no);	// unsigned UInt64
		ret_level       = Deserialize(stream, ret_level);	// unsigned UInt16
		ret_exp         = Deserialize(stream, ret_exp);	// unsigned UInt32

		return stream.p_readable_size;
	}
}

public class fcPacket_ArtifactCombinationReq : fcPacketBase
{
	public UInt64 tmp1;
	public UInt16 tmp2;

	public UInt64 first_item_no;
	public UInt64 second_item_no;

	public fcPacket_ArtifactCombinationReq()
	{
		type	= (UInt16)NetPackType.type7.artifact_combination_req;
	}

	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);

		// first_item_no is written before second_item_no. Swapping these lines swaps which item
		// the receiver sees in each position.
		Serialize(stream, first_item_no);						// unsigned long
		Serialize(stream, second_item_no);						// unsigned long
	}
}

public class fcPacket_ArtifactCombinationAck : fcPacketBase
{
	public UInt64 tmp1;

	public UInt64 new_item_no;

	public fcPacket_ArtifactCombinationAck()
	{
		type	= (UInt16)NetPackType.type7.artifact_combination_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);

		tmp1	        = Deserialize(stream, tmp1	        );		// unsigned long

		new_item_no     = Deserialize(stream, new_item_no);		// unsigned long

		return stream.p_readable_size;
	}
}

public class fcPacket_ArtifactGradeUpReq : fcPacketBase
{
	public UInt64 tmp1;
	public UInt16 tmp2;

	public UInt64 main_item_no;
	public UInt64 material_item_no;

	public fcPacket_ArtifactGradeUpReq()
	{
		type	= (UInt16)NetPackType.type7.artifact_grade_up_req;
	}

	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);

		// Same body layout as the transfer, avatar option change and relocation requests: two
		// 64-bit item numbers after tmp1 and tmp2. Only the type code tells these packets apart.
		Serialize(stream, main_item_no);						// unsigned long
		Serialize(stream, material_item_no);						// unsigned long
	}
}

public class fcPacket_ArtifactGradeUpAck : fcPacketBase
{
	public UInt64 tmp1;

	public UInt64 main_item_no;

	public fcPacket_ArtifactGradeUpAck()
	{
		type	= (UInt16)NetPackType.type7.artifact_grade_up_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);

		tmp1	        = Deserialize(stream, tmp1);		// unsigned long

		main_item_no    = Deserialize(stream, main_item_no);		// unsigned long

		return stream.p_readable_size;
	}
}

public class fcPacket_ArtifactTransReq : fcPacketBase
{
	public UInt64 tmp1;
	public UInt16 tmp2;

	public UInt64 main_item_no;
	public UInt64 material_item_no;

	public fcPacket_ArtifactTransReq()
	{
		type	= (UInt16)NetPackType.type7.artifact_trans_req;
	}

	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);

		Serialize(stream, main_item_no);						// unsigned long
		Serialize(stream, material_item_no);						// unsigned long
	}
}

public class fcPacket_ArtifactTransAck : fcPacketBase
{
	public UInt64 tmp1;

	public UInt64 	main_item_no;
	public UInt16 	main_trans_value;

	public fcPacket_ArtifactTransAck()
	{
		type	= (UInt16)NetPackType.type7.artifact_trans_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);

		tmp1	        = Deserialize(stream, tmp1		);		// unsigned long

		main_item_no    = Deserialize(stream, main_item_no	);		// unsigned long
		// main_trans_value is read as an unsigned 16-bit value directly after the item number.
		main_trans_value= Deserialize(stream, main_trans_value	);		// unsigned short

		return stream.p_readable_size;
	}
}

public class fcPacket_CombinationConsumableReq : fcPacketBase
{
	public UInt64 tmp1;
	public UInt16 tmp2;

	public int	combination_key;
	public int	combination_count;

	public fcPacket_CombinationConsumableReq()
	{
		type	= (UInt16)NetPackType.type7.combination_consumable_req;
	}

	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);

		// Two ints, key then count. Their order here is their order on the wire.
		Serialize(stream, combination_key		);
		Serialize(stream, combination_count		);
	}
}

public class fcPacket_CombinationConsumableAck : fcPacketBase
{
	public UInt64 tmp1;

	public int				new_item_key; 
	public int				add_item_cnt;
	public CombinationInfo 	combination_info = new CombinationInfo();

	public fcPacket_CombinationConsumableAck()
	{
		type	= (UInt16)NetPackType.type7.combination_consumable_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);

		tmp1	        = Deserialize(stream, tmp1		);		// unsigned long

		new_item_key    = Deserialize(stream, new_item_key	);
		add_item_cnt    = Deserialize(stream, add_item_cnt	);
		
		// A fresh CombinationInfo replaces the instance from the field initializer, so nothing
		// from an earlier decode into this object carries over. It reads the remaining bytes from
		// the same stream, starting right after add_item_cnt.
		combination_info = new CombinationInfo();
		combination_info.Deserialize(stream);

		return stream.p_readable_size;
	}
}

public class fcPacket_GetRankingHeroInfoReq : fcPacketBase
{
	public UInt64 	tmp1;
	public UInt16 	tmp2;

	public UInt64 	owner_player_no;
	public UInt64 	ranking_hero_no;
	public byte 	info_case;

	public fcPacket_GetRankingHeroInfoReq()
	{
		type	= (UInt16)NetPackType.type7.get_ranking_hero_info_req;
	}

	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);

		Serialize(stream, owner_player_no	);		// unsigned long
		Serialize(stream, ranking_hero_no	);		// unsigned long
		// info_case goes out as a single byte and is the last field of the body.
		Serialize(stream, info_case			);		// unsigned char
	}
}

public class fcPacket_AvatarCombinationReq : fcPacketBase
{
	public UInt64 	tmp1;
	public UInt16 	tmp2;

	public bool		original;
	public bool		auto_combination;

	public UInt64 	main_item_no;
	public UInt64[]	material_item_no = new UInt64[5];

	public fcPacket_AvatarCombinationReq()
	{
		type	= (UInt16)NetPackType.type7.avatar_combination_req;
	}

	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);

		// The two bool flags come before the item numbers. material_item_no holds five slots that
		// stay zero unless filled.
		Serialize(stream, original		);		// bool
		Serialize(stream, auto_combination);
		
		Serialize(stream, main_item_no		);		// unsigned long
		Serialize(stream, material_item_no, -1);		// unsigned long
	}
}

public class fcPacket_AvatarCombinationAck : fcPacketBase
{
	public UInt64 tmp1;

	public bool auto_combination;
	public ItemProperty new_item_no = new ItemProperty ();

	public fcPacket_AvatarCombinationAck()
	{
		type	= (UInt16)NetPackType.type7.avatar_combination_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);

		tmp1	        		= Deserialize(stream, tmp1		);		// unsigned long
		auto_combination		= Deserialize(stream, auto_combination);        // bool
		
		// new_item_no holds a whole ItemProperty. It is rebuilt on each decode and read after the
		// auto_combination flag.
		new_item_no = new ItemProperty ();
		new_item_no.Deserialize(stream);

		return stream.p_readable_size;
	}
}

public class fcPacket_AvatarOptionChangeReq : fcPacketBase
{
	public UInt64 	tmp1;
	public UInt16 	tmp2;

	public UInt64 	main_item_no;
	public UInt64	material_item_no;

	public fcPacket_AvatarOptionChangeReq()
	{
		type	= (UInt16)NetPackType.type7.avatar_option_change_req;
	}

	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);

		Serialize(stream, main_item_no		);		// unsigned long
		Serialize(stream, material_item_no	);		// unsigned long
	}
}

public class fcPacket_AvatarOptionChangeAck : fcPacketBase
{
	public UInt64 	tmp1;

	public UInt64 	item_no;
	public byte 	option_count;
	public ItemOption[] option = new ItemOption[5];

	public fcPacket_AvatarOptionChangeAck()
	{
		type	= (UInt16)NetPackType.type7.avatar_option_change_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);

		tmp1	        = Deserialize(stream, tmp1			);		// unsigned long

		item_no     	= Deserialize(stream, item_no		);		// unsigned long
		option_count	= Deserialize(stream, option_count	);		// unsigned char

		// The five-slot array is kept when option_count fits and replaced by an exact-size array
		// only when it is null or too short. For example, option_count 3 keeps length 5 and leaves
		// slots 3 and 4 untouched, while option_count 7 yields a new length-7 array. option.Length
		// is therefore not the number of options read.
		if (option == null || option.Length < option_count)
			option = new ItemOption[option_count];

		// option_count is a byte, so at most 255 ItemOption records follow. A count of zero skips
		// the loop and reads nothing more.
		for (int i=0; i<option_count; ++i) 
		{
			// Each slot gets a new ItemOption before it reads itself from the stream, in slot
			// order.
			option[i] = new ItemOption ();
			option[i].Deserialize(stream);
		}

		return stream.p_readable_size;
	}
}

public class fcPacket_AvatarSelectReOptionInfoReq : fcPacketBase
{
	public UInt64 tmp1;
	public UInt16 tmp2;

	public UInt64 item_no;
	public bool original;

	public fcPacket_AvatarSelectReOptionInfoReq()
	{
		type	= (UInt16)NetPackType.type7.avatar_select_reoption_info_req;
	}

	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);

		Serialize(stream, item_no		);		// unsigned long
		Serialize(stream, original		);		// bool
	}
}

public class fcPacket_AvatarSelectReOptionInfoAck : fcPacketBase
{
	public UInt64 tmp1;

	public ItemProperty main_item_no = new ItemProperty ();

	public fcPacket_AvatarSelectReOptionInfoAck()
	{
		type	= (UInt16)NetPackType.type7.avatar_select_reoption_info_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);

		tmp1	        	= Deserialize(stream, tmp1	        );		// unsigned long

		// Rebuilt on each decode, then filled from the stream right after tmp1.
		main_item_no = new ItemProperty ();
		main_item_no.Deserialize(stream);

		return stream.p_readable_size;
	}
}

public class fcPacket_AvatarOptionRelocationReq : fcPacketBase
{
	public UInt64 tmp1;
	public UInt16 tmp2;

	public UInt64 first_item_no;
	public UInt64 material_item_no;

	public fcPacket_AvatarOptionRelocationReq()
	{
		type	= (UInt16)NetPackType.type7.avatar_option_relocation_req;
	}

	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);

		Serialize(stream, first_item_no);
		Serialize(stream, material_item_no);
	}
}

public class fcPacket_AvatarOptionRelocationAck : fcPacketBase
{
	public UInt64 tmp1;

	public ItemProperty main_item = new ItemProperty ();
	public ItemProperty material_item = new ItemProperty ();

	public fcPacket_AvatarOptionRelocationAck()
	{
		type	= (UInt16)NetPackType.type7.avatar_option_relocation_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);

		tmp1	        	= Deserialize(stream, tmp1	        );		// unsigned long

		// main_item is read before material_item. Both are fresh instances, so each decode fully
		// replaces the previous pair.
		main_item = new ItemProperty ();
		main_item.Deserialize(stream);

		material_item = new ItemProperty ();
		material_item.Deserialize(stream);

		return stream.p_readable_size;
	}
}
