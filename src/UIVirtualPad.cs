using UnityEngine;

/// <summary>
/// On-screen stick. p_last_angle is the stick's direction in degrees, or negative while it is released.
/// </summary>
public class UIVirtualPad : MonoBehaviour
{
	Vector2 _stick = Vector2.zero;
	float _last_angle = -1.0f;

	public float p_last_angle
	{
		get { return _last_angle; }
	}

	public void Init(Vector3 offset)
	{
		_stick = Vector2.zero;
		_last_angle = -1.0f;
	}

	public void Show(bool show)
	{
		gameObject.SetActive(show);
		Init(Vector3.zero);
	}

	void OnPress(bool pressed)
	{
		if (pressed == false)
		{
			_stick = Vector2.zero;
			_last_angle = -1.0f;
		}
	}

	void OnDrag(Vector2 delta)
	{
		_stick += delta;
		if (_stick.sqrMagnitude > 0.0f)
		{
			_last_angle = (float)((System.Math.Atan2(_stick.y, _stick.x) * 180.0 / System.Math.PI + 360.0) % 360.0);
		}
	}
}
