/*
 * Builds one row per guild match map, labels it with its mission name, and marks the map the guild
 * has requested. Each row's request button is renamed to carry its map key. Event_Click reads that
 * key back from the click name and opens the request window.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guild match maps (continents of the data); a map's button opens the request window, and the
/// requested map is marked.
/// </summary>
public class fcUIM_GuildMatch_MapList_Scrollview : fcUIScrollView
{
	const string _btn_request = "Btn_Request";
	const string _map_prefix = "Map_";

	Dictionary<int, GameObject> _rows = new Dictionary<int, GameObject>();

	public void CreateMapList()
	{
		DeleteItemAll();
		_rows.Clear();
		// Keys are copied and sorted so rows appear in ascending key order.
		List<int> keys = new List<int>(fcDataManager.Instance._other_data.p_guildmatch_map_info.Keys);
		keys.Sort();
		foreach (int key in keys)
		{
			GameObject row = AddItem<Transform>("UIM_GuildMatch_Map_Item").gameObject;
			fcDataInfoMission mission = fcDataManager.Instance.GetDataInfo<fcDataInfoMission>(fcDataManager.Instance._other_data.p_guildmatch_map_info[key]._guildmatch_key, fcE_DATAINFO_TYPE.Mission);
			// A key with no mission data shows the key itself.
			fcUIManager.Instance.SetUILabel(row, "Name_Label", mission != null ? mission._name : key.ToString(), false);
			GameObject button = fcGameObject.FindChild(row, _btn_request);
			if (button != null)
			{
				// For example, key 3 gives the name "Map_3", which Event_Click parses back to 3.
				button.name = _map_prefix + key;
				fcUIEventButton.EventClick(row, gameObject, button.name, fcE_SOUND_TYPE.Button);
			}
			_rows[key] = row;
		}
		UpdateUI();
		AfterDo();
	}

	/// <summary>
	/// Marks the map the guild has requested (none when it has not).
	/// </summary>
	public void UpdateUI()
	{
		int requested = fcPlayerInfo.Instance.p_guild_info._continent_key;
		foreach (KeyValuePair<int, GameObject> pair in _rows)
		{
			fcUIManager.Instance.SetGameObjectActive(pair.Value, "Select", pair.Key == requested);
		}
	}

	void Event_Click(string strName)
	{
		if (!strName.StartsWith(_map_prefix))
		{
			return;
		}
		int key = int.Parse(strName.Substring(_map_prefix.Length));
		GuildInfo info = fcPlayerInfo.Instance.p_guild_info._guild_info;
		// Without guild info, the window gets 0 points.
		fcUIManager.Instance.p_stage_ui.p_guild_match.p_request_game.ShowRequestWindow(key, info != null ? info.public_info.point : 0);
	}
}
