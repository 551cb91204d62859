/*
 * Pairs a death-match map key with a mode, two Int32 values streamed with the map key first in
 * both methods.
 */
using System;

public class fcDeathMatchInfo : fcSerializedObject
{
	public Int32						map_key;
	public Int32						mode;
	public fcDeathMatchInfo()
	{
	}
	
	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.map_key);
		base.Serialize(stream, this.mode);
	}
	
	public void Deserialize(fcByteStream stream)
	{
		this.map_key		= base.Deserialize(stream, this.map_key);
		this.mode			= base.Deserialize(stream, this.mode);
	}
}
