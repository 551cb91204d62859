/*
 * Describes one skill's key, level, grade, point and reinforce level, written by Serialize and
 * read by Deserialize in that same sequence.
 */
using System;

public class SkillInfo : fcSerializedObject
{
	public Int32	skill_key;
	public UInt16	level;
	public Byte		grade;
	public Int32	point;
	public UInt16	reinforce_level;
    
	public SkillInfo()
	{
	}

	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.skill_key);
		base.Serialize(stream, this.level);
		// grade is a single Byte between the UInt16 level and the Int32 point; changing its type
		// changes which overload both calls use at this position.
		base.Serialize(stream, this.grade);
		base.Serialize(stream, this.point);
		base.Serialize(stream, this.reinforce_level);
	}

	public void Deserialize(fcByteStream stream)
	{
		this.skill_key			= base.Deserialize(stream, this.skill_key);
		this.level				= base.Deserialize(stream, this.level);
		this.grade				= base.Deserialize(stream, this.grade);
		this.point				= base.Deserialize(stream, this.point);
		this.reinforce_level	= base.Deserialize(stream, this.reinforce_level);
	}
}
