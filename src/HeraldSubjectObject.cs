/*
 * Appends subject_key to HeraldObject's stream format after the base fields, so Serialize and
 * Deserialize must keep this same order.
 */
using UnityEngine;

public class HeraldSubjectObject : HeraldObject
{
	public int	subject_key;
	
	public HeraldSubjectObject()
	{
		
	}

	public override void Serialize( ref fcByteStream stream )
	{
		base.Serialize(ref stream);
		Serialize(ref stream, subject_key);
	}

	public override void Deserialize( ref fcByteStream stream )
	{
		base.Deserialize(ref stream);
		subject_key = (int)Deserialize(ref stream, subject_key);
	}
}
