/*
 * Holds a refresh day, a VIP type and a value, serialized as Int32, Byte and UInt16 in that order
 * and read back the same way.
 */
using System;

public class VipContentsInfo : fcSerializedObject
{
	public Int32							_refresh_day;
	public Byte								_vip_type;
	public UInt16							_value;

	public VipContentsInfo()
	{
	}
	
	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this._refresh_day);
		base.Serialize(stream, this._vip_type);
		base.Serialize(stream, this._value);
	}
	
	public void Deserialize(fcByteStream stream)
	{
		this._refresh_day	= base.Deserialize(stream, this._refresh_day);
		this._vip_type		= base.Deserialize(stream, this._vip_type);
		this._value			= base.Deserialize(stream, this._value);
	}
}
