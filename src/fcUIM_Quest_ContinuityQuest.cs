/*
 * Runs the continuity quest scene. On scene change it sends the player quest request, then builds
 * Tutorial rows in the scroll view through a coroutine that also stores the selected continuity
 * quest. OnBack returns true for under one second after the scene opened, measured from the time
 * stamped in _ChangeScene.
 */
using UnityEngine;
using System.Collections;
using System;

public class fcUIM_Quest_ContinuityQuest : fcUIScene
{
	fcUIM_Quest_ScrollView _scr;
	fcDataInfoQuest _select;
	
	DateTime _check_time = new DateTime();

	public fcUIM_Quest_ScrollView p_scr { get { return _scr; } set { _scr = value; } }
	public fcDataInfoQuest p_select { get { return _select; } }
	
	void Awake()
	{
		fcGameObject.FindComponent<fcUIM_Quest_ScrollView>( gameObject, "ScrollView", ref _scr );
		ResetUILabel();
	}

	public void ResetUILabel()
	{
	}

	public override void _ChangeScene( int iPartType )
	{
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_GetPlayerQuestReq();
		// Rows are built right after the request call, from the quest data already held.
		CreateItem();
		_check_time = DateTime.Now;
	}
	
	public void CreateItem()
	{
		StartCoroutine(UpdateUI());
	}
	
	System.Collections.IEnumerator UpdateUI()
	{
		_select = fcSingleton<fcQuestManager>.Instance.GetSelectContinuityQuest();
		_scr.CreateItem( fcE_SUB_QUEST_TYPE.Tutorial, UIWidget.Pivot.Left );

		yield return null;
	}
	
	public override void _CloseScene()
	{
		_scr.DeleteItemAll();
	}
	
	public override bool OnBack()
	{
		if( DateTime.Now.Subtract( _check_time).TotalSeconds < 1f ) return true;

		return false;
	}
	
	public void Reflesh()
	{
		_scr.RefleshInfo();
	}	
}
