/*
 * Runs the quest screen with Daily, Weekly, Monthly and Achievement tabs. Entering it clears
 * pending achievement notices, asks the server for the player's quests and opens the Daily tab.
 * Each tab click calls SetUI, which refreshes the red dots, moves the selection marker and
 * rebuilds the scroll list for that subtype. Reflesh rebuilds the current tab, and OnBack blocks
 * back for the first second after entering.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class fcUIM_Quest : fcUIScene
{
	/// <summary>
	/// SetUI compares each marker's parent name with fcE_SUB_QUEST_TYPE.ToString(), so these tab
	/// names must match the enum names, e.g. "Daily".
	/// </summary>
	const string _tab_daily = "Daily";
	const string _tab_achievements = "Achievement";
    const string _tab_weekly = "Weekly";
    const string _tab_monthly = "Monthly";
	
    fcUIM_Quest_ScrollView _scr;
    public fcUIM_Quest_ScrollView p_scr
    {
        get { return _scr; }
        set { _scr = value; }
    }

    List<GameObject> _select = new List<GameObject>();

	void Awake()
	{
        fcUIEventButton.EventClick(gameObject, _tab_daily, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _tab_weekly, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _tab_monthly, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _tab_achievements, fcE_SOUND_TYPE.Button);

        fcGameObject.FindComponent(gameObject, "ScrollView", out _scr);
        fcGameObject.FindChilds(gameObject, "Select", ref _select);

        ResetUILabel();
        
    }

    public void ResetUILabel()
    {
        fcUIManager.Instance.SetUILabelButton(gameObject, _tab_daily, "GT_Quest_Daily");
        fcUIManager.Instance.SetUILabelButton(gameObject, _tab_weekly, "GT_Quest_Weekly");
        fcUIManager.Instance.SetUILabelButton(gameObject, _tab_monthly, "GT_Quest_Monthly");
        fcUIManager.Instance.SetUILabelButton(gameObject, _tab_achievements, "GT_Quest_Achievement");
    }

	public override void _ChangeScene(int iPartType)
	{
        // Queued achievement notices are dropped on entry, so QuestCompleteEvent has nothing left
        // to show from earlier completions.
        fcQuestManager.Instance.AchievenmentListClear();
        fcNetManager.Instance.m_PacketHandler_System.Packet_GetPlayerQuestReq();
        SetUI(fcE_SUB_QUEST_TYPE.Daily);

        // Start time for the one-second back guard in OnBack.
        _check_time = System.DateTime.Now;
	}

    public override void _CloseScene()
	{
        p_scr.DeleteItemAll();
	}

    void Event_Click(string strName)
    {
        if (strName == _tab_daily)
        {
            SetUI(fcE_SUB_QUEST_TYPE.Daily);
        }
        else if (strName == _tab_weekly)
        {
            SetUI(fcE_SUB_QUEST_TYPE.Weekly);
        }
        else if (strName == _tab_monthly)
        {
            SetUI(fcE_SUB_QUEST_TYPE.Monthly);
        }
        else if (strName == _tab_achievements)
        {
            SetUI(fcE_SUB_QUEST_TYPE.Achievement);
        }
    }

    /// <summary>
    /// Last subtype passed to SetUI; Reflesh rebuilds the list with it.
    /// </summary>
    fcE_SUB_QUEST_TYPE _now_type;

    public void SetUI(fcE_SUB_QUEST_TYPE type)
    {
        SetNotify();
        foreach (GameObject obj in _select)
        {
            // Only the marker under the object named like the chosen subtype stays active.
            obj.SetActive(obj.transform.parent.name == type.ToString() ? true : false);
        }

        _now_type = type;
        _scr.CreateItem(type, UIWidget.Pivot.Top);
    }

    public void Reflesh()
    {
        SetUI(_now_type);
    }

    /// <summary>
    /// Each dot shows when any quest of that subtype is Complete; the daily dot also lights for the
    /// stamina reward.
    /// </summary>
    public void SetNotify()
    {
        fcUIManager.Instance.SetGameObjectActive(gameObject, "NewDailyReward",
            fcQuestManager.Instance.GetStatusQuest(fcE_SUB_QUEST_TYPE.Daily, fcE_QUEST_STATUS.Complete) ||
            fcQuestManager.Instance.GetDailyStamainaNotice());

        fcUIManager.Instance.SetGameObjectActive(gameObject, "NewWeeklyReward",
            fcQuestManager.Instance.GetStatusQuest(fcE_SUB_QUEST_TYPE.Weekly, fcE_QUEST_STATUS.Complete));

        fcUIManager.Instance.SetGameObjectActive(gameObject, "NewMonthlyReward",
            fcQuestManager.Instance.GetStatusQuest(fcE_SUB_QUEST_TYPE.Monthly, fcE_QUEST_STATUS.Complete));

        fcUIManager.Instance.SetGameObjectActive(gameObject, "NewAchievementReward",
            fcQuestManager.Instance.GetStatusQuest(fcE_SUB_QUEST_TYPE.Achievement, fcE_QUEST_STATUS.Complete));
    }

    DateTime _check_time;

    public override bool OnBack()
    {
        // 해당 ui로 넘어온지 1초 이내일때는 block
        TimeSpan time_span = System.DateTime.Now - _check_time;

        // Example: back pressed 0.4 seconds after entering returns true, and from 1.0 second on it
        // returns false.
        if (time_span.TotalSeconds < 1.0)
            return true;
        else
            return false;
    }
}
