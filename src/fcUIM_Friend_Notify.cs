/*
 * The notification part of the friend screen, with three sub-tabs (recommended players, received
 * requests and sent requests) plus a name search. Awake wires the tabs and the search button,
 * finds the three scroll views and hides every panel. SetUI records the chosen tab, shows its
 * panel, fills it from cached player data or asks the server, and highlights the tab. ChangePart
 * replays the current tab when the part is shown again, and SetTabLabel writes "count / maximum"
 * onto the two request tabs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_Friend_Notify : fcUIPart
{
	private const string _tab_recommend_friend = "Tab_RecommendFriend";

	private const string _tab_receive_list = "Tab_ReceiveList";

	private const string _tab_request_list = "Tab_RequestList";

	private const string _btn_search_friend = "Btn_SearchFriend";

	/// <summary>
	/// The current sub-tab; clicks on it are ignored, and ChangePart reloads it.
	/// </summary>
	private fcE_Friend_SubPart _now_subTab;

	private UIInput _input;

	private GameObject _go_receive_label;

	private GameObject _go_request_label;

	private GameObject _go_new_receive;

	private List<string> _request_friend_list;

	/// <summary>
	/// Scroll views for the three panels, found by child name in Awake.
	/// </summary>
	private fcUIM_Friend_ReceiveListScrollView _receive_scrollview;

	private fcUIM_Friend_RequestListScrollView _request_scrollview;

	private fcUIM_Friend_RecommendFriendScrollView _recommend_scrollview;

	/// <summary>
	/// Highlight objects named Select under each tab, toggled by _SelectButton.
	/// </summary>
	private List<GameObject> _select;

	public fcE_Friend_SubPart p_now_subTab
	{
		get
		{
			return this._now_subTab;
		}
	}

	public GameObject p_go_new_receive
	{
		get
		{
			return this._go_new_receive;
		}
		set
		{
			this._go_new_receive = value;
		}
	}

	public GameObject p_go_receive_label
	{
		get
		{
			return this._go_receive_label;
		}
		set
		{
			this._go_receive_label = value;
		}
	}

	public GameObject p_go_request_label
	{
		get
		{
			return this._go_request_label;
		}
		set
		{
			this._go_request_label = value;
		}
	}

	public fcUIM_Friend_ReceiveListScrollView p_receive_scrollview
	{
		get
		{
			return this._receive_scrollview;
		}
		set
		{
			this._receive_scrollview = value;
		}
	}

	public fcUIM_Friend_RecommendFriendScrollView p_recommend_scrollview
	{
		get
		{
			return this._recommend_scrollview;
		}
		set
		{
			this._recommend_scrollview = value;
		}
	}

	public List<string> p_request_friend_list
	{
		get
		{
			return this._request_friend_list;
		}
		set
		{
			this._request_friend_list = value;
		}
	}

	public fcUIM_Friend_RequestListScrollView p_request_scrollview
	{
		get
		{
			return this._request_scrollview;
		}
		set
		{
			this._request_scrollview = value;
		}
	}

	public fcUIM_Friend_Notify()
	{
		this._request_friend_list = new List<string>();
		this._select = new List<GameObject>();
	}

	private void Awake()
	{
		fcUIEventButton.EventClick(base.gameObject, "Tab_RecommendFriend", fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(base.gameObject, "Tab_ReceiveList", fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(base.gameObject, "Tab_RequestList", fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(base.gameObject, "Btn_SearchFriend", fcE_SOUND_TYPE.Button);
		fcGameObject.FindComponent<fcUIM_Friend_ReceiveListScrollView>(base.gameObject, "ReceiveList_ScrollView", ref this._receive_scrollview, false);
		fcGameObject.FindComponent<fcUIM_Friend_RequestListScrollView>(base.gameObject, "RequestList_ScrollView", ref this._request_scrollview, false);
		fcGameObject.FindComponent<fcUIM_Friend_RecommendFriendScrollView>(base.gameObject, "RecommendFriend_ScrollView", ref this._recommend_scrollview, false);
		// The tab labels get their counts before the panels are hidden and the text labels are
		// looked up.
		this.SetTabLabel(0);
		fcGameObject.FindChild(base.gameObject, "RecommendFriend").SetActive(false);
		fcGameObject.FindChild(base.gameObject, "ReceiveList").SetActive(false);
		fcGameObject.FindChild(base.gameObject, "RequestList").SetActive(false);
		this._go_request_label = fcGameObject.FindChild(base.gameObject, "Request_Label");
		this._go_receive_label = fcGameObject.FindChild(base.gameObject, "Receive_Label");
		fcGameObject.FindComponent<UIInput>(base.gameObject, "Input", ref this._input, false);
		// The search input is limited to 12 characters.
		this._input.characterLimit = 12;
		fcGameObject.FindChilds(base.gameObject, "Select", ref this._select);
		// ResetUILabel also looks up the NewReceive badge that ChangePart toggles.
		this.ResetUILabel();
	}

	private void Event_Click(string strName)
	{
		if (strName == "Tab_RecommendFriend")
		{
			// A click on the tab that is already open does nothing, so there is no reload or
			// server request.
			if (this._now_subTab != fcE_Friend_SubPart.Tab_RecommendFriend)
			{
				this.SetUI(fcE_Friend_SubPart.Tab_RecommendFriend);
			}
		}
		else if (strName == "Tab_ReceiveList")
		{
			if (this._now_subTab != fcE_Friend_SubPart.Tab_ReceiveList)
			{
				this.SetUI(fcE_Friend_SubPart.Tab_ReceiveList);
			}
		}
		else if (strName == "Tab_RequestList")
		{
			if (this._now_subTab != fcE_Friend_SubPart.Tab_RequestList)
			{
				this.SetUI(fcE_Friend_SubPart.Tab_RequestList);
			}
		}
		else if (strName == "Btn_SearchFriend")
		{
			// An empty search, or the player's own name, shows an error instead of searching.
			if (this._input.value == string.Empty || this._input.value == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Friend_Seach_Error_Default", fcE_MESSAGE_BOX_TYPE.OK, null);
				return;
			}
			// Opens the recommend panel, which may itself request a recommend list when fewer than
			// 10 are cached, and then sends the search by name.
			this.SetUI(fcE_Friend_SubPart.Tab_RecommendFriend);
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_SearchBuddyReq(this._input.value);
		}
	}

	private void SetUI(fcE_Friend_SubPart TabName)
	{
		this._now_subTab = TabName;
		switch (TabName)
		{
			case fcE_Friend_SubPart.Tab_RecommendFriend:
			{
				// With 10 or more cached recommendations the list is rebuilt locally; otherwise
				// the server is asked for a new list.
				if (fcSingleton<fcPlayerInfo>.Instance.p_recommend_friend_list.Count >= 10)
				{
					this._recommend_scrollview.AddItemList();
				}
				else
				{
					fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_RecommendBuddyListReq();
				}
				fcGameObject.FindChild(base.gameObject, "RecommendFriend").SetActive(true);
				fcGameObject.FindChild(base.gameObject, "ReceiveList").SetActive(false);
				fcGameObject.FindChild(base.gameObject, "RequestList").SetActive(false);
				break;
			}
			case fcE_Friend_SubPart.Tab_ReceiveList:
			{
				fcGameObject.FindChild(base.gameObject, "RecommendFriend").SetActive(false);
				fcGameObject.FindChild(base.gameObject, "ReceiveList").SetActive(true);
				fcGameObject.FindChild(base.gameObject, "RequestList").SetActive(false);
				// Received requests are built from data already held, with no server request.
				this._receive_scrollview.AddItemList();
				break;
			}
			case fcE_Friend_SubPart.Tab_RequestList:
			{
				// The cached sent list is cleared before it is requested again from the server.
				fcSingleton<fcPlayerInfo>.Instance.p_request_friend_list.Clear();
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_GetBuddyRequestListReq();
				fcGameObject.FindChild(base.gameObject, "RecommendFriend").SetActive(false);
				fcGameObject.FindChild(base.gameObject, "ReceiveList").SetActive(false);
				fcGameObject.FindChild(base.gameObject, "RequestList").SetActive(true);
				break;
			}
		}
		// The highlight follows every SetUI call.
		this._SelectButton(TabName);
	}

	private void _SelectButton(fcE_Friend_SubPart TabName)
	{
		foreach (GameObject gameObject in this._select)
		{
			// A highlight is shown only when its parent's name equals the enum member's name, such
			// as Tab_ReceiveList, so tab objects must be named exactly after the enum.
			gameObject.SetActive((gameObject.transform.parent.name == TabName.ToString() ? true : false));
		}
	}

	public override void ChangePart()
	{
		// Reapplies the current tab, which also reruns its data load or server request, then
		// resets the counts and the new-receive badge.
		this.SetUI(this._now_subTab);
		this.SetTabLabel(0);
		// The badge is visible while any received request is held.
		this._go_new_receive.SetActive((fcSingleton<fcPlayerInfo>.Instance.p_friend_info._receive_friend_list.Count > 0 ? true : false));
	}

	public override void ClosePart()
	{
	}

	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(base.gameObject, "Tab_RecommendFriend", "GT_Friend_RecommendList", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(base.gameObject, "Btn_SearchFriend", "GT_Friend_Search", true);
		// The placeholder is written only when the input component has been found.
		if (this._input != null)
		{
			this._input.label.text = fcSingleton<fcGameText>.Instance.GetText("GT_Friend_Search_Contents", true);
		}
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "Request_Label", "GT_Friend_Request_Contents", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "Receive_Label", "GT_Friend_Receive_Contents", true);
		this._go_new_receive = fcGameObject.FindChild(base.gameObject, "NewReceive");
	}

	public void SetTabLabel(int requst_count = 0)
	{
		fcGameText.SetText("GT_Friend_ReceiveRequestList");
		// Appends the received count over the maximum; 3 received with a maximum of 20 gives " 3 /
		// 20".
		fcGameText.Append(string.Concat(new object[] { " ", fcSingleton<fcPlayerInfo>.Instance.p_friend_info._receive_friend_list.Count, " / ", fcSingleton<fcDataManager>.Instance._other_data._friend_receive_maximum }));
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(base.gameObject, "Tab_ReceiveList", fcGameText.p_temp_text, false);
		fcGameText.SetText("GT_Friend_SendRequestList");
		// A requst_count of 0 falls back to the cached sent list's count, so a real count of zero
		// and the default give the same text.
		if (requst_count == 0)
		{
			fcGameText.Append(string.Concat(new object[] { " ", fcSingleton<fcPlayerInfo>.Instance.p_request_friend_list.Count, " / ", fcSingleton<fcDataManager>.Instance._other_data._friend_request_maximum }));
		}
		else
		{
			fcGameText.Append(string.Concat(new object[] { " ", requst_count, " / ", fcSingleton<fcDataManager>.Instance._other_data._friend_request_maximum }));
		}
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(base.gameObject, "Tab_RequestList", fcGameText.p_temp_text, false);
	}
}
