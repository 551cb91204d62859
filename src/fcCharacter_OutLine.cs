using UnityEngine;

/// <summary>
/// The outline and the see-through silhouette of a character: colour and width on the materials
/// of its renderers (a width of 0 turns the outline off).
/// </summary>
public static class fcCharacter_OutLine
{
	public static void EanbleOutLine(GameObject go, Color color, float width)
	{
		foreach (Renderer renderer in go.GetComponentsInChildren<Renderer>())
		{
			renderer.material.SetColor("_OutlineColor", width > 0.0f ? color : new Color(0.0f, 0.0f, 0.0f, 0.0f));
		}
	}

	public static void EanbleSilhouette(GameObject go, Color color)
	{
		foreach (Renderer renderer in go.GetComponentsInChildren<Renderer>())
		{
			renderer.material.SetColor("_SilhouetteColor", color);
		}
	}
}
