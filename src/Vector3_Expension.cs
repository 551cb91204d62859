/*
 * Extension methods that measure from one Vector3 to another on the X-Z plane, ignoring height:
 * GetDistance2D returns the length and GetDir2D returns the offset without normalizing it.
 */
using UnityEngine;

public	static class Vector3_Expension
{
	static public float GetDistance2D(this Vector3 strOrg, Vector3 dest)
	{
		Vector2 start = new Vector2(strOrg.x, strOrg.z);
		Vector2 end = new Vector2(dest.x, dest.z);
		return (end - start).magnitude;
	}

	static public Vector2 GetDir2D(this Vector3 strOrg, Vector3 dest)
	{
		Vector2 start = new Vector2(strOrg.x, strOrg.z);
		Vector2 end = new Vector2(dest.x, dest.z);

		return(end - start);
	}
}
