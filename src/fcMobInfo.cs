using UnityEngine;

/// <summary>
/// One minimap icon and the character it follows.
/// </summary>
public class fcMobInfo
{
	public GameObject item;
	public fcCharacter mob;

	public fcMobInfo(GameObject item, fcCharacter mob)
	{
		this.item = item;
		this.mob = mob;
	}
}
