using UnityEngine;

/// <summary>
/// Click router: a tap on the button plays its sound and calls the receiver's Event_Click(name)
/// (Event_Press / Event_Up for press-up buttons) by name, so the receiver's handlers may be private.
/// </summary>
public class fcUIEventButton : MonoBehaviour
{
	public GameObject m_receiver = null;
	public fcE_SOUND_TYPE m_sound = fcE_SOUND_TYPE.Button;
	public bool m_is_press_up = false;
	public bool m_is_right_click = false;
	/// <summary>Seconds after a click during which further clicks are ignored.</summary>
	public float m_delayTime = 0.0f;
	float _next_click_time = 0.0f;

	/// <summary>The child of that name (or root itself, for a row that registers its own name) calls root.</summary>
	public static GameObject EventClick(GameObject root, string name, fcE_SOUND_TYPE sound = fcE_SOUND_TYPE.Button)
	{
		return _Set(root != null && root.name == name ? root : fcGameObject.FindChild(root, name), root, name, sound, false);
	}

	/// <summary>The child of that name under parent calls the receiver.</summary>
	public static GameObject EventClick(GameObject parent, GameObject receiver, string name, fcE_SOUND_TYPE sound)
	{
		return _Set(fcGameObject.FindChild(parent, name), receiver, name, sound, false);
	}

	public static GameObject EventPressUp(GameObject root, string name, fcE_SOUND_TYPE sound = fcE_SOUND_TYPE.Button)
	{
		return _Set(fcGameObject.FindChild(root, name), root, name, sound, true);
	}

	public static GameObject EventPressUp(GameObject parent, GameObject receiver, string name, fcE_SOUND_TYPE sound)
	{
		return _Set(fcGameObject.FindChild(parent, name), receiver, name, sound, true);
	}

	static GameObject _Set(GameObject button, GameObject receiver, string name, fcE_SOUND_TYPE sound, bool press_up)
	{
		if (button == null)
		{
			return null;
		}
		fcUIEventButton event_button = button.GetComponent<fcUIEventButton>();
		if (event_button == null)
		{
			event_button = button.AddComponent<fcUIEventButton>();
		}
		event_button.m_receiver = receiver;
		event_button.m_sound = sound;
		event_button.m_is_press_up = press_up;
		return button;
	}

	void OnClick()
	{
		if (m_is_press_up || m_receiver == null || Time.realtimeSinceStartup < _next_click_time)
		{
			return;
		}
		_next_click_time = Time.realtimeSinceStartup + m_delayTime;
		fcSingleton<fcSoundManager>.Instance.PlaySound(m_sound);
		m_receiver.SendMessage("Event_Click", gameObject.name, SendMessageOptions.DontRequireReceiver);
	}

	void OnPress(bool pressed)
	{
		if (m_is_press_up == false || m_receiver == null)
		{
			return;
		}
		if (pressed)
		{
			fcSingleton<fcSoundManager>.Instance.PlaySound(m_sound);
		}
		m_receiver.SendMessage(pressed ? "Event_Press" : "Event_Up", gameObject.name, SendMessageOptions.DontRequireReceiver);
	}
}
