using UnityEngine;

/// <summary>
/// Runs for duration seconds on a GameObject, calling OnUpdate each frame with the elapsed factor
/// (0..1); the last call has is_finished true and the timer then disables itself.
/// </summary>
public class fcTimer : MonoBehaviour
{
	float _duration = 0.0f;
	float _time = 0.0f;

	public static T Begin<T>(GameObject go, float duration) where T : fcTimer
	{
		T timer = go.GetComponent<T>();
		if (timer == null)
			timer = go.AddComponent<T>();
		timer._duration = duration;
		timer._time = 0.0f;
		timer.enabled = true;
		return timer;
	}

	protected void Update()
	{
		_time += Time.deltaTime;
		if (_time >= _duration)
		{
			enabled = false;
			OnUpdate(1.0f, true);
			return;
		}
		OnUpdate(_time / _duration, false);
	}

	protected virtual void OnUpdate(float factor, bool is_finished)
	{
	}
}
