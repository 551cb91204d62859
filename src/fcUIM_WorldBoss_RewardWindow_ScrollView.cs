using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The reward lists of the world boss and death match windows: one row per world boss step
/// (gold, carat) of the selected boss, or per world boss or death match rank (point, carat).
/// </summary>
public class fcUIM_WorldBoss_RewardWindow_ScrollView : fcUIScrollView
{
	const string _ITEM_PREFAB = "UIM_RewardListItem";

	public void CreateStepItem()
	{
		fcDataInfoMission mission = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;
		Dictionary<int, fcOtherData.fcWorldbossRewardInfo> step_list = null;
		if (mission != null && fcSingleton<fcDataManager>.Instance._other_data.p_worldboss_reward_info.TryGetValue(mission._key, out step_list))
		{
			_AddStepItems(step_list);
		}
		AfterDo();
	}

	public void CreateItem_WorldBoss()
	{
		int rank = 0, point = 0, carat = 0;
		for (int i = 0; fcSingleton<fcDataManager>.Instance._other_data.GetWorldBossRankingReward(i, ref rank, ref point, ref carat); ++i)
		{
			_AddItem(rank.ToString(), point, carat);
		}
		AfterDo();
	}

	public void CreateItem_DeathMatch()
	{
		foreach (fcIntParams reward in fcSingleton<fcDataManager>.Instance._other_data._deathmatch_ranking_reward)
		{
			_AddItem(reward._param1.ToString(), reward._param2, reward._param3);
		}
		AfterDo();
	}

	// The per-game reward of a mode: the rewards of its missions.
	public void CreateGameItem(fcE_MISSION_TYPE mission_type)
	{
		foreach (fcDataInfoMission mission in fcSingleton<fcDataManager>.Instance.GetMissionList(fcDataInfoStage.FIXED_DATA_400, mission_type))
		{
			_AddItem(mission._name, mission.GetRewardGold(), 0);
		}
		AfterDo();
	}

	void _AddStepItems(Dictionary<int, fcOtherData.fcWorldbossRewardInfo> step_list)
	{
		foreach (KeyValuePair<int, fcOtherData.fcWorldbossRewardInfo> step in step_list)
		{
			_AddItem(step.Key.ToString(), step.Value.p_gold, step.Value.p_carat);
		}
	}

	void _AddItem(string title, int value, int carat)
	{
		GameObject item = fcSingleton<fcUIManager>.Instance.CreateUI(p_go_grid.transform, _ITEM_PREFAB);
		fcSingleton<fcUIManager>.Instance.SetUILabel(item, "Title", title, false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(item, "Value", value.ToString(), false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(item, "Carat", carat.ToString(), false);
	}
}
