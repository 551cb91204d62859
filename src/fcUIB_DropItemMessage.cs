using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The "item gained" lines of the battle screen: the last few messages, each shown for a few
/// seconds.
/// </summary>
public class fcUIB_DropItemMessage : MonoBehaviour
{
	const int _MAX_COUNT = 3;
	const float _SHOW_TIME = 3.0f;

	List<string> _message_list = new List<string>();
	List<float> _time_list = new List<float>();

	public void AddMessage(string message)
	{
		_message_list.Add(message);
		_time_list.Add(_SHOW_TIME);
		if (_message_list.Count > _MAX_COUNT)
		{
			_message_list.RemoveAt(0);
			_time_list.RemoveAt(0);
		}
		_UpdateLabel();
	}

	void Update()
	{
		bool changed = false;
		for (int i = _time_list.Count - 1; i >= 0; --i)
		{
			_time_list[i] -= Time.deltaTime;
			if (_time_list[i] <= 0.0f)
			{
				_time_list.RemoveAt(i);
				_message_list.RemoveAt(i);
				changed = true;
			}
		}
		if (changed)
		{
			_UpdateLabel();
		}
	}

	void _UpdateLabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Message", string.Join("\n", _message_list.ToArray()), false);
	}
}
