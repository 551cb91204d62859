using UnityEngine;

/// <summary>
/// Sits on a UIPopupList and calls back when its list opens or closes; with AddReposition the
/// grid/table under the popup is laid out again on opening.
/// </summary>
public class fcUIPopupListEvent : MonoBehaviour
{
	UIPopupList _popup = null;
	bool _is_open = false;
	bool _reposition = false;
	Callback _show_call = null;
	Callback _close_call = null;

	public void AddReposition()
	{
		_reposition = true;
	}

	public void AddShowCallback(Callback call)
	{
		_show_call += call;
	}

	public void AddCloseCallback(Callback call)
	{
		_close_call += call;
	}

	void Update()
	{
		if (_popup == null)
		{
			_popup = GetComponent<UIPopupList>();
		}
		bool is_open = _popup != null && UIPopupList.isOpen && UIPopupList.current == _popup;
		if (is_open == _is_open)
		{
			return;
		}
		_is_open = is_open;
		if (_is_open)
		{
			if (_reposition)
			{
				foreach (UIGrid grid in GetComponentsInChildren<UIGrid>(true))
				{
					grid.Reposition();
				}
			}
			if (_show_call != null)
			{
				_show_call();
			}
		}
		else if (_close_call != null)
		{
			_close_call();
		}
	}
}
