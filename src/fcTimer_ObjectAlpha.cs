using UnityEngine;

/// <summary>
/// Fades an object's renderers in (show) or out over the duration; a hidden object ends inactive.
/// p_is_show is the direction of the last fade.
/// </summary>
public class fcTimer_ObjectAlpha : fcTimer
{
	bool _is_show = true;

	public bool p_is_show { get { return _is_show; } }

	public static fcTimer_ObjectAlpha Begin(GameObject go, float duration, bool show)
	{
		if (show)
		{
			go.SetActive(true);
		}
		fcTimer_ObjectAlpha timer = Begin<fcTimer_ObjectAlpha>(go, duration);
		timer._is_show = show;
		return timer;
	}

	protected override void OnUpdate(float factor, bool is_finished)
	{
		float alpha = _is_show ? factor : 1.0f - factor;
		foreach (Renderer renderer in GetComponentsInChildren<Renderer>())
		{
			Color color = renderer.material.color;
			color.a = alpha;
			renderer.material.color = color;
		}
		if (is_finished && !_is_show)
		{
			gameObject.SetActive(false);
		}
	}
}
