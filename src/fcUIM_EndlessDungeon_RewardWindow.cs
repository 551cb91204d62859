/*
 * Fills the endless dungeon reward list: Show removes the old rows and adds one row per reward
 * entry in the data, with its step, gold and carat, and the Close button hides the window.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The reward list of the endless dungeon: one row per step (gold, carat).
/// </summary>
public class fcUIM_EndlessDungeon_RewardWindow : MonoBehaviour
{
	const string _ITEM_PREFAB = "UIM_RewardListItem";
	const string _BTN_CLOSE = "Close";

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _BTN_CLOSE);
	}

	public void Show()
	{
		GameObject grid = fcGameObject.FindChild(gameObject, "Grid");
		// Without a "Grid" child nothing is rebuilt.
		if (grid == null)
		{
			return;
		}
		// Children are detached before Destroy, which only takes effect later in the frame;
		// otherwise childCount would not drop and the loop would not end.
		while (grid.transform.childCount > 0)
		{
			GameObject child = grid.transform.GetChild(0).gameObject;
			child.transform.SetParent(null);
			Destroy(child);
		}
		foreach (fcOtherData.fcEndlessDungeonRewardInfo reward in fcSingleton<fcDataManager>.Instance._other_data.p_endless_dungeon_reward_info.Values)
		{
			GameObject item = fcSingleton<fcUIManager>.Instance.CreateUI(grid.transform, _ITEM_PREFAB);
			fcSingleton<fcUIManager>.Instance.SetUILabel(item, "Title", reward.p_step.ToString(), false);
			fcSingleton<fcUIManager>.Instance.SetUILabel(item, "Value", reward.p_gold.ToString(), false);
			fcSingleton<fcUIManager>.Instance.SetUILabel(item, "Carat", reward.p_carat.ToString(), false);
		}
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	void Event_Click(string name)
	{
		if (name == _BTN_CLOSE)
		{
			Close();
		}
	}
}
