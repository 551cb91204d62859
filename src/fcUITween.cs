using UnityEngine;

/// <summary>
/// Plays the UITweeners of its GameObject forward or in reverse and calls back once they have run
/// their longest delay plus duration (at the soonest on the next frame, as a tween ends in its update).
/// </summary>
public class fcUITween : MonoBehaviour
{
	bool _is_end = false;
	bool _is_play = false;
	float _time = 0f;
	Callback _on_end = null;

	public bool p_is_end { get { return _is_end; } }

	public float p_duration
	{
		get
		{
			float duration = 0f;
			foreach (UITweener tw in GetComponents<UITweener>())
			{
				duration = Mathf.Max(duration, tw.delay + tw.duration);
			}
			return duration;
		}
	}

	public bool p_enable
	{
		set
		{
			foreach (UITweener tw in GetComponents<UITweener>())
			{
				tw.enabled = value;
			}
		}
	}

	public void Forward(Callback onEnd = null)
	{
		_is_end = true;
		foreach (UITweener tw in GetComponents<UITweener>())
		{
			tw.PlayForward();
		}
		_Play(onEnd);
	}

	public void Reverse(Callback onEnd = null)
	{
		_is_end = false;
		foreach (UITweener tw in GetComponents<UITweener>())
		{
			tw.PlayReverse();
		}
		_Play(onEnd);
	}

	public void ResetBeginnig(bool enable = true)
	{
		_is_end = false;
		_is_play = false;
		foreach (UITweener tw in GetComponents<UITweener>())
		{
			tw.ResetToBeginning();
			tw.enabled = enable;
		}
	}

	void _Play(Callback onEnd)
	{
		_on_end = onEnd;
		_time = p_duration;
		_is_play = true;
	}

	void Update()
	{
		if (!_is_play)
		{
			return;
		}
		_time -= Time.deltaTime;
		if (_time <= 0f)
		{
			_End();
		}
	}

	void _End()
	{
		_is_play = false;
		Callback call = _on_end;
		_on_end = null;
		if (call != null)
		{
			call();
		}
	}
}
