/*
 * Keeps one row per party character under the scroll view's grid, keyed by battle uid.
 * CreatePartyPlayerInfo makes a row only the first time it sees a uid and refreshes the labels and
 * HP on every call. The update, disconnect and delete calls do nothing for a uid that has no row.
 * Clear empties both the grid and the map, so later calls start fresh.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The party list of the battle screen: one row per teammate with name, level and HP; rows are
/// marked when the player disconnects and come back when they enter again.
/// </summary>
public class fcUIB_PartyPlayerInfo_ScrollView : fcUIScrollView
{
	const string _ITEM_PREFAB = "UIB_PartyPlayerInfo_Item";

	Dictionary<int, GameObject> _item_list = new Dictionary<int, GameObject>();

	public void Clear()
	{
		DeleteItemAll();
		_item_list.Clear();
	}

	public void CreatePartyPlayerInfo(fcCharacter character)
	{
		GameObject item = null;
		if (!_item_list.TryGetValue(character.p_battle_uid, out item))
		{
			item = fcSingleton<fcUIManager>.Instance.CreateUI(p_go_grid.transform, _ITEM_PREFAB);
			_item_list.Add(character.p_battle_uid, item);
			// The grid is laid out again only when the set of rows changes, not when labels are
			// refreshed.
			Reposition();
		}
		fcSingleton<fcUIManager>.Instance.SetUILabel(item, "Name", character.p_name, false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(item, "Level", character.p_level.ToString(), false);
		UpdatePartyCharacterInfo(character);
	}

	public void UpdatePartyCharacterInfo(fcCharacter character)
	{
		GameObject item = null;
		if (!_item_list.TryGetValue(character.p_battle_uid, out item))
		{
			return;
		}
		UISlider hp = null;
		fcGameObject.FindComponent<UISlider>(item, "HP", ref hp);
		if (hp != null)
		{
			// 50 HP of 200 gives 0.25; a max HP of 0 shows an empty bar.
			hp.value = character.p_max_hp > 0 ? (float)character.p_hp / character.p_max_hp : 0.0f;
		}
	}

	public void EnterPlayer(fcCharacter character)
	{
		_SetDisconnect(character, false);
	}

	public void DisconnectPlayer(fcCharacter character)
	{
		_SetDisconnect(character, true);
	}

	public void DeletePlayer(fcCharacter character)
	{
		GameObject item = null;
		if (_item_list.TryGetValue(character.p_battle_uid, out item))
		{
			_item_list.Remove(character.p_battle_uid);
			// Destroy waits until frame end, so detaching first keeps the removed row out of the
			// Reposition below.
			item.transform.SetParent(null);
			Destroy(item);
			Reposition();
		}
	}

	void _SetDisconnect(fcCharacter character, bool disconnect)
	{
		GameObject item = null;
		if (_item_list.TryGetValue(character.p_battle_uid, out item))
		{
			// Entering and disconnecting only toggle the "Disconnect" marker; the row and its HP
			// stay.
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(item, "Disconnect", disconnect);
		}
	}
}
