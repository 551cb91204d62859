using System.Collections.Generic;

/// <summary>
/// The destinations of the daily dungeon, one fcUIM_DailyDungeonSlot per mission.
/// </summary>
public class fcUIM_DailyDungeonScrollView : fcUIScrollView
{
	const string _ITEM_PREFAB = "UIM_DailyDungeonSlot";

	public void AddItem(List<fcDataInfoMission> mission_list)
	{
		DeleteItemAll();
		foreach (fcDataInfoMission mission in mission_list)
		{
			AddItem<fcUIM_DailyDungeonSlot>(_ITEM_PREFAB).SetData(mission);
		}
		AfterDo(UIWidget.Pivot.Left);
	}
}
