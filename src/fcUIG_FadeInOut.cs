using UnityEngine;

/// <summary>
/// Full-screen fade (G_FadeInOut): RunOut darkens the "BG" widget to opaque over the time, RunIn
/// clears it; the callback follows the end.
/// </summary>
public class fcUIG_FadeInOut : fcUIGlobal
{
	UIWidget _bg = null;
	float _from = 0f;
	float _to = 0f;
	float _time = 0f;
	float _duration = 0f;
	Callback _call = null;

	public void RunOut(float time = 0.5f, Callback call = null)
	{
		_Run(0f, 1f, time, call);
	}

	public void RunIn(float time = 0.5f, Callback call = null)
	{
		_Run(1f, 0f, time, call);
	}

	// A fade that no callback waits on doesn't stay over the next screen (a tutorial battle's close fades out, with none).
	public override void ChangeScene(fcE_UI_TYPE type, int part)
	{
		if (_call == null)
		{
			gameObject.SetActive(false);
		}
	}

	void _Run(float from, float to, float time, Callback call)
	{
		if (_bg == null)
		{
			fcGameObject.FindComponent<UIWidget>(gameObject, "BG", ref _bg);
		}
		_from = from;
		_to = to;
		_time = 0f;
		_duration = time;
		_call = call;
		_bg.alpha = from;
		gameObject.SetActive(true);
	}

	void Update()
	{
		if (_bg == null || _time >= _duration)
		{
			return;
		}
		_time += Time.deltaTime;
		_bg.alpha = Mathf.Lerp(_from, _to, _time / _duration);
		if (_time >= _duration)
		{
			Callback call = _call;
			_call = null;
			if (call != null)
			{
				call();
			}
		}
	}
}
