using UnityEngine;

/// <summary>
/// A cut-scene key that names the scene object the following keys act on (attribute
/// target_name); at its time the object is found and made active.
/// </summary>
public class fcFrameTarget : fcFrameKey
{
	string _target_name = string.Empty;

	public fcFrameTarget(fcXmlNode node) : base(node)
	{
		node.GetAttr("target_name", ref _target_name);
	}

	public string p_target_name { get { return _target_name; } }

	public override void Execute(GameObject parent, float current_time, bool is_visible = true)
	{
		GameObject target = GameObject.Find(_target_name);
		if (target != null)
		{
			target.SetActive(is_visible);
		}
	}
}
