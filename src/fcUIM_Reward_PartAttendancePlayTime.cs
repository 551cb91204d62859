/*
 * Runs the play-time attendance panel: rewards unlock at play-time thresholds, shown as slots
 * "Slot1", "Slot2" and so on, with up to three reward slots for the selected threshold. SetData
 * builds and sorts the thresholds, fills each slot item and selects the one that is currently
 * receivable; SelectItem fills the reward slots and moves the marker; UpdateTime sets the status
 * text and the "Disable" overlay. _select_time, which SelectItem writes, is read by UpdateTime, so
 * SelectItem always calls UpdateTime last.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_Reward_PartAttendancePlayTime : fcUIPart
{
	const string _btn_get = "BTN_Get";
	const string _btn_slot_1 = "RewardSlot1";
	const string _btn_slot_2 = "RewardSlot2";
	const string _btn_slot_3 = "RewardSlot3";

	int _select_time;

	/// <summary>
	/// Rewards shown in RewardSlot1 to RewardSlot3; an entry is null when the selected threshold
	/// has fewer rewards.
	/// </summary>
	fcRewardData[] _slot = new fcRewardData[3];

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_get, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_slot_1, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_slot_2, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_slot_3, fcE_SOUND_TYPE.Button);
	}

	public void ResetUILabel()
	{
		fcUIManager.Instance.SetUILabelButton(gameObject, _btn_get, "GT_Attendance_Button");
	}

	override public void ChangePart()
	{
		ResetUILabel();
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
		if(strName == _btn_get)
		{
			// Every non-null stamina reward in the slots is checked against the stamina cap; the
			// first one that would pass the cap shows the error and stops the request.
			foreach(fcRewardData _data in _slot)
			{
				if(_data != null && _data.type == fcE_REWARD_TYPE.Stamina)
				{
					int iStamina = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[_data.value];
					int iSum = iStamina + _data.count;
					
					if(fcSingleton<fcDataManager>.Instance._other_data._max_stamina_count < iSum)
					{
						fcGameText.SetText("GT_MaxStamina_Error");
						fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcDataManager>.Instance._other_data._max_stamina_count));
						fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);
						return;
					}
				}
			}
			
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_AttendanceReceiveReq(fcE_ATTENDANCE_STATE_TYPE.PlayTime);
		}
		else if(strName == _btn_slot_1)
		{
			_ShowMessage(_slot[0]);
		}
		else if(strName == _btn_slot_2)
		{
			_ShowMessage(_slot[1]);
		}
		else if(strName == _btn_slot_3)
		{
			_ShowMessage(_slot[2]);
		}
	}

	public void SetData()
	{
		// Status text is refreshed even if the table lookup below fails and the method returns
		// early.
		UpdateTime();

		Dictionary<int, fcRewardData> dic = new Dictionary<int, fcRewardData>();
		
		if(!fcSingleton<fcDataManager>.Instance._other_data.p_attendance_list.TryGetValue(fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_table_key, out dic))
			return;
		
		List<AttendanceData> list = new List<AttendanceData>();
		
		// Each threshold gets its own AttendanceData holding exactly one reward, so along this
		// path only RewardSlot1 is ever filled.
		foreach(int time in dic.Keys)
		{
			AttendanceData data = new AttendanceData();
			data._time = time;
			data._rewards.Add(dic[time]);
			list.Add(data);
		}
		
		// Sorted by ascending _time, so slot numbers follow the thresholds in order: keys 30, 10,
		// 60 become Slot1 = 10, Slot2 = 30, Slot3 = 60.
		list.Sort((AttendanceData x, AttendanceData y) =>
		          {
			if(x._time < y._time)
				return -1;
			if(x._time > y._time)
				return 1;
			return 0;
		}
		);

		int count = 0;

		foreach(AttendanceData data in list)
		{
			count++;
			GameObject slotObj = fcGameObject.FindChild(gameObject, "Slot" + count);
			fcUIM_Reward_PartAttendancePlayTime_Item item = slotObj.GetComponent<fcUIM_Reward_PartAttendancePlayTime_Item>();
			item.SetData(data);

			// Only the slot whose time equals _playtime_receive_time is selected; the message
			// reads complete when it has been received already, and otherwise carries the slot's
			// position in the sorted order.
			if(fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_receive_time == data._time)
			{
				if(fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_received_time == fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_receive_time)
				{
					fcUIManager.Instance.SetUILabel(gameObject, "Message_Label", "GT_PlayTime_Complete");
				}
				else
				{
					fcGameText.SetText("GT_PlayTime_Message");
					fcGameText.Replace("{Value}", count.ToString());
					fcUIManager.Instance.SetUILabel(gameObject, "Message_Label", fcGameText.p_temp_text, false);
				}

				SelectItem(data, slotObj);
			}
		}
	}

	/// <summary>
	/// Called by SetData and by a slot item's click. The arrow and selection marker take the
	/// clicked slot's x and keep their own y.
	/// </summary>
	public void SelectItem(AttendanceData data, GameObject go)
	{
		_select_time = data._time;

		for(int i = 0 ; i < 3 ; ++i)
		{
			fcRewardData _data = null;

			// Index i is used only when i + 1 <= Count; for example, one reward fills slot 0 and
			// leaves slots 1 and 2 null.
			if(i + 1 <= data._rewards.Count)
				_data = data._rewards[i];

			_slot[i] = _data;

			GameObject slotRoot = fcGameObject.FindChild(gameObject, "RewardSlot" + (i + 1));
			GameObject slotReward = fcGameObject.FindChild(slotRoot, "Reward");

			if(_data == null)
			{
				slotReward.SetActive(false);
				fcUIManager.Instance.SetUILabel(slotRoot, "Value_Label", string.Empty, false);
			}
			else
			{
				fcUIManager.Instance.SetUILabel(slotRoot, "Value_Label", 
				                                fcUIManager.Instance.SetRewardItemUI(_data, slotReward, false), false);
			}
		}

		GameObject arrow = fcGameObject.FindChild(gameObject, "MoveArrow");
		GameObject select = fcGameObject.FindChild(gameObject, "MoveSelect");

		arrow.transform.localPosition = new Vector3(go.transform.localPosition.x, arrow.transform.localPosition.y, 0);
		select.transform.localPosition = new Vector3(go.transform.localPosition.x, select.transform.localPosition.y, 0);

		UpdateTime();
	}

	/// <summary>
	/// The "Disable" overlay is switched on first, and it is turned off only when no stack time
	/// remains, the selected threshold is the one to receive, and it has not been received.
	/// </summary>
	public void UpdateTime()
	{
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Disable", true);
		
		string strText = string.Empty;
		
		// While stack time remains, the label shows the remaining time, unless the current
		// threshold has already been received.
		if(fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_stack_time > 0)
		{
			if(fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_received_time != fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_receive_time)
			{
				fcGameText.SetText("GT_Remain_Time");
				fcGameText.Replace("{Time}", fcSingleton<fcGameText>.Instance.GetTimeString(fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_stack_time));
				strText = fcGameText.p_temp_text;
			}
			else
			{
				strText = fcGameText.Instance.GetText("GT_Attendance_Contents");
			}
		}
		else
		{
			strText = fcGameText.Instance.GetText("GT_Attendance_Contents");
			if(_select_time == fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_receive_time
			   && fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_received_time != fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_receive_time
			   && fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_stack_time <= 0)
			{
				fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Disable", false);
			}
		}
		
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "PlayTime_Label", strText, false);
	}

	void _ShowMessage(fcRewardData data)
	{
		if(data == null)
			return;

		data.ShowContents();
	}
}
