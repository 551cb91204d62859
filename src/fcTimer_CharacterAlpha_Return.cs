using UnityEngine;

/// <summary>
/// Fades a character's renderers from their current alpha back to the given one (showing a
/// hidden unit again).
/// </summary>
public class fcTimer_CharacterAlpha_Return : fcTimer
{
	float _from = 0.0f;
	float _to = 1.0f;

	public static fcTimer_CharacterAlpha_Return Begin(GameObject go, float duration, float alpha)
	{
		fcTimer_CharacterAlpha_Return timer = Begin<fcTimer_CharacterAlpha_Return>(go, duration);
		Renderer renderer = go.GetComponentInChildren<Renderer>();
		timer._from = renderer != null ? renderer.material.color.a : 0.0f;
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
