/*
 * Holds a package product type and its remaining time, serialized and deserialized as two Int32
 * values with the type first.
 */
using System;

public class PackagePurchaseInfo : fcSerializedObject
{
	public Int32						product_type;
	public Int32						remain_time;
	public PackagePurchaseInfo()
	{
	}
	
	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.product_type);
		base.Serialize(stream, this.remain_time);
	}
	
	public void Deserialize(fcByteStream stream)
	{
		this.product_type		= base.Deserialize(stream, this.product_type);
		this.remain_time		= base.Deserialize(stream, this.remain_time);
	}
}
