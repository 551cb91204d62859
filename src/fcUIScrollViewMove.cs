using UnityEngine;

/// <summary>
/// Moves the UIScrollView it sits on so a given world position or grid item comes into view.
/// </summary>
public class fcUIScrollViewMove : MonoBehaviour
{
	public void Move(Vector3 worldPos, bool animate)
	{
		UIScrollView scroll = GetComponent<UIScrollView>();
		Vector3 relative = (Vector3)GetComponent<UIPanel>().clipOffset - scroll.transform.InverseTransformPoint(worldPos);
		relative.z = 0f;
		scroll.MoveRelative(relative);
		scroll.RestrictWithinBounds(true);
	}

	public void Move(int index)
	{
		UIGrid grid = GetComponentInChildren<UIGrid>(true);
		if (grid == null || index < 0 || index >= grid.transform.childCount)
		{
			return;
		}
		Move(grid.transform.GetChild(index).position, false);
	}
}
