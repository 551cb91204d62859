using UnityEngine;

/// <summary>
/// A key that shakes the main camera (attribute power, the offset of the shake).
/// </summary>
public class fcFrameShakeCamera : fcFrameKey
{
	float _power = 0.1f;

	public fcFrameShakeCamera(fcXmlNode node) : base(node)
	{
		node.GetAttr("power", ref _power);
	}

	public override void Execute(GameObject parent, float current_time, bool is_visible = true)
	{
		if (Camera.main != null)
		{
			Camera.main.transform.position += new Vector3(Random.Range(-_power, _power), Random.Range(-_power, _power), 0.0f);
		}
	}
}
