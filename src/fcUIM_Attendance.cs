/*
 * Runs the attendance reward window. Awake wires the buttons, caches the scroll view, the
 * "Disable" overlay and the BG tween, and records the hero's character type. SetWindow picks a
 * title from the player's attendance table entry, plays the tween forward and calls Show(true),
 * which fills the scroll view. The get button sends an attendance-receive request, asking for
 * confirmation first when the selected reward is AngelStone. GetAttendanceUI refreshes the main UI
 * badge, shows the overlay and sets _go_mail, so the next close also changes to the mailbox scene.
 * Closing reverses the tween, shows the title bar again and deactivates the window.
 */
using UnityEngine;
using System;

public class fcUIM_Attendance : MonoBehaviour
{

	private const string _btn_exit = "Btn_Exit";
	private const string _btn_get = "Btn_Get";
	private const string _btn_tip = "Btn_Tip";

	private const string _bg = "BlackBG";

	/// <summary>
	/// Captured once in Awake; _GetRequestAttendanceReward reads the hero's current type again
	/// instead of this copy.
	/// </summary>
	private fcE_CHARACTER_TYPE _now_cha;

	private fcUIM_Attendance_Item _select_item;

	private fcUIM_Attendance_ScrollView _scr;

	private GameObject _go_disable;

	protected fcUITween _ts;

	/// <summary>
	/// Set by GetAttendanceUI and consumed by the close callback, which clears it and opens the
	/// mailbox.
	/// </summary>
	private bool _go_mail;

	private bool _get_reward;

	private fcE_ATTENDANCE_STATE_TYPE _type;
	#region property

	public fcE_CHARACTER_TYPE p_select_cha
	{
		get { return _now_cha; }
	}
	public fcUIM_Attendance_Item p_select_item
	{
		get { return _select_item; }
		set { _select_item = value; }
	}
	public bool p_get_reward
	{
		set { _get_reward = value; }
		get { return _get_reward; }
	}
	public fcE_ATTENDANCE_STATE_TYPE p_type
	{
		get { return _type; }
		set { _type = value; }
	}
	#endregion

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_exit, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_get, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_tip, fcE_SOUND_TYPE.Button);

		fcUIEventButton.EventClick(gameObject, _bg, fcE_SOUND_TYPE.Button);

		fcGameObject.FindComponent<fcUIM_Attendance_ScrollView>(gameObject, "ScrollView", ref _scr, false);

		_go_disable = fcGameObject.FindChild(gameObject, "Disable");

		_now_cha = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type;

		_ts = fcGameObject.FindComponent<fcUITween>(gameObject, "BG", ref _ts, true);
	}

	void Event_Click(string strName)
	{
		// The exit button and the black background both close. The title bar is shown and the
		// object deactivated only when the reverse tween finishes, not at once.
		if(strName == _btn_exit || _bg == strName)
		{
			_ts.Reverse(delegate(){
				fcSingleton<fcUIManager>.Instance.p_titlebar.Show(true);
				gameObject.SetActive(false);

				if(_go_mail == true)
				{
					_go_mail = false;
					fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_MailBox, 0);
				}
			});
		}
		else if(strName == _btn_get)
		{
			// Nothing is requested until an item has been selected through p_select_item.
			if(_select_item == null)	
				return;
			// An AngelStone reward goes through a confirmation box first; every other reward type
			// sends the request immediately.
			if(_select_item.p_type == fcE_REWARD_TYPE.AngelStone)
			{
				_GetRequestAttendanceReward();
				return;
			}

			// Raised before the request; GetAttendanceUI lowers it again.
			p_get_reward = true;
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_AttendanceReceiveReq();
		}
		else if(strName == _btn_tip)
		{
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_Contents_Attendance"), string.Empty);	
		}
	}
	private void _GetRequestAttendanceReward()
	{
		// The key is built from the enum name, so a type named X reads "GT_CHARACTER_TYPE_X".
		string class_name = fcSingleton<fcGameText>.Instance.GetText("GT_CHARACTER_TYPE_" + fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type);
		// The message is built in fcGameText's shared p_temp_text: SetText loads the key, Replace
		// substitutes {Class}, and ShowMessage then reads the result.
		fcGameText.SetText("GT_Attendance_Error");
		fcGameText.Replace("{Class}", class_name);
		
		
		fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm){
			// Cancel leaves p_get_reward untouched and sends nothing.
			if(confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)	return;
			p_get_reward = true;
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_AttendanceReceiveReq();
		});
	}

	public void GetAttendanceUI()
	{
		// The main UI's new-attendance marker is shown only while _is_attendance is false.
		fcSingleton<fcUIManager>.Instance.p_main_ui.p_new_attendence.SetActive(!fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._is_attendance);
		fcSingleton<fcUIManager>.Instance.p_main_ui.CheckNew();

		
		if(fcSingleton<fcUIManager>.Instance.p_main_ui.p_attendence.p_select_item != null)
			_select_item.GetItemUI();
		
		_go_mail = true;
		_get_reward = false;
		// The overlay covers the window so the reward cannot be requested a second time in this
		// session.
		_go_disable.SetActive(true);
		fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Quest_Complete_Check", fcE_MESSAGE_BOX_TYPE.OK);
	}

	public void SetWindow()
	{
		string title = string.Empty;
		// Scans this data list for the entry whose _table_key matches the player's attendance key.
		// If none matches, p_type keeps whatever value it held before.
		foreach(fcDataInfoBase data in fcSingleton<fcDataManager>.Instance._data_list[25].Values)
		{
			fcDataInfoAttendance attendance_state = (fcDataInfoAttendance)data;
			if(attendance_state._table_key != fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._table_key)
				continue;
			p_type = attendance_state._type;
			break;
		}
		// None and Count give an empty title. New and Return each have their own text. Any other
		// type uses GT_Attendance_Title with {Month} set to the local month, so a March date gives
		// "3".
		if(p_type == fcE_ATTENDANCE_STATE_TYPE.None ||
		   p_type == fcE_ATTENDANCE_STATE_TYPE.Count)
		{
			title = string.Empty;
		}
		else if(p_type == fcE_ATTENDANCE_STATE_TYPE.New)
		{
			title = fcSingleton<fcGameText>.Instance.GetText("GT_Attendance_New_Title");
		}
		else if(p_type == fcE_ATTENDANCE_STATE_TYPE.Return)
		{
			title = fcSingleton<fcGameText>.Instance.GetText("GT_Attendance_Return_Title");
		}
		else
		{
			int month = DateTime.Now.Month;
			fcGameText.SetText("GT_Attendance_Title");
			fcGameText.Replace("{Month}", month.ToString());
			title = fcGameText.p_temp_text;
		}
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title_Label", title, false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Contents_Label", "GT_Attendance_Contents", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_get, "GT_Attendance_Button", true);

		if(_ts != null)
			_ts.Forward();
		Show(true);
	}
	
	public void Show(bool show)
	{
		if(show)
		{
			// The overlay is active when the player has already attended, which blocks the get
			// button.
			_go_disable.SetActive(fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._is_attendance);
			_scr.SetData();
		}
		else
		{
			// Hiding goes through the same path as pressing the exit button, including the pending
			// mailbox change.
			Event_Click(_btn_exit);
		}
	}
}
