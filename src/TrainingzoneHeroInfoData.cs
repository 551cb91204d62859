/*
 * Holds a battle uid and a team id as two Int16 values, streamed with the uid first in both
 * directions.
 */
using System;

public class TrainingzoneHeroInfoData : fcSerializedObject
{
	public Int16 battle_uid;
	public Int16 team_id;

	public TrainingzoneHeroInfoData()
	{
	}
	
	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.battle_uid);
		base.Serialize(stream, this.team_id);
	}
	
	public void Deserialize(fcByteStream stream)
	{
		this.battle_uid		= base.Deserialize(stream, this.battle_uid);
		this.team_id		= base.Deserialize(stream, this.team_id);
	}
}
