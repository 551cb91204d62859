/*
 * Holds the shop and payment packets. These cover shop purchases priced in several currencies,
 * carat-to-gold exchange, activity charging, provider cash purchases, and receipt consumption for
 * Google Play, App Store and Xsolla. They also cover a purchase-failure notice, the random shop's
 * list, purchase, refresh and slot expansion, and the carat purchase list. Requests write tmp1 and
 * tmp2 and then their fields, while replies call the base Deserialize(stream) before reading
 * theirs. In both directions the sequence of calls, not the field declarations, defines the bytes.
 * Char buffers carry strings and go through the array overloads with -1, whereas the carat list is
 * read with an explicit count taken from the preceding byte.
 */
using System;

public class fcPacket_PurchaseShopItemReq : fcPacketBase
{
	public UInt64 tmp1;
	public UInt16 tmp2;

	public int 	product_type;
	public int	carat;
	public int	gold;
	public int	mileage;
	public int	deathmatch;

	public fcPacket_PurchaseShopItemReq()
	{
            type	= (UInt16)NetPackType.type37.purchase_shop_item_req;
	}


	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		
		// product_type comes first, followed by four int amounts in the order carat, gold,
		// mileage, deathmatch.
		Serialize(stream, product_type);
		Serialize(stream, carat);
		Serialize(stream, gold);
		Serialize(stream, mileage);
		Serialize(stream, deathmatch);
	}
}

public class fcPacket_PurchaseShopItemAck : fcPacketBase
{
	public UInt64 tmp1;

	public byte		reward_type;
	public int 		reward_value;
	public int		reward_cnt;

	public fcPacket_PurchaseShopItemAck()
	{
        type	= (UInt16)NetPackType.type37.purchase_shop_item_ack;
	}


	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1			= Deserialize(stream, tmp1);		// unsigned UInt64

		// The reply describes one reward: a byte kind, an int value and an int count.
		reward_type		= Deserialize(stream, reward_type);	
		reward_value	= Deserialize(stream, reward_value);
		reward_cnt		= Deserialize(stream, reward_cnt);
		
		return stream.p_readable_size;
	}
}

public class fcPacket_ExchangeCaratToGoldAck : fcPacketBase
{
	public UInt64 tmp1;

	public byte 	result;
	public int 		result_gold_purchase;
	public int		result_gold_reward;
	public int		result_carat_purchase;
	public int		result_carat_reward;

	public fcPacket_ExchangeCaratToGoldAck()
	{
		type	= (UInt16)NetPackType.type37.exchange_carat_to_gold_ack;
	}


	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1		    		= Deserialize(stream, tmp1);

		result		    		= Deserialize(stream, result);		        
		// After the result byte come four ints: gold purchase and gold reward, then carat purchase
		// and carat reward.
		result_gold_purchase	= Deserialize(stream, result_gold_purchase);
        result_gold_reward   	= Deserialize(stream, result_gold_reward);
        result_carat_purchase	= Deserialize(stream, result_carat_purchase);
        result_carat_reward  	= Deserialize(stream, result_carat_reward);
		
		return stream.p_readable_size;
	}
}

public class fcPacket_ChargeActivityAck : fcPacketBase
{
	/// <summary>
	/// tmp1 is declared long here rather than UInt64, so the signed 64-bit overload reads it.
	/// </summary>
	public long tmp1;

	public byte 	result;
	public byte 	activity_type;
	public short 	activity;
	public short 	next_activity_update_second;
	public int		carat_purchase;
	public int		carat_reward;
	
	public fcPacket_ChargeActivityAck()
	{
		type	= (UInt16)NetPackType.type37.charge_activity_ack;
	}
	
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1		    		= Deserialize(stream, tmp1);
		
		result		    		= Deserialize(stream, result);
		activity_type	    	= Deserialize(stream, activity_type);		        
		// activity and next_activity_update_second are signed 16-bit reads placed between
		// activity_type and the two carat ints.
		activity			    = Deserialize(stream, activity	);
		next_activity_update_second	= Deserialize(stream, next_activity_update_second);
		carat_purchase        	= Deserialize(stream, carat_purchase);
		carat_reward     		= Deserialize(stream, carat_reward);
		
		return stream.p_readable_size;
	}
}

public class fcPacket_PurchaseCashItemReq : fcPacketBase
{
	public UInt64 tmp1;
	public UInt16 tmp2;
	
