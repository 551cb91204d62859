/*
 * Items are prefab instances parented under a grid object found lazily: the first use of _go_grid,
 * Reposition, SetPivot or Move runs _Init, which caches the scroll view and the first UIGrid, else
 * UITable, else this object, and hooks drag start and end to the virtual handlers. AfterDo then
 * lays items out and resets the scroll to a pivot.
 */
using UnityEngine;

/// <summary>
/// List base: items are prefabs instantiated under the grid (UIGrid or UITable) of its UIScrollView.
/// </summary>
public class fcUIScrollView : MonoBehaviour
{
	UIScrollView _scroll = null;
	UIGrid _grid = null;
	UITable _table = null;
	GameObject _grid_obj = null;

	protected GameObject _go_grid { get { _Init(); return _grid_obj; } }
	public GameObject p_go_grid { get { return _go_grid; } }

	void _Init()
	{
		// _grid_obj marks init done; it falls back to gameObject, so it is set after any first run
		// and the drag hooks are added once.
		if (_grid_obj != null)
		{
			return;
		}
		_scroll = GetComponentInChildren<UIScrollView>(true);
		_grid = GetComponentInChildren<UIGrid>(true);
		if (_grid != null)
		{
			_grid_obj = _grid.gameObject;
		}
		else
		{
			_table = GetComponentInChildren<UITable>(true);
			_grid_obj = _table != null ? _table.gameObject : gameObject;
		}
		if (_scroll != null)
		{
			_scroll.onDragStarted += OnDragStartPos;
			_scroll.onDragFinished += OnDragEndPos;
		}
	}

	public virtual void Init()
	{
	}

	protected virtual void OnDragStartPos()
	{
	}

	protected virtual void OnDragEndPos()
	{
	}

	public T AddItem<T>(string strPrefabName) where T : Component
	{
		GameObject go = fcSingleton<fcUIManager>.Instance.CreateUI(_go_grid.transform, strPrefabName);
		T item = go.GetComponent<T>();
		if (item == null)
		{
			item = go.AddComponent<T>();
		}
		return item;
	}

	public void DeleteItemAll()
	{
		Transform grid = _go_grid.transform;
		while (grid.childCount > 0)
		{
			GameObject child = grid.GetChild(0).gameObject;
			// Destroy is deferred to frame end, so unparenting is what drops childCount and ends
			// the loop.
			child.transform.SetParent(null);
			Destroy(child);
		}
	}

	public void AfterDo(UIWidget.Pivot pivot = UIWidget.Pivot.Top)
	{
		Reposition();
		SetPivot(pivot);
	}

	public void Reposition()
	{
		_Init();
		if (_grid != null)
		{
			_grid.Reposition();
		}
		else if (_table != null)
		{
			_table.Reposition();
		}
	}

	public void SetPivot(UIWidget.Pivot pivot, int index = 0)
	{
		_Init();
		if (_scroll == null)
		{
			return;
		}
		_scroll.contentPivot = pivot;
		_scroll.ResetPosition();
		// After ResetPosition index 0 already sits at the start, so only later items need Move.
		if (index > 0)
		{
			Move(index);
		}
	}

	/// <summary>
	/// Scrolls so the item at index comes to the start of the view.
	/// </summary>
	public void Move(int index)
	{
		_Init();
		if (_scroll == null || index < 0 || index >= GetChildCount())
		{
			return;
		}
		_scroll.ResetPosition();
		// RestrictWithinBounds pulls the view back when an item near the end cannot reach the
		// start.
		_scroll.MoveRelative(-_go_grid.transform.GetChild(index).localPosition);
		_scroll.RestrictWithinBounds(true);
	}

	public T GetChild<T>(int index) where T : Component
	{
		return _go_grid.transform.GetChild(index).GetComponent<T>();
	}

	public int GetChildCount()
	{
		return _go_grid.transform.childCount;
	}
}
