/*
 * Holds a receive time, an added stamina amount and a restrict time, all UInt16, streamed in that
 * order through the base serializer in both directions.
 */
using System;

public class ReveiveStaminaInfo : fcSerializedObject
{
	public UInt16	receive_time;
	public UInt16	add_stamina;				// 더해진 스태미나 수치
	public UInt16	restrict_time;

	public ReveiveStaminaInfo()
	{
	}

	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.receive_time);
		base.Serialize(stream, this.add_stamina);
		base.Serialize(stream, this.restrict_time);
	}

	public void Deserialize(fcByteStream stream)
	{
		this.receive_time		= base.Deserialize(stream, this.receive_time);
		this.add_stamina		= base.Deserialize(stream, this.add_stamina);
		this.restrict_time		= base.Deserialize(stream, this.restrict_time);
	}
}
