using UnityEngine;

/// <summary>
/// A track of timed keys. The transform tracks (translation, rotation, scale) derive from it and
/// blend their keys over time.
/// </summary>
public class fcFrameType : fcFrameEdit
{
	public fcFrameType(string name, fcXmlNode node) : base(name, node)
	{
	}

	// The value at time t, linear between the keys around it, held after the last.
	protected bool _GetValue(float t, out Vector3 value)
	{
		value = Vector3.zero;
		if (_childs.Count == 0)
		{
			return false;
		}
		fcFrameKey prev = _childs[0] as fcFrameKey;
		if (prev == null)
		{
			return false;
		}
		value = prev._value;
		for (int i = 1; i < _childs.Count; ++i)
		{
			fcFrameKey next = _childs[i] as fcFrameKey;
			if (next == null || t < prev.p_fTime)
			{
				break;
			}
			if (t < next.p_fTime)
			{
				float rate = (t - prev.p_fTime) / Mathf.Max(next.p_fTime - prev.p_fTime, 0.0001f);
				value = Vector3.Lerp(prev._value, next._value, rate);
				return true;
			}
			value = next._value;
			prev = next;
		}
		return true;
	}
}
