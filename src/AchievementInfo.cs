/*
 * An achievement record with a key, count and status, written to and read from an fcByteStream in
 * that same order, which both methods must keep.
 */
using UnityEngine;

public class AchievementInfo : fcSerializedObject
{
	public ushort	key;
	public uint		count;
	public byte		status;
	
	public AchievementInfo()
	{
	}
	
	public void Serialize(ref fcByteStream stream) 
	{	
		Serialize(ref stream, key);
		Serialize(ref stream, count);
		Serialize(ref stream, status);
	}
	
	public void Deserialize(ref fcByteStream stream) 
	{	
		key = (ushort)Deserialize(ref stream, key);
		count = (uint)Deserialize(ref stream, count);
		status = (byte)Deserialize(ref stream, status);
	}
}
