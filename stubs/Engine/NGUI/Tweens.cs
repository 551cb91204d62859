// Stand-in for NGUI's tweens (the UI kit is not rebuilt): UITweener, TweenPosition, TweenScale, TweenAlpha, SpringPosition, UIPlayTween.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }

	public static UITweener current;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	// Held only: no curve is evaluated here (a stand-in curve holds no keys).
	public AnimationCurve animationCurve;
	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted;
	float mStartTime;
	float mDuration;
	float mAmountPerDelta = 1000f;
	float mFactor;

	float amountPerDelta
	{
		get
		{
			if (mDuration != duration)
			{
				mDuration = duration;
				mAmountPerDelta = MathF.Abs(duration > 0f ? 1f / duration : 1000f) * MathF.Sign(mAmountPerDelta);
			}
			return mAmountPerDelta;
		}
	}

	public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

	protected virtual void Start() { Update(); }

	protected void Update()
	{
		float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
		float time = ignoreTimeScale ? RealTime.time : Time.time;
		if (!mStarted)
		{
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime) return;
		mFactor += amountPerDelta * delta;
		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= MathF.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 1f - (mFactor - MathF.Floor(mFactor));
				mAmountPerDelta = -mAmountPerDelta;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mFactor -= MathF.Floor(mFactor);
				mAmountPerDelta = -mAmountPerDelta;
			}
		}
		if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			if (current != this)
			{
				UITweener before = current;
				current = this;
				EventDelegate.Execute(onFinished);
				current = before;
			}
		}
		else Sample(mFactor, false);
	}

	protected void OnDisable() { mStarted = false; }

	public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }

	public void AddOnFinished(EventDelegate del) { EventDelegate.Add(onFinished, del); }

	public void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		switch (method)
		{
			case Method.EaseIn: val = 1f - MathF.Sin(0.5f * MathF.PI * (1f - val)); break;
			case Method.EaseOut: val = MathF.Sin(0.5f * MathF.PI * val); break;
			case Method.EaseInOut: val -= MathF.Sin(val * MathF.PI * 2f) / (MathF.PI * 2f); break;
			case Method.BounceIn: val = Bounce(val); break;
			case Method.BounceOut: val = 1f - Bounce(1f - val); break;
		}
		OnUpdate(val, isFinished);
	}

	static float Bounce(float val)
	{
		if (val < 0.363636f) return 7.5685f * val * val;
		if (val < 0.727272f) { val -= 0.545454f; return 7.5625f * val * val + 0.75f; }
		if (val < 0.90909f) { val -= 0.818181f; return 7.5625f * val * val + 0.9375f; }
		val -= 0.9545454f;
		return 7.5625f * val * val + 0.984375f;
	}

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	public virtual void Play(bool forward)
	{
		mAmountPerDelta = MathF.Abs(amountPerDelta);
		if (!forward) mAmountPerDelta = -mAmountPerDelta;
		enabled = true;
		Update();
	}

	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = amountPerDelta < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>
	/// Unlike NGUI's Begin, which clears onFinished and resets animationCurve, this one leaves both
	/// as they were, so finish callbacks added by an earlier Begin on the same object stay in the
	/// list.
	/// </summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mAmountPerDelta = MathF.Abs(comp.amountPerDelta);
		comp.style = Style.Once;
		comp.enabled = true;
		return comp;
	}

	protected void Finish(float duration)
	{
		if (duration > 0f) return;
		Sample(1f, true);
		enabled = false;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = comp.value;
		comp.to = pos;
		comp.Finish(duration);
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect mRect;

	UIRect rect
	{
		get
		{
			if (mRect == null) mRect = GetComponent<UIRect>();
			if (mRect == null) mRect = GetComponentInChildren<UIRect>();
			return mRect;
		}
	}

	public float value
	{
		get { return rect != null ? rect.alpha : 1f; }
		set { if (rect != null) rect.alpha = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		comp.Finish(duration);
		return comp;
	}
}

public class SpringPosition : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public bool worldSpace;
	public bool ignoreTimeScale;

	float mThreshold;

	Vector3 position
	{
		get { return worldSpace ? transform.position : transform.localPosition; }
		set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
	}

	void Update()
	{
		float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
		Vector3 pos = position;
		if (mThreshold == 0f) mThreshold = (target - pos).sqrMagnitude * 0.00001f;
		pos = NGUIMath.SpringLerp(pos, target, strength, delta);
		// On arrival this stub only snaps to the target and disables itself; NGUI's SpringPosition
		// also notifies its onFinished listeners, and this stub has no such callback.
		if (mThreshold >= (target - pos).sqrMagnitude)
		{
			pos = target;
			enabled = false;
		}
		position = pos;
	}

	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		if (!sp.enabled)
		{
			sp.mThreshold = 0f;
			sp.enabled = true;
		}
		return sp;
	}
}

// Plays the tweens on tweenTarget. A click toggles them as the game's prefabs set it up:
// a hidden target is shown and played forward, a shown one played back and hidden when done.
public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;

	int mActive;
	bool mForward;

	void OnClick()
	{
		if (!enabled) return;
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		UITweener[] tweens = go.GetComponents<UITweener>();
		Play(!go.activeSelf || tweens.Length == 0 || tweens[0].tweenFactor <= 0f);
	}

	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		if (!go.activeSelf) go.SetActive(true);
		mForward = forward;
		UITweener[] tweens = go.GetComponents<UITweener>();
		mActive = tweens.Length;
		if (mActive == 0 && !forward) go.SetActive(false);
		foreach (UITweener tw in tweens)
		{
			EventDelegate.Add(tw.onFinished, OnFinished, true);
			tw.Play(forward);
		}
	}

	void OnFinished()
	{
		if (--mActive == 0 && !mForward)
		{
			GameObject go = tweenTarget != null ? tweenTarget : gameObject;
			go.SetActive(false);
		}
	}
}
