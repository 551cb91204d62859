using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// List view that builds its rows from a template and asks its owner to fill each row for its index.
/// </summary>
public class UIScrollView2 : MonoBehaviour
{
	public delegate void ChangeIndexDelegate(ListItem item, int index);

	List<ListItem> _items = new List<ListItem>();
	ChangeIndexDelegate _change_index = null;

	public List<ListItem> p_items
	{
		get { return _items; }
	}

	public void Init(int count, ChangeIndexDelegate change_index, GameObject template)
	{
		_change_index = change_index;
		while (_items.Count > count)
		{
			Destroy(_items[_items.Count - 1].Target);
			_items.RemoveAt(_items.Count - 1);
		}
		while (_items.Count < count)
		{
			GameObject row = Instantiate(template);
			row.name = template.name + _items.Count;
			row.transform.SetParent(transform, false);
			row.SetActive(true);
			_items.Add(new ListItem { Index = _items.Count, Target = row });
		}
	}

	public void ResetPosition()
	{
		UpdatePosition();
	}

	public void UpdatePosition()
	{
		foreach (ListItem item in _items)
		{
			if (_change_index != null)
			{
				_change_index(item, item.Index);
			}
		}
	}
}
