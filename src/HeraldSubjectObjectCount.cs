/*
 * Adds count after HeraldSubjectObject's fields, so the stream holds the base fields, then
 * subject_key, then count, and both methods must match.
 */
using UnityEngine;

public class HeraldSubjectObjectCount : HeraldSubjectObject
{
	public int	count;

	public HeraldSubjectObjectCount()
	{
		
	}

	public override void Serialize( ref fcByteStream stream )
	{
		base.Serialize(ref stream);
		Serialize(ref stream, count);
	}

	public override void Deserialize( ref fcByteStream stream )
	{
		base.Deserialize(ref stream);
		count = (int)Deserialize(ref stream, count);
	}

}
