/*
 * Pairs a mission key with a skip count, both UInt32, and streams them with the mission key first
 * in both directions.
 */
using System;

public class RaidAndPartySkipInfo : fcSerializedObject
{
	public UInt32						mission_key;
	public UInt32						skip_cnt;
	public RaidAndPartySkipInfo()
	{
	}
	
	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.mission_key);
		base.Serialize(stream, this.skip_cnt);
	}
	
	public void Deserialize(fcByteStream stream)
	{
		this.mission_key		= base.Deserialize(stream, this.mission_key);
		this.skip_cnt		= base.Deserialize(stream, this.skip_cnt);
	}
}
