/*
 * Wraps a single Int32 count that Serialize writes and Deserialize reads back through the base
 * overloads.
 */
using System;

public class ContentCountInfo : fcSerializedObject
{
	public Int32						_battle_zone_count;		// 로비 배틀 존 유저숫자
    public ContentCountInfo()
	{
	}

	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this._battle_zone_count);
	}

	public void Deserialize(fcByteStream stream)
	{
		this._battle_zone_count = base.Deserialize(stream, this._battle_zone_count);
	}
}
