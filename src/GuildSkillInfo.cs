/*
 * Pairs a guild skill key with its level and moves them through an fcByteStream, with the key
 * first on both paths.
 */
using System;

public class GuildSkillInfo : fcSerializedObject
{
	public Int32 skill_key;
	public UInt16 skill_level;

	public GuildSkillInfo()
	{
	}
	
	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.skill_key);
		base.Serialize(stream, this.skill_level);
	}
	
	public void Deserialize(fcByteStream stream)
	{
		this.skill_key		= base.Deserialize(stream, this.skill_key);
		this.skill_level	= base.Deserialize(stream, this.skill_level);
	}
}
