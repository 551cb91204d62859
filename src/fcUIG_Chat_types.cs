using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the chat tabs: a list of chat lines (fcUIG_ChatItem) in the tab's table, shown with the tab's panel.
/// </summary>
public class fcUIG_Chat_types : MonoBehaviour
{
	const int _max_line = 50;

	class Line
	{
		public fcUIG_ChatItem item;
		public fcE_CHAT_TYPE type;
		public fcE_CHAT_SUB_TYPE sub;
		public string msg;
		public bool shown;
	}

	protected UIScrollView _view = null;
	protected UITable _table = null;
	protected GameObject _go_chat_ui = null;

	List<Line> _lines = new List<Line>();
	bool _pending = false;

	/// <summary>
	/// Called by each tab's Awake once _view, _table and _go_chat_ui are found.
	/// </summary>
	protected void InitView()
	{
		Clear_Chat_Window();
		_view.contentPivot = UIWidget.Pivot.BottomLeft;
	}

	protected virtual string SetMsg(string msg)
	{
		return msg;
	}

	protected virtual void ShowUI(bool show)
	{
	}

	public virtual bool OnBack()
	{
		return false;
	}

	public void Show(bool show)
	{
		_go_chat_ui.SetActive(show);
		_view.gameObject.SetActive(show);
		ShowUI(show);
		if (show)
		{
			SetContentPivot();
		}
	}

	/// <summary>
	/// Adds a line; a line added while the tab is hidden gets its text when the tab is next laid out.
	/// </summary>
	public fcUIG_ChatItem AddChat(fcE_CHAT_TYPE type, string msg, fcE_CHAT_SUB_TYPE sub)
	{
		if (_lines.Count >= _max_line)
		{
			_Remove(_lines[0]);
		}
		Line line = new Line();
		line.item = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIG_ChatItem>(_table.transform, "UIG_ChatItem", true);
		line.type = type;
		line.sub = sub;
		line.msg = SetMsg(msg);
		_lines.Add(line);
		_pending = true;
		SetContentPivot();
		return line.item;
	}

	public void DeleteMSG(fcE_CHAT_SUB_TYPE sub)
	{
		foreach (Line line in _lines.FindAll(l => l.sub == sub))
		{
			_Remove(line);
		}
		SetContentPivot();
	}

	public void Clear_Chat_Window()
	{
		Transform table = _table.transform;
		while (table.childCount > 0)
		{
			GameObject child = table.GetChild(0).gameObject;
			child.transform.SetParent(null);
			Destroy(child);
		}
		_lines.Clear();
	}

	/// <summary>
	/// Lays the lines out again and keeps the newest line at the bottom of the view.
	/// </summary>
	public void SetContentPivot()
	{
		if (!_table.gameObject.activeInHierarchy)
		{
			return;
		}
		_pending = false;
		foreach (Line line in _lines)
		{
			if (!line.shown)
			{
				line.shown = true;
				line.item.SetMsg(line.type, line.sub, line.msg);
			}
		}
		_table.Reposition();
		_view.ResetPosition();
	}

	// Lines added while hidden get their text once the table shows (the notices tab is shown by the chat, not by Show).
	void LateUpdate()
	{
		if (_pending && _table.gameObject.activeInHierarchy)
		{
			SetContentPivot();
		}
	}

	void _Remove(Line line)
	{
		_lines.Remove(line);
		line.item.transform.SetParent(null);
		Destroy(line.item.gameObject);
	}
}
