using UnityEngine;

/// <summary>
/// Fades a character's renderers from opaque to the given alpha (hiding a unit).
/// </summary>
public class fcTimer_CharacterAlpha : fcTimer
{
	protected float _from = 1.0f;
	protected float _to = 1.0f;

	public static fcTimer_CharacterAlpha Begin(GameObject go, float duration, float alpha)
	{
		fcTimer_CharacterAlpha timer = Begin<fcTimer_CharacterAlpha>(go, duration);
		timer._from = 1.0f;
		timer._to = alpha;
		return timer;
	}

	protected override void OnUpdate(float factor, bool is_finished)
	{
		float alpha = Mathf.Lerp(_from, _to, factor);
		foreach (Renderer renderer in GetComponentsInChildren<Renderer>())
		{
			Color color = renderer.material.color;
			color.a = alpha;
			renderer.material.color = color;
		}
	}
}
