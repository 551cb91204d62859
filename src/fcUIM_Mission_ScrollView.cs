/*
 * Builds the mission rows for the stage number in fcPlayerInfo.p_select_stage. Init removes the
 * old rows, wraps each mission from _GetMissionList in a new fcMissionInfo, hands it to a new
 * fcUIM_Mission_Item row and then lays the rows out with AfterDo. UpdateCurMissionUI and
 * UpdateNotifyUI later walk the existing rows without rebuilding them.
 */
using System.Collections.Generic;

/// <summary>
/// The mission list of the selected stage (fcPlayerInfo.p_select_stage): normal stages list their
/// missions, the fixed stage numbers their mode (100 raid, 200 world boss, 300 daily dungeon,
/// 400 battle modes, 500 endless dungeon, 600 guild).
/// </summary>
public class fcUIM_Mission_ScrollView : fcUIScrollView
{
	const string _ITEM_PREFAB = "UIM_Mission_Item";

	public override void Init()
	{
		// Init can run again for another stage, so the old rows go first; without this the new
		// missions would be added after the old ones.
		DeleteItemAll();
		int stage = fcSingleton<fcPlayerInfo>.Instance.p_select_stage;
		foreach (fcDataInfoMission mission in _GetMissionList(stage))
		{
			fcMissionInfo info = new fcMissionInfo();
			// For the fixed mode stages this is the mode code, for example 100 for the raid list,
			// not a playable stage.
			info.stage = stage;
			info.mission = mission._mission_index;
			info.mi = mission;
			AddItem<fcUIM_Mission_Item>(_ITEM_PREFAB).SetData(info);
		}
		AfterDo();
	}

	/// <summary>
	/// Any number that is not one of the fixed codes is treated as a normal stage. The data
	/// manager's lists are copied into a new list, so the caller gets a list of its own.
	/// </summary>
	static List<fcDataInfoMission> _GetMissionList(int stage)
	{
		fcDataManager data = fcSingleton<fcDataManager>.Instance;
		List<fcDataInfoMission> list = new List<fcDataInfoMission>();
		switch (stage)
		{
			case fcDataInfoStage.FIXED_DATA_100: list.AddRange(data.GetRaidMissionList()); break;
			case fcDataInfoStage.FIXED_DATA_200: list.AddRange(data.GetWorldbossMissionList()); break;
			case fcDataInfoStage.FIXED_DATA_300: list.AddRange(data.GetDailyDungeonMissionList()); break;
			case fcDataInfoStage.FIXED_DATA_400:
				// The four battle modes are joined in this order, which becomes the row order on
				// screen.
				list.AddRange(data.GetMissionList(stage, fcE_MISSION_TYPE.BattleZone));
				list.AddRange(data.GetMissionList(stage, fcE_MISSION_TYPE.DeathMatch));
				list.AddRange(data.GetMissionList(stage, fcE_MISSION_TYPE.TrainingZone));
				list.AddRange(data.GetMissionList(stage, fcE_MISSION_TYPE.RankingMatch));
				break;
			case fcDataInfoStage.FIXED_DATA_500: list.AddRange(data.GetEndlessDungeonMissionList()); break;
			case fcDataInfoStage.FIXED_DATA_600:
				// Guild match missions come before guild raid missions.
				list.AddRange(data.GetGuildMatchMissionList());
				list.AddRange(data.GetGuildRaidMissionList());
				break;
			default: list.AddRange(data.GetNormalMissionStageList(stage)); break;
		}
		return list;
	}

	public void UpdateCurMissionUI()
	{
		// GetChild can return null for a child without the item component; such children are
		// skipped.
		for (int i = 0; i < GetChildCount(); ++i)
		{
			fcUIM_Mission_Item item = GetChild<fcUIM_Mission_Item>(i);
			if (item != null)
			{
				// SetData is run again with the row's own info, which redraws its current state
				// without creating rows.
				item.SetData(item.p_info);
			}
		}
	}

	public void UpdateNotifyUI()
	{
		for (int i = 0; i < GetChildCount(); ++i)
		{
			fcUIM_Mission_Item item = GetChild<fcUIM_Mission_Item>(i);
			if (item != null)
			{
				// Only the notification mark of each row is refreshed.
				item.SetNotify();
			}
		}
	}
}
