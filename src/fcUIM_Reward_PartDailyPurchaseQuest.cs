/*
 * Holds the daily-purchase quest panel's scroll view, exposed as p_scr for
 * fcUIM_Reward.GetRewardInfo to call SetComplete; RefleshUI and the click handler currently do
 * nothing.
 */
using UnityEngine;

public class fcUIM_Reward_PartDailyPurchaseQuest : fcUIPart
{
	fcUIM_Quest_ScrollView _scr;
	
	public fcUIM_Quest_ScrollView p_scr
	{
		get { return _scr; }
		set { _scr = value; }
	}
	
	private void Awake()
	{
		fcGameObject.FindComponent(gameObject, "ScrollView", ref _scr);
		ResetUILabel();
	}
	
	public void ResetUILabel()
	{
		//변경되는 텍스트 없음
	}

	override public void ChangePart()
	{
		RefleshUI();
	}
	
	override public void ClosePart()
	{
	}

	public void RefleshUI()
	{
	}
	
	override public bool OnBack()
	{
		return false;
	}
	
	void Event_Click(string strName)
	{
	}
}
