/*
 * Builds event records in three layers: EventCondition is a type and value pair, EventReward a
 * type with two values and a count, and EventComposition holds a number, a type, three conditions
 * and three rewards. EventComposition's Serialize writes its scalars, then every condition, then
 * every reward, calling each nested object's own method; Deserialize reads them back in the same
 * sequence into the objects made in its constructor.
 */
using System;

public class EventCondition : fcSerializedObject
{
	public Int16 type;
	public Int32 value;

	public EventCondition()
	{
	}
	
	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.type);
		base.Serialize(stream, this.value);
	}
	
	public void Deserialize(fcByteStream stream)
	{
		this.type		= base.Deserialize(stream, this.type);
		this.value		= base.Deserialize(stream, this.value);
	}
}

public class EventReward : fcSerializedObject
{
	public Int16 type;
	/// <summary>
	/// The loops in both methods run to values.Length, so replacing this array with one of another
	/// length changes how many values are written and read.
	/// </summary>
	public Int32[] values = new Int32[2];
	public Int32 count;

	public EventReward()
	{
	}
	
	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.type);
		for (int i = 0; i < this.values.Length; ++i)
		{
			base.Serialize(stream, this.values[i]);
		}
		base.Serialize(stream, this.count);
	}
	
	public void Deserialize(fcByteStream stream)
	{
		this.type		= base.Deserialize(stream, this.type);
		for (int i = 0; i < this.values.Length; ++i)
		{
			this.values[i]	= base.Deserialize(stream, this.values[i]);
		}
		this.count		= base.Deserialize(stream, this.count);
	}
}

public class EventComposition : fcSerializedObject
{
	public Int32 no;
	public Int16 type;
	public EventCondition[] conditions = new EventCondition[3];
	public EventReward[] rewards = new EventReward[3];

	public EventComposition()
	{
		// Each element is created up front because the loops call methods on it and Deserialize
		// fills it in place.
		for (int i = 0; i < 3; ++i)
		{
			this.conditions[i] = new EventCondition();
		}
		for (int i = 0; i < 3; ++i)
		{
			this.rewards[i] = new EventReward();
		}
	}
	
	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.no);
		base.Serialize(stream, this.type);
		for (int i = 0; i < this.conditions.Length; ++i)
		{
			this.conditions[i].Serialize(stream);
		}
		for (int i = 0; i < this.rewards.Length; ++i)
		{
			this.rewards[i].Serialize(stream);
		}
	}
	
	public void Deserialize(fcByteStream stream)
	{
		this.no		= base.Deserialize(stream, this.no);
		this.type		= base.Deserialize(stream, this.type);
		for (int i = 0; i < this.conditions.Length; ++i)
		{
			this.conditions[i].Deserialize(stream);
		}
		for (int i = 0; i < this.rewards.Length; ++i)
		{
			this.rewards[i].Deserialize(stream);
		}
	}
}