	public int 		credentials;
	public byte		provider;	// cs191DealerProvider
	
	/// <summary>
	/// account_id is a 34-char buffer written between provider and store_type.
	/// </summary>
	public char[]  	account_id = new char[34];              // string

	public byte 	store_type;
	public short 	product_type;

	public fcPacket_PurchaseCashItemReq()
	{
            type	= (UInt16)NetPackType.type37.purchase_cash_item_req;
	}


	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		
		Serialize(stream, credentials);
		Serialize(stream, provider);
		// The string buffer sits mid-body, so its encoded size decides where store_type and
		// product_type fall in the bytes the receiver reads.
		Serialize(stream, account_id, -1);
		
		Serialize(stream, store_type);	
		Serialize(stream, product_type);	
	}
}

public class fcPacket_PurchaseCashItemAck : fcPacketBase
{
	public UInt64 tmp1;

	public byte 	result;//cs191DealerPurchaseCachItemThreadReuslt
	public byte		store_type;
	public short	product_type;
	public int		payload;

	public fcPacket_PurchaseCashItemAck()
	{
		type	= (UInt16)NetPackType.type37.purchase_cash_item_ack;
	}


	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1			= Deserialize(stream, tmp1);		// unsigned UInt64

		result			= Deserialize(stream, result);	
		store_type		= Deserialize(stream, store_type);	
		product_type	= Deserialize(stream, product_type);	
		// payload is the last field read, after the store_type and product_type echoed from the
		// request.
		payload			= Deserialize(stream, payload);	
		
		return stream.p_readable_size;
	}
}

public class fcPacket_ConsumeGooglePlayCashItemReq : fcPacketBase
{
	public UInt64 tmp1;
	public UInt16 tmp2;

	public int	credentials;
	
	public short	product_type;
	/// <summary>
	/// The Google Play body carries token, order_id and currency buffers. The Xsolla body is the
	/// same minus token, and the App Store body replaces them with receipt_data and has no
	/// currency.
	/// </summary>
	public char[] 	token = new char[1025];			// string
	public char[] 	order_id = new char[51];        // string
	public int 		payload;
	public float 	price;
	public char[]	currency = new char[4];

	public fcPacket_ConsumeGooglePlayCashItemReq()
	{
        type = (UInt16)NetPackType.type37.consume_google_play_cash_item_req;
	}


	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		
		Serialize(stream, credentials);
		Serialize(stream, product_type);	
		
		Serialize(stream, token, -1);	
		Serialize(stream, order_id, -1);	

		Serialize(stream, payload);	
		// price is a float, written after payload and before the currency buffer.
		Serialize(stream, price);	
		Serialize(stream, currency, -1);	
	}
}


public class fcPacket_ConsumeAppStoreCashItemReq : fcPacketBase
{
    public UInt64 tmp1;
    public UInt16 tmp2;
    
    public int credentials;
    
    public short product_type;
    public char[] receipt_data = new char[8001];			// string

    public int payload;
    public float price;

    public fcPacket_ConsumeAppStoreCashItemReq()
    {
        type = (UInt16)NetPackType.type37.consume_app_store_cash_item_req;
    }


    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        
        Serialize(stream, credentials);
        Serialize(stream, product_type);

        // receipt_data, at 8001 chars, is the largest buffer in this group. It sits between
        // product_type and payload.
        Serialize(stream, receipt_data, -1);
        
        Serialize(stream, payload);
        Serialize(stream, price);
        
    }
}

//xsolla
public class fcPacket_ConsumeXsollaCashItemReq : fcPacketBase
{
	public UInt64 tmp1;
	public UInt16 tmp2;

	public int	credentials;
	
	public short	product_type;
	public char[] 	order_id = new char[51];        // string
	public int 		payload;
	public float 	price;
	public char[]	currency = new char[4];

	public fcPacket_ConsumeXsollaCashItemReq()
	{
        type = (UInt16)NetPackType.type37.consume_xsolla_cash_item_req;
	}


	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		
		Serialize(stream, credentials);
		Serialize(stream, product_type);	
		
		Serialize(stream, order_id, -1);	

		Serialize(stream, payload);	
		Serialize(stream, price);	
		Serialize(stream, currency, -1);	
	}
}


public class fcPacket_PurchaseCashItemXsollaAck : fcPacketBase
{
	public UInt64	tmp1;

