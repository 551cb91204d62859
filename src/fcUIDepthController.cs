/*
 * Shifts the depth of every UIPanel on this object and its descendants, using a list collected
 * once in Awake by a recursive walk, so panels added later are not included.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIDepthController : MonoBehaviour 
{
	GameObject _top_parent = null;
	List<UIPanel> _panel_list = new List<UIPanel>();

	void Awake()
	{
		if(_top_parent == null)
		{
			_top_parent = this.gameObject;
		}

		GetUIPanel(_top_parent.transform);
	}

	void GetUIPanel(Transform trans)
	{
		UIPanel panel = trans.GetComponent<UIPanel>();
		if(panel != null)
		{
			_panel_list.Add (panel);
		}

		foreach(Transform child in trans)
		{
			GetUIPanel(child);
		}
	}

	/// <summary>
	/// A negative add lowers every collected panel by the same amount.
	/// </summary>
	public void AddDepth(int add)
	{
		foreach(UIPanel panel in _panel_list)
		{
			panel.depth += add; 
		}
	}
}
