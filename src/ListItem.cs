using UnityEngine;

/// <summary>
/// One row of a UIScrollView2: the row object and the list index it shows.
/// </summary>
public class ListItem
{
	public int Index;
	public GameObject Target;
}