	public byte 	result;//cs191DealerPurchaseCachItemThreadReuslt
	public short	product_type;
	public int		payload;
	public bool		is_send_box;
	public char[] 	token = new char[65];			// string

	public fcPacket_PurchaseCashItemXsollaAck()
	{
		type	= (UInt16)NetPackType.type37.purchase_cash_item_xsolla_ack;
	}


	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1			= Deserialize(stream, tmp1);		// unsigned UInt64

		result			= Deserialize(stream, result);
		// token is declared last but read second, right after result. The reads follow the wire
		// order, not the field list.
		token			= Deserialize(stream, token, -1);	// string

		product_type	= Deserialize(stream, product_type);
		payload			= Deserialize(stream, payload);
		is_send_box		= Deserialize(stream, is_send_box);
		return stream.p_readable_size;
	}
}

public class fcPacket_FailPurchaseCashItemReq : fcPacketBase
{
	public UInt64 tmp1;
	public Int16 tmp2;

	public fcPacket_FailPurchaseCashItemReq()
	{
		type	= (UInt16)NetPackType.type37.fail_purchase_cash_item_req;
	}


	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		// The body is only tmp1 and tmp2. Note that tmp2 is declared Int16 here, so the signed
		// overload writes it.
		Serialize(stream, tmp2);
	}
}

public class fcPacket_ConsumePurchaseCashItemAck : fcPacketBase
{
	/// <summary>
	/// The enum is backed by int while the result field is a byte. Values 0 to 12 fit, but
	/// comparisons need a cast.
	/// </summary>
	public enum result_type : int
	{
		success                                         = 0,                                // 성공
		invalid_app_id                                  = 1,                                // 잘못된 APP ID
		invalid_token                                   = 2,                                // 잘못된 토큰
		incorrect_world_no                              = 3,                                // 잘못된 월드 번호
		invalid_payload                                 = 4,                                // 잘못된 인자
		cancelled_token                                 = 5,                                // 환불된 토큰
		different_product_id                            = 6,                                // 다른 상품 ID
		consumed_token                                  = 7,                                // 이미 소모된 토큰
		used_payload                                    = 8,                                // 이미 보상 지급된 인자
		expired_payload                                 = 9,                                // 시간 지난 인자
		db_error                                        = 10,                               // db 에러
		consume_error                                   = 11,                               // 소비 에러
		exception                                       = 12,   
	};

	public UInt64 tmp1;

	public byte		result;
	public short	world_no;
	public byte		store_type;
	public short 	product_type;

	public fcPacket_ConsumePurchaseCashItemAck()
	{
            type	= (UInt16)NetPackType.type37.consume_purchase_cash_item_ack;
	}

	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1			= Deserialize(stream, tmp1);		// unsigned UInt64

		result			= Deserialize(stream, result);
		// world_no is signed 16-bit and is read between result and store_type.
		world_no		= Deserialize(stream, world_no);
		store_type		= Deserialize(stream, store_type);
		product_type	= Deserialize(stream, product_type);
		return stream.p_readable_size;
	}
}

public class fcPacket_RandomShopListReq : fcPacketBase
{
	public UInt64 	tmp1;
	public UInt16 	tmp2;
	
	public UInt16 shop_type;
	
	public fcPacket_RandomShopListReq()
	{
		type	= (UInt16)NetPackType.type37.random_shop_list_req;
	}
	
	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		
		Serialize(stream, shop_type);	// unsigned short	
	}
}

public class fcPacket_RandomShopListAck : fcPacketBase
{
	public UInt64 tmp1;
	
	public UInt16 shop_type;
	public RandomShopInfo	random_shop_info = new RandomShopInfo ();

	public fcPacket_RandomShopListAck()
	{
		type	= (UInt16)NetPackType.type37.random_shop_list_ack;
	}
	
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1				= Deserialize(stream, tmp1);
		
		shop_type			= Deserialize(stream, shop_type);
		
		// Unlike the other replies' nested objects, no new RandomShopInfo is created before
		// reading. The instance from the field initializer is read into on every decode, so what a
		// second decode leaves in it depends on RandomShopInfo.Deserialize.
		random_shop_info.Deserialize(stream);					
		return stream.p_readable_size;
	}
}

public class fcPacket_RandomShopPurchaseReq : fcPacketBase
{
	public UInt64 tmp1;
	public UInt16 tmp2;
	
	public UInt16 shop_type;
	public byte index;
	
	public UInt16 purchase_type;
	public int value;
	public int buy_value;
	
