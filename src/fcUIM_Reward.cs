/*
 * Runs the reward screen: a column of part buttons and the part panels they pick between. Awake
 * finds each panel, registers each button's click, and collects the "Select" highlight and
 * "IsNotice" marker objects that sit under the buttons. A click asks fcUIManager to change to
 * M_Reward with the chosen part, and _ChangeScene moves the highlight for a given part and
 * refreshes the markers. Init sets the button labels and sends a player-quest request, while
 * UpdatePart shows or hides buttons by attendance and quest status. UpdateInfo and GetRewardInfo
 * act only on the panel matching fcUIManager.m_iCurPart.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_Reward : fcUIScene
{
	// define
	const string _btn_attendance_monthly = "Btn_Part_AttendanceMonthly";
	const string _btn_attendance_playtime = "Btn_Part_AttendancePlayTime";
	const string _btn_attendance_new = "Btn_Part_AttendanceNew";
	const string _btn_levelup = "Btn_Part_LevelUpRewardQuest";
	const string _btn_firstpurchase_quest = "Btn_Part_FirstPurchaseQuest";
    const string _btn_stackpurchase_quest = "Btn_Part_StackPurchaseQuest";
    const string _btn_dailypurchase_quest = "Btn_Part_DailyPurchaseQuest";
    const string _btn_usecarat_quest = "Btn_Part_UseCaratQuest";

	
	/// <summary>
	/// Scroll view that holds the part buttons; UpdatePart finds its "Grid" table and UpdateGetUI
	/// resets its position to the top.
	/// </summary>
	UIScrollView _part_scr;

	public fcUIM_Reward_PartAttendaceMonthly part_attendance_monthly;
	public fcUIM_Reward_PartAttendancePlayTime part_attendance_playtime;
	public fcUIM_Reward_PartAttendanceNew part_attendance_new;
	public fcUIM_Reward_PartFirstPurchaseQuest part_firstpurchase_quest;
    public fcUIM_Reward_PartStackPurchaseQuest part_stackpurchase_quest;
    public fcUIM_Reward_PartDailyPurchaseQuest part_dailypurchase_quest;
    public fcUIM_Reward_PartUseCaratQuest part_usecarat_quest;
	public fcUIM_Reward_PartLevelUpReward part_levelup;

	/// <summary>
	/// Set to the local time on every _ChangeScene; OnBack measures against it.
	/// </summary>
	DateTime _check_time;
	/// <summary>
	/// Every child named "Select"; each one's parent name tells which part button it belongs to.
	/// </summary>
	List<GameObject> _select = new List<GameObject>();
	List<GameObject> _notice = new List<GameObject>();

	private void Awake()
	{
		part_attendance_monthly = FindPart<fcUIM_Reward_PartAttendaceMonthly>((int)fcE_UI_PART.AttendanceMonthly, "Part_AttendanceMonthly");
		part_attendance_playtime = FindPart<fcUIM_Reward_PartAttendancePlayTime>((int)fcE_UI_PART.AttendancePlayTime, "Part_AttendancePlayTime");
		part_attendance_new = FindPart<fcUIM_Reward_PartAttendanceNew>((int)fcE_UI_PART.AttendanceNew, "Part_AttendanceNew");
		part_firstpurchase_quest = FindPart<fcUIM_Reward_PartFirstPurchaseQuest>((int)fcE_UI_PART.FirstPurchaseQuest, "Part_FirstPurchaseQuest");
        part_stackpurchase_quest = FindPart<fcUIM_Reward_PartStackPurchaseQuest>((int)fcE_UI_PART.StackPurchaseQuest, "Part_StackPurchaseQuest");
        part_dailypurchase_quest = FindPart<fcUIM_Reward_PartDailyPurchaseQuest>((int)fcE_UI_PART.DailyPurchaseQuest, "Part_DailyPurchaseQuest");
        part_usecarat_quest = FindPart<fcUIM_Reward_PartUseCaratQuest>((int)fcE_UI_PART.UseCaratQuest, "Part_UseCaratQuest");
		part_levelup = FindPart<fcUIM_Reward_PartLevelUpReward>((int)fcE_UI_PART.LevelUpRewardQuest, "Part_LevelUpRewardQuest");
		
		fcUIEventButton.EventClick(gameObject, _btn_attendance_monthly, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_attendance_playtime, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_attendance_new, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_levelup, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_firstpurchase_quest, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_stackpurchase_quest, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_dailypurchase_quest, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_usecarat_quest, fcE_SOUND_TYPE.Button);

		fcGameObject.FindChilds(gameObject, "Select", ref _select);
		fcGameObject.FindChilds(gameObject, "IsNotice", ref _notice);

		fcGameObject.FindComponent(gameObject, "PartScrollView", ref _part_scr);

		// Markers start hidden; only UpdateGetUI turns them back on, per part.
		foreach(GameObject obj_temp in _notice)
			obj_temp.SetActive(false);
	}
	
	/// <summary>
	/// A Select object is shown only when its parent's name equals "Btn_Part_" plus the part's enum
	/// name; all others are hidden.
	/// </summary>
	override public void _ChangeScene(int iPartType)
	{
		fcE_UI_PART part = (fcE_UI_PART)iPartType;
		
		foreach(GameObject obj_temp in _select)
			obj_temp.SetActive(obj_temp.transform.parent.name == "Btn_Part_" + part.ToString() ? true : false);

		_check_time = DateTime.Now;
		UpdateGetUI();
	}
	
	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_attendance_monthly, "GT_Attendance_Monthly");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_attendance_playtime, "GT_Attendance_PlayTime");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_attendance_new, "GT_Attendance_NewUser");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_firstpurchase_quest, "GT_FirstPurchase_Quest");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_stackpurchase_quest, "GT_StackPurchase_Quest");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_dailypurchase_quest, "GT_DailyPurchase_Quest");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_usecarat_quest, "GT_UesCarat_Quest");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_levelup, "GT_LevelUpReward_Quest");
	}

	/// <summary>
	/// Returns true while less than one second has passed since the last _ChangeScene, and false
	/// after that.
	/// </summary>
	override public bool OnBack()
	{
		if(DateTime.Now.Subtract(_check_time).TotalSeconds < 1.0f)
			return true;
		return false;
	}

	/// <summary>
	/// Clears the attendance info's _get_reward_message flag whenever the screen closes.
	/// </summary>
	override public void _CloseScene()
	{
		fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._get_reward_message = false;
	}

	/// <summary>
	/// strName is compared against the button names; each match requests the same M_Reward scene
	/// with a different part value, and unmatched names do nothing.
	/// </summary>
	void Event_Click(string strName)
	{
		if(strName == _btn_attendance_monthly) 
		{
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, (int)fcE_UI_PART.AttendanceMonthly);
		} 
		else if(strName == _btn_attendance_playtime) 
		{
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, (int)fcE_UI_PART.AttendancePlayTime);
		} 
		else if(strName == _btn_attendance_new)
		{
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, (int)fcE_UI_PART.AttendanceNew);
		}
		else if(strName == _btn_levelup)
		{
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, (int)fcE_UI_PART.LevelUpRewardQuest);
		}
		else if(strName == _btn_firstpurchase_quest)
		{
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, (int)fcE_UI_PART.FirstPurchaseQuest);
		}
		else if(strName == _btn_stackpurchase_quest)
		{
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, (int)fcE_UI_PART.StackPurchaseQuest);
		}
		else if(strName == _btn_dailypurchase_quest)
		{
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, (int)fcE_UI_PART.DailyPurchaseQuest);
		}
		else if(strName == _btn_usecarat_quest)
		{
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, (int)fcE_UI_PART.UseCaratQuest);
		}
	}

	/// <summary>
	/// Labels are set first, then a player-quest request goes to the server.
	/// </summary>
	public void Init()
	{
		ResetUILabel();
		
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_GetPlayerQuestReq();
	}
	
	/// <summary>
	/// Walks every part value from AttendanceMonthly through UseCaratQuest inclusive, but only
	/// three parts change a button here: AttendanceNew follows _is_new_player, and
	/// LevelUpRewardQuest and FirstPurchaseQuest follow quest status.
	/// </summary>
	public void UpdatePart()
	{
		for(int i = (int)fcE_UI_PART.AttendanceMonthly; i <= (int)fcE_UI_PART.UseCaratQuest; ++i)
		{
			fcE_UI_PART part = (fcE_UI_PART)i;
			
			if(part == fcE_UI_PART.AttendanceNew)
			{
				fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_attendance_new, fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._is_new_player);
			}
			
			if(part == fcE_UI_PART.LevelUpRewardQuest)
			{
				// The level-up button is hidden only when both LevelUpReward and LevelUpPackage
				// report Reward status; if either does not, it stays visible.
				bool complete = fcSingleton<fcQuestManager>.Instance.GetStatusQuest(fcE_SUB_QUEST_TYPE.LevelUpReward, fcE_QUEST_STATUS.Reward) && 
                    fcSingleton<fcQuestManager>.Instance.GetStatusQuest(fcE_SUB_QUEST_TYPE.LevelUpPackage, fcE_QUEST_STATUS.Reward);
                fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_levelup, complete ? false : true);
			}
			else if(part == fcE_UI_PART.FirstPurchaseQuest)
			{
                fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_firstpurchase_quest, fcSingleton<fcQuestManager>.Instance.GetStatusQuest(fcE_SUB_QUEST_TYPE.FirstPurchase, fcE_QUEST_STATUS.Reward) ? false : true);
			}
		}
		
		// Setting repositionNow asks the grid to re-lay its rows, so that hidden buttons leave no
		// gaps.
		UITable table = null;
		fcGameObject.FindComponent(_part_scr.gameObject, "Grid", ref table);
		table.repositionNow = true;

		UpdateGetUI(true);
	}
	
	/// <summary>
	/// For each part, every notice marker whose parent is that part's button is set from
	/// fcQuestManager.GetNoticeActive. When pivot is true, the button list is also scrolled back to
	/// the top.
	/// </summary>
	public void UpdateGetUI(bool pivot = false)
	{
		for(int i = (int)fcE_UI_PART.AttendanceMonthly; i <= (int)fcE_UI_PART.UseCaratQuest; ++i)
		{
			fcE_UI_PART part = (fcE_UI_PART)i;
			
			foreach(GameObject obj_temp in _notice)
			{
				if(obj_temp.transform.parent.name != "Btn_Part_" + part.ToString())
					continue;
				
				obj_temp.SetActive(fcSingleton<fcQuestManager>.Instance.GetNoticeActive(part));			
			}
		}

        // These three buttons are hidden on every call, after the loop, whatever their notice
        // state.
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_attendance_playtime, false);
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_usecarat_quest, false);
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_dailypurchase_quest, false);

		if(pivot)
		{
			_part_scr.contentPivot = UIWidget.Pivot.Top;
			_part_scr.ResetPosition();
		}
	}
	
	/// <summary>
	/// Refreshes only the panel for the part fcUIManager marks as current; for the level-up part
	/// both its package and quest halves are refreshed.
	/// </summary>
	public void UpdateInfo()
	{
		if(fcSingleton<fcUIManager>.Instance.m_iCurPart == (int)fcE_UI_PART.LevelUpRewardQuest)
		{
			part_levelup.p_package.RefleshUI();
			part_levelup.p_quest.RefleshUI();
		}
		
		if(fcSingleton<fcUIManager>.Instance.m_iCurPart == (int)fcE_UI_PART.StackPurchaseQuest)
		{
			part_stackpurchase_quest.RefleshUI();
		}
		
		if(fcSingleton<fcUIManager>.Instance.m_iCurPart == (int)fcE_UI_PART.DailyPurchaseQuest)
		{
			part_dailypurchase_quest.RefleshUI();
		}
		
		if(fcSingleton<fcUIManager>.Instance.m_iCurPart == (int)fcE_UI_PART.UseCaratQuest)
		{
			part_usecarat_quest.RefleshUI();
		}
		
		if(fcSingleton<fcUIManager>.Instance.m_iCurPart == (int)fcE_UI_PART.FirstPurchaseQuest)
		{
			part_firstpurchase_quest.RefleshUI();
		}
		
	}
	
	/// <summary>
	/// key is passed to the current panel's scroll view SetComplete; the first-purchase panel is
	/// refreshed as a whole instead. Notice markers are updated afterwards in every case.
	/// </summary>
	public void GetRewardInfo(int key)
	{
		if(fcSingleton<fcUIManager>.Instance.m_iCurPart == (int)fcE_UI_PART.LevelUpRewardQuest)
		{
			part_levelup.p_package.p_scr.SetComplete(key);
			part_levelup.p_quest.p_scr.SetComplete(key);
		}
		
		if(fcSingleton<fcUIManager>.Instance.m_iCurPart == (int)fcE_UI_PART.FirstPurchaseQuest)
		{
			part_firstpurchase_quest.RefleshUI();
		}
		
		if(fcSingleton<fcUIManager>.Instance.m_iCurPart == (int)fcE_UI_PART.StackPurchaseQuest)
		{
			part_stackpurchase_quest.p_scr.SetComplete(key);
		}
		
		if(fcSingleton<fcUIManager>.Instance.m_iCurPart == (int)fcE_UI_PART.DailyPurchaseQuest)
		{
			part_dailypurchase_quest.p_scr.SetComplete(key);
		}
		
		if(fcSingleton<fcUIManager>.Instance.m_iCurPart == (int)fcE_UI_PART.UseCaratQuest)
		{
			part_usecarat_quest.p_scr.SetComplete(key);
		}
		
		UpdateGetUI();
	}
}
