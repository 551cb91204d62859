/*
 * Runs the monthly attendance panel: it fills the scroll view from the attendance table key and
 * sends a Normal attendance receive request when "Btn_Get" is clicked. The "Disable" overlay marks
 * today as done; while it is active, clicks on Get are ignored. GetAttendanceUI, after a receive,
 * marks the selected item and shows the overlay.
 */
using UnityEngine;

public class fcUIM_Reward_PartAttendaceMonthly : fcUIPart
{	
	// define
	const string _btn_get = "Btn_Get";

	fcUIM_Attendance_ScrollView ScrollView;

	GameObject _go_disable;

	fcUIM_Attendance_Item _select_item;

	private void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_get, fcE_SOUND_TYPE.Button);

		fcGameObject.FindComponent(gameObject, "ScrollView", ref ScrollView);

		_go_disable = fcGameObject.FindChild(gameObject, "Disable");
	}
	
	public void ResetUILabel()
	{
		fcUIManager.Instance.SetUILabelButton(gameObject, _btn_get, "GT_Attendance_Button");
		fcUIManager.Instance.SetUILabel(gameObject, "Contents_Label", "GT_Attendance_Contents");
		
		// The month comes from the device's local clock and replaces {Month} in the title text.
		int month = System.DateTime.Now.Month;
		fcGameText.SetText("GT_Attendance_Title");
		fcGameText.Replace("{Month}", month.ToString());
		fcSingleton<fcUIManager>.Instance.p_titlebar.SetTilteLabel(fcGameText.p_temp_text);
	}

	override public void ChangePart()
	{
		ResetUILabel();

		// The overlay follows _is_attendance, so a player who has already attended today cannot
		// send another request.
		_go_disable.SetActive(fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._is_attendance);

		ScrollView.SetData(fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._table_key, fcE_ATTENDANCE_STATE_TYPE.Nomal);
	}

	override public void ClosePart()
	{
	}

	override public bool OnBack()
	{
		return false;
	}

	public fcUIM_Attendance_Item p_select_item
	{
		get { return _select_item; }
		set { _select_item = value; }
	}

	void Event_Click(string strName)
	{
		if(strName == _btn_get) 
		{
			if(_go_disable.activeSelf)
				return;

			// Stamina check, for example a cap of 100, current 90 and reward 20: 90 + 20 = 110 >
			// 100 shows the error and sends nothing; a sum equal to the cap is allowed. The
			// player's stamina array is indexed by the reward's value.
			if(_select_item != null && _select_item.p_reward.type == fcE_REWARD_TYPE.Stamina)
			{
				int iStamina = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[_select_item.p_reward.value];
				int iSum = iStamina + _select_item.p_reward.count;
				
				if(fcSingleton<fcDataManager>.Instance._other_data._max_stamina_count < iSum)
				{
					fcGameText.SetText("GT_MaxStamina_Error");
					fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcDataManager>.Instance._other_data._max_stamina_count));
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text,	fcE_MESSAGE_BOX_TYPE.OK);
					return;
				}
			}
			
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_AttendanceReceiveReq(fcE_ATTENDANCE_STATE_TYPE.Nomal);
		}
	}

	/// <summary>
	/// Shows the overlay even when no item is selected, so later Get clicks return early.
	/// </summary>
	public void GetAttendanceUI()
	{
		if(_select_item != null)
			_select_item.GetItemUI();
		_go_disable.SetActive(true);
	}
}
