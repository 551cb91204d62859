using UnityEngine;

/// <summary>
/// Fixed pool of one widget prefab under a parent: Add gives data to a free widget (none free: the
/// data is dropped), Delete frees it again.
/// </summary>
public class fcUIInstantManager
{
	Transform _parent;
	string _prefab;
	fcUIInstant[] _items;
	bool[] _used;

	public fcUIInstantManager(Transform parent, int count, string prefab)
	{
		_parent = parent;
		_prefab = prefab;
		_items = new fcUIInstant[count];
		_used = new bool[count];
	}

	public void Instantiate()
	{
		for (int i = 0; i < _items.Length; ++i)
		{
			if (_items[i] != null)
			{
				continue;
			}
			_items[i] = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIInstant>(_parent, _prefab);
			_items[i].p_index = i;
			_items[i].gameObject.SetActive(false);
		}
	}

	public void Add(object data)
	{
		for (int i = 0; i < _items.Length; ++i)
		{
			if (_items[i] != null && !_used[i])
			{
				_used[i] = true;
				_items[i].SetData(data);
				return;
			}
		}
	}

	public void Delete(int index)
	{
		_used[index] = false;
	}

	public void Update()
	{
		for (int i = 0; i < _items.Length; ++i)
		{
			if (_used[i])
			{
				_items[i].UpdateUI();
			}
		}
	}

	public void Clear()
	{
		for (int i = 0; i < _items.Length; ++i)
		{
			if (_items[i] != null)
			{
				_items[i].Clear();
			}
			_used[i] = false;
		}
	}
}
