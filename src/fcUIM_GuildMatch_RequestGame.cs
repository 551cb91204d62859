/*
 * Panel for requesting a guild match: it shows the guild's win, loss and guild point totals, a map
 * list scroll view and an enter window that ShowRequestWindow opens with a number and a guild
 * point value. Awake wires the buttons, hides the enter window and sets the labels. UpdateUI
 * rebuilds the map list and refreshes the numbers.
 */
using UnityEngine;

public class fcUIM_GuildMatch_RequestGame : MonoBehaviour
{
	const string _tip_btn = "Btn_Tip";
	const string _member_btn = "Req_MemberList_Btn";

	fcUIM_GuildMatch_MapList_Scrollview _scr;
	fcUIM_GuildMatch_EnterWindow	_req_window;


	public fcUIM_GuildMatch_MapList_Scrollview p_scr { get {return _scr;} set { _scr = value; } }
	public fcUIM_GuildMatch_EnterWindow	 p_req_window { get {return _req_window;} set { _req_window = value; } }


	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _member_btn);
		fcUIEventButton.EventClick(gameObject, _tip_btn);
		fcGameObject.FindComponent(gameObject, "ScrollView", out _scr);
		fcGameObject.FindComponent(gameObject, "EnterWindow", out _req_window);

		// The enter window starts hidden; ShowRequestWindow activates it before passing it data.
		_req_window.gameObject.SetActive(false);
		

		ResetUILabel();
	}

	/// <summary>
	/// Static captions are set first, then UpdateUILabel fills the changing values, so one call
	/// covers both.
	/// </summary>
	public void ResetUILabel()
	{
		fcUIManager.Instance.SetUILabelButton(gameObject, _member_btn, "GT_GuildMatch_MemberList");
		fcUIManager.Instance.SetUILabel(gameObject, "GuildPoint_Label", "GT_Guild_GuildPoint");
		fcUIManager.Instance.SetUILabel(gameObject, "RequestContents_Label", "GT_GuildMatch_Request_Contents");

		UpdateUILabel();
	}

	void Event_Click(string strName)
	{
		if(strName == _tip_btn)
		{
			fcUIManager.Instance.p_tooltip.ShowToolTip(fcGameText.Instance.GetText("GT_Help_Tip_GuildMatch_Contents"));
		}
		else if (strName == _member_btn) 
		{
			// The member list is requested through the guild match stage UI rather than opened
			// here.
			fcUIManager.Instance.p_stage_ui.p_guild_match.ReqMemberList();
		}
	}

	public void UpdateUI()
	{
		_scr.CreateMapList();
		UpdateUILabel();
	}

	public void UpdateUILabel()
	{
		fcUIManager.Instance.SetUILabel(gameObject, "Win_Label", fcGameText.Instance.GetNumberComma(fcPlayerInfo.Instance.p_guild_info._guildmatch_win));
		fcUIManager.Instance.SetUILabel(gameObject, "Lose_Label", fcGameText.Instance.GetNumberComma(fcPlayerInfo.Instance.p_guild_info._guildmatch_lose));

		// Without guild details the point label shows 0 instead of reading public_info.
		if(fcPlayerInfo.Instance.p_guild_info._guild_info != null)
		{
			fcUIManager.Instance.SetUILabel(gameObject, "GuildPoint_Value_Label", fcGameText.Instance.GetNumberComma(fcPlayerInfo.Instance.p_guild_info._guild_info.public_info.point));
		}
		else
		{
			fcUIManager.Instance.SetUILabel(gameObject, "GuildPoint_Value_Label", "0");
		}
	}

	public void ShowRequestWindow(int no, int guild_point)
	{
		_req_window.gameObject.SetActive(true);
		_req_window.SetData(no, guild_point);
	}
}