	public fcPacket_RandomShopPurchaseReq()
	{
		type	= (UInt16)NetPackType.type37.random_shop_purchase_req;
	}
	
	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		
		Serialize(stream, shop_type);	// unsigned short
		// The body order is shop_type, index, purchase_type, value, buy_value. The reply echoes
		// shop_type and index back.
		Serialize(stream, index	);	// unsigned char
		
		Serialize(stream, purchase_type	);	// unsigned short
		Serialize(stream, value	);	// long
		Serialize(stream, buy_value	);	// long
	}
}

public class fcPacket_RandomShopPurchaseAck : fcPacketBase
{
	public UInt64 tmp1;
	
	public UInt16 shop_type;
	public byte index;
	
	public fcPacket_RandomShopPurchaseAck()
	{
		type	= (UInt16)NetPackType.type37.random_shop_purchase_ack;
	}
	
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1					= Deserialize(stream, tmp1);
		
		shop_type				= Deserialize(stream, shop_type);	// unsigned short
		index	= Deserialize(stream, index	);	// unsigned char
		return stream.p_readable_size;
	}
}

public class fcPacket_RandomShopRefreshReq : fcPacketBase
{
	public UInt64 	tmp1;
	public UInt16 	tmp2;
	
	public UInt16 	shop_type;
	
	public fcPacket_RandomShopRefreshReq()
	{
		type	= (UInt16)NetPackType.type37.random_shop_refresh_req;
	}
	
	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		
		// Only shop_type follows the leading fields. The matching reply carries tmp1 alone.
		Serialize(stream, shop_type);
	}
}

public class fcPacket_RandomShopRefreshAck : fcPacketBase
{
	public UInt64 tmp1;
	
	public fcPacket_RandomShopRefreshAck()
	{
		type	= (UInt16)NetPackType.type37.random_shop_refresh_ack;
	}
	
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1					= Deserialize(stream, tmp1);
		return stream.p_readable_size;
	}
}

public class fcPacket_RandomShopExpandSlotReq : fcPacketBase
{
	public UInt64	tmp1;
	public UInt16	tmp2;
	
	public UInt16	shop_type;
	
	public fcPacket_RandomShopExpandSlotReq()
	{
		type	= (UInt16)NetPackType.type37.random_shop_expand_slot_req;
	}
	
	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, tmp1);
		Serialize(stream, tmp2);
		
		Serialize(stream, shop_type);
	}
}

public class fcPacket_RandomShopExpandSlotAck : fcPacketBase
{
	public UInt64 tmp1;
	
	public byte able_shop_index;
	
	public fcPacket_RandomShopExpandSlotAck()
	{
		type	= (UInt16)NetPackType.type37.random_shop_expand_slot_ack;
	}
	
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1					= Deserialize(stream, tmp1);
		
		// The reply's only payload is a single unsigned byte.
		able_shop_index			= Deserialize(stream, able_shop_index);	// unsigned char
		return stream.p_readable_size;
	}
}

public class fcPacket_CaratPurchaseInfoListAck : fcPacketBase
{
	public UInt64 tmp1;
	
	public byte			product_count;
	/// <summary>
	/// Twenty slots by default, but the read below replaces this array with whatever Deserialize
	/// returns.
	/// </summary>
	public int[]		product_type = new int[20];
	
	public fcPacket_CaratPurchaseInfoListAck()
	{
		type	= (UInt16)NetPackType.type37.carat_purchase_info_list_ack;
	}
	
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1					= Deserialize(stream, tmp1);
		
		product_count			= Deserialize (stream, product_count);					
		// product_count, read just before, is passed as the element count. A count of 0 asks for
		// no elements, and at most 255 can be asked for; product_type becomes the array that call
		// returns.
		product_type			= Deserialize (stream, product_type, (int)product_count);					
		return stream.p_readable_size;
	}
}

public class fcPacket_AddCaratPurchaseInfoAck : fcPacketBase
{
	public UInt64 tmp1;
	
	public int			product_type;
	
	public fcPacket_AddCaratPurchaseInfoAck()
	{
		type	= (UInt16)NetPackType.type37.add_carat_purchase_info_ack;
	}
	
	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1					= Deserialize(stream, tmp1);
		
		// Carries a single product_type, unlike the counted list in the previous reply.
		product_type			= Deserialize (stream, product_type);					
		return stream.p_readable_size;
	}
}
