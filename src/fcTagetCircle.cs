/*
 * Attaches or reuses a child named TagetCircle, centres it on the object, scales it to the radius
 * and tints every renderer under it.
 */
using UnityEngine;

/// <summary>
/// The coloured circle under a character (TagetCircle prefab), sized to its radius.
/// </summary>
public static class fcTagetCircle
{
	const string _NAME = "TagetCircle";

	public static void SetTagetCircle(GameObject go, Color color, float radius)
	{
		// Reusing the existing child keeps repeated calls from adding more circles.
		Transform circle = go.transform.Find(_NAME);
		if (circle == null)
		{
			GameObject circle_go = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate(_NAME + ".prefab");
			if (circle_go == null)
			{
				return;
			}
			circle_go.name = _NAME;
			circle_go.transform.SetParent(go.transform, false);
			circle = circle_go.transform;
		}
		circle.localPosition = Vector3.zero;
		// The scale is the diameter on x and z: radius 1.5 gives 3.
		circle.localScale = new Vector3(radius * 2.0f, 1.0f, radius * 2.0f);
		foreach (Renderer renderer in circle.GetComponentsInChildren<Renderer>())
		{
			renderer.material.color = color;
		}
	}
}
