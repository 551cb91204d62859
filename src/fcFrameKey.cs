using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One timed key of a frame track: a value (position, angles, scale) and an optional resource
/// (effect, sound or animation name) that is loaded before it plays. Attributes: time, value
/// "x,y,z", resource.
/// </summary>
public class fcFrameKey : fcFrameBase
{
	protected float _time;
	public Vector3 _value = Vector3.zero;
	public string _resource = string.Empty;

	public fcFrameKey(fcXmlNode node)
	{
		node.GetAttr("time", ref _time);
		string value = string.Empty;
		if (node.GetAttr("value", ref value))
		{
			float[] v = fcMapInfoBase.GetFloats(value);
			_value = new Vector3(v.Length > 0 ? v[0] : 0.0f, v.Length > 1 ? v[1] : 0.0f, v.Length > 2 ? v[2] : 0.0f);
		}
		node.GetAttr("resource", ref _resource);
	}

	public float p_fTime { get { return _time; } set { _time = value; } }

	// A key with a resource shows it on the object when its time comes.
	public virtual void Execute(GameObject parent, float current_time, bool is_visible = true)
	{
		if (!is_visible || _resource.Length == 0 || parent == null)
		{
			return;
		}
		if (_resource.ToUpper().EndsWith(".MP3"))
		{
			fcSingleton<fcSoundManager>.Instance.PlaySound(_resource, true);
			return;
		}
		fcEffectObject eo = fcSingleton<fcEffectManager>.Instance.CreateEffect(_resource, parent.transform.position, parent.transform.rotation, 1.0f, 1.0f, true);
		if (eo != null)
		{
			eo.transform.parent = parent.transform;
		}
	}

	public virtual void EndProcess(GameObject parent)
	{
	}

	public virtual List<string> GetPreloadList()
	{
		List<string> list = new List<string>();
		if (_resource.Length > 0)
		{
			list.Add(_resource);
		}
		return list;
	}
}
