/*
 * Shows one play-time threshold: its formatted time and a check mark when the threshold has
 * passed. Clicking its "Icon" child selects it in the reward screen's play-time panel.
 */
using UnityEngine;

public class fcUIM_Reward_PartAttendancePlayTime_Item : MonoBehaviour {
	
	const string _btn_info = "Icon";

	AttendanceData _data;
	
	void Awake ()
	{
		fcUIEventButton.EventClick(gameObject, _btn_info, fcE_SOUND_TYPE.Button);
	}
	
	public void SetData(AttendanceData data)
	{
		_data = data;
		
		string str = string.Empty;
		
		// _time is scaled by 60 before formatting, for example 30 becomes 1800, the same formatter
		// UpdateTime uses for _playtime_stack_time.
		str = fcSingleton<fcGameText>.Instance.GetTimeString(_data._time * 60);
		fcUIManager.Instance.SetUILabel(gameObject, "Time_Label", str, false);
		
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Check", false);
		
		// Checked when the receivable threshold lies beyond this one, or when this is the
		// receivable threshold and it has already been received.
		if(fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_receive_time > _data._time)
		{
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Check", true);
		}
		else if(fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_receive_time == _data._time
		        && fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_received_time == fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_receive_time)
		{
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Check", true);
		}
	}

	void Event_Click(string strName)
	{
		if(strName == _btn_info)
		{
			fcSingleton<fcUIManager>.Instance.p_reward_ui.part_attendance_playtime.SelectItem(_data, gameObject);
		}
	}
}
