using UnityEngine;

/// <summary>
/// Flashes a hit character red and back to white over the duration.
/// </summary>
public class fcTimer_HitColor : fcTimer
{
	public static fcTimer_HitColor Begin(GameObject go, float duration)
	{
		return Begin<fcTimer_HitColor>(go, duration);
	}

	protected override void OnUpdate(float factor, bool is_finished)
	{
		Color color = is_finished ? Color.white : Color.Lerp(Color.red, Color.white, factor);
		foreach (Renderer renderer in GetComponentsInChildren<Renderer>())
		{
			Color current = renderer.material.color;
			renderer.material.color = new Color(color.r, color.g, color.b, current.a);
		}
	}
}
