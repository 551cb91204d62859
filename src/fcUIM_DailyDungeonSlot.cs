using UnityEngine;

/// <summary>
/// One daily-dungeon destination: its mission, open or closed now; a tap shows it on the daily
/// dungeon screen.
/// </summary>
public class fcUIM_DailyDungeonSlot : MonoBehaviour
{
	const string _BTN_SLOT = "Slot";

	fcDataInfoMission _mission_data = null;

	public fcDataInfoMission p_mission_data { get { return _mission_data; } }

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _BTN_SLOT);
	}

	public void SetData(fcDataInfoMission mission_data)
	{
		_mission_data = mission_data;
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Name", mission_data._name, false);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Disable", !fcSingleton<fcPlayerInfo>.Instance.IsActiveDailyDungeon(mission_data));
	}

	void Event_Click(string name)
	{
		if (name == _BTN_SLOT && _mission_data != null)
		{
			fcSingleton<fcPlayerInfo>.Instance.SetMissionInfo(_mission_data);
			fcSingleton<fcUIManager>.Instance.p_stage_ui.p_daily_dungeon.SetUI(this);
		}
	}
}
