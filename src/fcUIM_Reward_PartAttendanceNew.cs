/*
 * Runs the new-player attendance panel. ChangePart fills the scroll view from _new_table_key, and
 * UpdateSlot binds each AttendanceData to the child named "Slot" plus its _time. In UpdateSlot,
 * each slot shows its day label, its last reward and a check mark, and clicking it shows that last
 * reward's contents.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_Reward_PartAttendanceNew : fcUIPart
{
	fcUIM_Attendance_ScrollView ScrollView;

	Dictionary<string, AttendanceData> _slot_dic = new Dictionary<string, AttendanceData>();

	private void Awake()
	{
		fcGameObject.FindComponent(gameObject, "ScrollView", ref ScrollView);
	}
	
	public fcUIM_Attendance_ScrollView p_scr
	{
		get { return ScrollView; }
		set { ScrollView = value; }
	}
	
	public void ResetUILabel()
	{
		fcUIManager.Instance.SetUILabel(gameObject, "Contents_Label", "GT_Attendance_NewUser_Contents");
		fcUIManager.Instance.SetUILabel(gameObject, "Time_Label", "GT_Attendance_Contents");
	}
	
	override public void ChangePart()
	{
		ResetUILabel();
		
		// A table key of zero or less leaves the scroll view as it was.
		if(fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_table_key > 0)
			ScrollView.SetData(fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_table_key, fcE_ATTENDANCE_STATE_TYPE.New);
	}

	override public void ClosePart()
	{
	}
	
	override public bool OnBack()
	{
		return false;
	}
	
	void Event_Click(string strName)
	{
		if(_slot_dic.ContainsKey(strName))
		{
			AttendanceData data = _slot_dic[strName];			
			fcRewardData _data = data._rewards[data._rewards.Count - 1];
			_data.ShowContents();
		}

	}

	public void UpdateSlot(List<AttendanceData> list)
	{
		// Dictionary.Add throws on a repeated key, so each _time must be unique within the list.
		_slot_dic.Clear();

		foreach(AttendanceData temp in list)
		{
			string strKey = "Slot" + temp._time;
			GameObject obj = fcGameObject.FindChild(gameObject, strKey);
			_slot_dic.Add(strKey, temp);
			
			// The click is registered again on every call for the same slot name.
			fcUIEventButton.EventClick(gameObject, strKey, fcE_SOUND_TYPE.Button);

			fcGameText.SetText("GT_Days");
			fcGameText.Replace("{Value}", temp._time.ToString());

			fcSingleton<fcUIManager>.Instance.SetUILabel(obj, "Count_Label", fcGameText.p_temp_text, false);

			fcRewardData _data = temp._rewards[temp._rewards.Count - 1];

			fcSingleton<fcUIManager>.Instance.SetUILabel(obj, "Name_Label", 
			                                             fcSingleton<fcUIManager>.Instance.SetRewardItemUI(_data, fcGameObject.FindChild(obj, "Reward"), false), false);

			// When today is not attended yet, the count is raised by one. For example, with count
			// 2 and not attended, slots 1 and 2 are checked and slot 3 is not; with count 3 and
			// attended, slots 1 to 3 are checked.
			int players_count = fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_attendance_count;

			if(!fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_is_attendance)
				players_count++;

			if(players_count == temp._time)
			{
				fcUIManager.Instance.SetGameObjectActive(obj, "Check", fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_is_attendance);
			}
			else
			{
				fcUIManager.Instance.SetGameObjectActive(obj, "Check", players_count >= temp._time);
			}
		}
	}
}
