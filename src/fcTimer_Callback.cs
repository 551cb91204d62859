using UnityEngine;

/// <summary>
/// Timer that calls back once its duration has passed.
/// </summary>
public class fcTimer_Callback : fcTimer
{
	Callback _call = null;

	public static fcTimer_Callback Begin(GameObject go, float duration, Callback call)
	{
		fcTimer_Callback timer = fcTimer.Begin<fcTimer_Callback>(go, duration);
		timer._call = call;
		return timer;
	}

	protected override void OnUpdate(float factor, bool is_finished)
	{
		if (is_finished && _call != null)
		{
			_call();
		}
	}
}
