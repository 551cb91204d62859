/*
 * Holds a free product type and count, written and read as two Int32 values in that order through
 * the base serializer.
 */
using System;

public class FreePurchaseInfo : fcSerializedObject
{
	public Int32						free_product_type;
	public Int32						free_product_cnt;
	public FreePurchaseInfo()
	{
	}
	
	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.free_product_type);
		base.Serialize(stream, this.free_product_cnt);
	}
	
	public void Deserialize(fcByteStream stream)
	{
		this.free_product_type		= base.Deserialize(stream, this.free_product_type);
		this.free_product_cnt		= base.Deserialize(stream, this.free_product_cnt);
	}
}
