/*
 * Extends DeathMatchPlayer with old and new ratings, which follow the parent's own serialized
 * fields on the wire in both directions.
 */
using System;

public class DeathMatchPlayerResult : DeathMatchPlayer
{
	public Int32						old_rating;
	public Int32						new_rating;
	public DeathMatchPlayerResult()
	{
	}

	public override void Serialize(fcByteStream stream)
	{
		// The parent's fields must come first on both paths, or the two ratings are read from the
		// wrong position.
		base.Serialize(stream);
		base.Serialize(stream, this.old_rating);
		base.Serialize(stream, this.new_rating);
	}
	
	public override void Deserialize(fcByteStream stream)
	{
		base.Deserialize(stream);
		this.old_rating			= base.Deserialize(stream, this.old_rating);
		this.new_rating			= base.Deserialize(stream, this.new_rating);
	}	
}
