/*
 * Describes a random shop: RandomShopInfoDetail is one entry with type, value, count, buy type,
 * buy value, index and a sell flag, and RandomShopInfo holds ten such entries plus a refresh time,
 * refresh count, index and refresh day. RandomShopInfo writes and reads the ten entries before its
 * own scalars, even though those scalars are declared first, and each entry streams its seven
 * fields in declaration order.
 */
using System;

public class RandomShopInfoDetail : fcSerializedObject
{
	public UInt16						type;
	public Int32						value;
	public Int32						count;
	public UInt16						buy_type;
	public Int32						buy_value;
	public UInt16						index;
	public Boolean						is_sell;
	public RandomShopInfoDetail()
	{
	}
	
	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.type);
		base.Serialize(stream, this.value);
		base.Serialize(stream, this.count);
		base.Serialize(stream, this.buy_type);
		base.Serialize(stream, this.buy_value);
		base.Serialize(stream, this.index);
		base.Serialize(stream, this.is_sell);
	}
	
	public void Deserialize(fcByteStream stream)
	{
		this.type			= base.Deserialize(stream, this.type);
		this.value			= base.Deserialize(stream, this.value);
		this.count			= base.Deserialize(stream, this.count);
		this.buy_type		= base.Deserialize(stream, this.buy_type);
		this.buy_value		= base.Deserialize(stream, this.buy_value);
		this.index			= base.Deserialize(stream, this.index);
		this.is_sell		= base.Deserialize(stream, this.is_sell);
	}
}

public class RandomShopInfo : fcSerializedObject
{
	public Int32						refresh_random_shop_time;

	public Byte							refresh_random_shop_cnt;
	public Byte							able_random_shop_index;
	public Int32						random_shop_cnt_refresh_day;

	/// <summary>
	/// The loops use the literal 10, so this array must keep at least ten pre-created entries; with
	/// fewer, Serialize and Deserialize throw before reaching the scalars.
	/// </summary>
	public RandomShopInfoDetail[]		random_shop_info_detail					= new RandomShopInfoDetail[10];
	public RandomShopInfo()
	{
		for (int i = 0; i < 10; ++i)
		{
			this.random_shop_info_detail[i] = new RandomShopInfoDetail();
		}
	}
	
	public void Serialize(fcByteStream stream)
	{
		for (int i = 0; i < 10; ++i)
		{
			this.random_shop_info_detail[i].Serialize(stream);
		}
		// The scalars follow the ten entries on the wire; moving them ahead would need the same
		// change in Deserialize.
		base.Serialize(stream, this.refresh_random_shop_time);
		base.Serialize(stream, this.refresh_random_shop_cnt);
		base.Serialize(stream, this.able_random_shop_index);
		base.Serialize(stream, this.random_shop_cnt_refresh_day);
	}
	
	public void Deserialize(fcByteStream stream)
	{
		for (int i = 0; i < 10; ++i)
		{
			this.random_shop_info_detail[i].Deserialize(stream);
		}
		this.refresh_random_shop_time		= base.Deserialize(stream, this.refresh_random_shop_time);
		this.refresh_random_shop_cnt		= base.Deserialize(stream, this.refresh_random_shop_cnt);
		this.able_random_shop_index			= base.Deserialize(stream, this.able_random_shop_index);
		this.random_shop_cnt_refresh_day	= base.Deserialize(stream, this.random_shop_cnt_refresh_day);
	}
}
