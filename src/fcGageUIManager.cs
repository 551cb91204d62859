/*
 * Add takes a gauge from the free list, or makes one when the list is empty, maps the character to
 * it and fills its labels. UpdateUI refreshes the HP fill and visibility. Delete and Clear hide
 * gauges and return them to the free list, so gauge objects are reused and these methods never
 * destroy them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// HP gauges over characters: one gauge object (the prefab) per character, taken from a pool
/// that starts with count gauges and grows as needed; the gauge shows name, level and the HP
/// fill.
/// </summary>
public class fcGageUIManager
{
	Transform _parent;
	string _prefab;
	List<GameObject> _free_list = new List<GameObject>();
	Dictionary<fcCharacter, GameObject> _gage_list = new Dictionary<fcCharacter, GameObject>();

	public fcGageUIManager(Transform parent, int count, string prefab)
	{
		_parent = parent;
		_prefab = prefab;
		for (int i = 0; i < count; ++i)
		{
			GameObject go = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate(prefab);
			// A failed load stops the prefill early, so the pool may start with fewer than count
			// gauges; Add creates the rest when needed.
			if (go == null)
			{
				break;
			}
			go.transform.SetParent(_parent, false);
			go.SetActive(false);
			_free_list.Add(go);
		}
	}

	public void Add(fcCharacter character)
	{
		// A character that is already tracked keeps its gauge and its name and level labels; only
		// HP and visibility are refreshed.
		if (_gage_list.ContainsKey(character))
		{
			UpdateUI(character);
			return;
		}

		GameObject go = null;
		if (_free_list.Count > 0)
		{
			go = _free_list[_free_list.Count - 1];
			_free_list.RemoveAt(_free_list.Count - 1);
		}
		else
		{
			go = fcSingleton<fcUIManager>.Instance.CreateUI(_parent, _prefab);
		}
		go.SetActive(true);
		_gage_list.Add(character, go);
		fcSingleton<fcUIManager>.Instance.SetUILabel(go, "Name", character.p_name, false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(go, "Level", character.p_level.ToString(), false);
		UpdateUI(character);
	}

	public void UpdateUI(fcCharacter character)
	{
		GameObject go = null;
		if (!_gage_list.TryGetValue(character, out go))
		{
			return;
		}
		UISlider hp = null;
		fcGameObject.FindComponent<UISlider>(go, "HP", ref hp);
		if (hp != null)
		{
			// For example, 30 of 120 HP gives 0.25; a max HP of 0 gives an empty bar instead of
			// dividing by zero.
			hp.value = character.p_max_hp > 0 ? (float)character.p_hp / character.p_max_hp : 0.0f;
		}
		// A dead character's gauge is hidden but stays mapped, so it shows again once UpdateUI
		// sees the character alive.
		go.SetActive(character.p_live);
	}

	public void Delete(fcCharacter character)
	{
		GameObject go = null;
		if (_gage_list.TryGetValue(character, out go))
		{
			_gage_list.Remove(character);
			go.SetActive(false);
			_free_list.Add(go);
		}
	}

	public void Clear()
	{
		foreach (GameObject go in _gage_list.Values)
		{
			go.SetActive(false);
			_free_list.Add(go);
		}
		_gage_list.Clear();
	}
}
