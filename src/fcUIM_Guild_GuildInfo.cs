/*
 * Guild info page for the player's own guild or a visited one. SetSceneType picks the guild, shows
 * cached data and resets p_check_time, after which Update asks the server for the guild info, and
 * for join requests while that list is shown, every 30 seconds; the answers return through
 * AddGuildInfo, SetMemberList and AddRequestList. _show_requests decides whether the member scroll
 * view shows members or join requests, and _SetButtons shows the leader, member and join buttons
 * from the visit flag and the player's grade. ChangeMyGuild is the shared handler for guild
 * answers that change the player's own guild.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guild info tab of fcUIM_Guild: the guild's data and its member (or join request) list, refreshed
/// from the server whenever p_check_time is reset; hosts the option, grade change and member popup.
/// </summary>
public class fcUIM_Guild_GuildInfo : fcUIPart
{
	const float _refresh_seconds = 30f;
	const string _btn_option = "Btn_Option",
				_btn_notice = "Btn_Notice",
				_btn_members = "Btn_Members",
				_btn_requests = "Btn_Requests",
				_btn_levelup = "Btn_LevelUp",
				_btn_quit = "Btn_Quit",
				_btn_join = "Btn_Join";

	fcUIM_Guild_MemberScrollView _scrollview;
	fcUIM_Guild_Option _option;
	fcUIM_Guild_GradeChange _grade_change;
	UITexture[] _icon = new UITexture[4];
	UITexture _flag;
	long _guild_no;
	/// <summary>
	/// True while the scroll view shows join requests; member lists arriving meanwhile are not
	/// shown, and Update also refreshes the requests.
	/// </summary>
	bool _show_requests = false;
	List<GuildRequestsToJoin> _request_list = new List<GuildRequestsToJoin>();

	public DateTime p_check_time { get; set; }
	public bool p_is_visit { get; set; }
	public fcUIM_Guild_MemberScrollView p_scrollview { get { return _scrollview; } }
	public fcUIM_Guild_Option p_option { get { return _option; } }
	public GameObject p_select_item { get; set; }
	public fcUIM_Guild_Popup p_select_popup { get; set; }

	void Awake()
	{
		fcGameObject.FindComponent(gameObject, "MemberScrollView", ref _scrollview, true);
		fcGameObject.FindComponent(gameObject, "Option", ref _option, true);
		fcGameObject.FindComponent(gameObject, "GradeChange", ref _grade_change, true);
		fcGameObject.FindComponent(gameObject, "Flag", ref _flag);
		for (int i = 0; i < _icon.Length; ++i)
		{
			fcGameObject.FindComponent(gameObject, "Icon_0" + (i + 1), ref _icon[i]);
		}
		fcUIEventButton.EventClick(gameObject, _btn_option);
		fcUIEventButton.EventClick(gameObject, _btn_notice);
		fcUIEventButton.EventClick(gameObject, _btn_members);
		fcUIEventButton.EventClick(gameObject, _btn_requests);
		fcUIEventButton.EventClick(gameObject, _btn_levelup);
		fcUIEventButton.EventClick(gameObject, _btn_quit);
		fcUIEventButton.EventClick(gameObject, _btn_join);
		_option.gameObject.SetActive(false);
		_grade_change.gameObject.SetActive(false);

		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_option, "GT_Guild_Option", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_join, "GT_Guild_Register", true);
	}

	void Update()
	{
		// Nothing is polled until a guild number above 0 is set; p_check_time set to DateTime(0)
		// makes the difference huge, so the next frame fetches at once.
		if (_guild_no > 0 && (DateTime.Now - p_check_time).TotalSeconds >= _refresh_seconds)
		{
			p_check_time = DateTime.Now;
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_GetGuildInfoReq(_guild_no);
			if (_show_requests)
			{
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_GetRequestsToJoinGuildReq();
			}
		}
	}

	public override void ChangePart()
	{
		// Resetting the check time makes the page refresh on the next frame each time this part is
		// entered.
		p_check_time = new DateTime(0);
	}

	public override bool OnBack()
	{
		// Back closes the topmost overlay first: member popup, then grade change, then options;
		// false lets the caller handle the back key.
		if (p_select_popup != null)
		{
			p_select_popup.Close();
			return true;
		}
		if (_grade_change.gameObject.activeSelf)
		{
			_grade_change.Close();
			return true;
		}
		if (_option.gameObject.activeSelf)
		{
			_option.Close();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Shows one guild (another's while visiting); the cached data shows at once and the server's
	/// answer follows.
	/// </summary>
	public void SetSceneType(long guild_no, bool visit)
	{
		_guild_no = guild_no;
		p_is_visit = visit;
		_show_requests = false;
		_scrollview.DeleteItemAll();

		fcPlayerGuildInfo guild = fcSingleton<fcPlayerInfo>.Instance.p_guild_info;
		GuildInfo info = visit ? fcSingleton<fcUIManager>.Instance.p_guild_ui.p_other_guild_info : guild._guild_info;
		// Cached info is shown only when it is for this guild, so another guild's data never shows
		// while the answer is pending.
		if (info != null && info.public_info.no == guild_no)
		{
			AddGuildInfo(info);
		}
		// Only the own guild has a cached member list; a visited guild's list starts empty.
		if (!visit)
		{
			SetMemberList(guild._guild_member_list);
		}
		_SetButtons();
		p_check_time = new DateTime(0);
	}

	void _SetButtons()
	{
		// Any grade but MEMBER counts, and only on the own guild; a visitor never sees these four
		// buttons.
		bool leader = !p_is_visit && fcSingleton<fcUIManager>.Instance.p_guild_ui.p_my_grade != fcE_GUILD_MEMBER_GRADE.MEMBER;
		// Join shows only while visiting and when the player has no guild, whose number is then 0
		// or less.
		bool can_join = p_is_visit && fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no <= 0;
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_option, leader);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_notice, leader);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_requests, leader);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_levelup, leader);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_members, !p_is_visit);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_quit, !p_is_visit);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_join, can_join);
	}

	public void AddGuildInfo(GuildInfo info)
	{
		GuildPublicInfo pub = info.public_info;
		fcUIManager ui = fcSingleton<fcUIManager>.Instance;
		ui.SetUILabel(gameObject, "GuildName_Label", fcNetManager.ConvertString(pub.name), false);
		ui.SetUILabel(gameObject, "Level_Label", pub.level.ToString(), false);
		ui.SetUILabel(gameObject, "Member_Label", pub.member_count.ToString(), false);
		ui.SetUILabel(gameObject, "Point_Label", fcSingleton<fcGameText>.Instance.GetNumberComma(pub.point), false);
		ui.SetUILabel(gameObject, "Master_Label", fcNetManager.ConvertString(pub.master_name), false);
		ui.SetUILabel(gameObject, "Introduction_Label", fcNetManager.ConvertString(pub.introduction), false);
		ui.SetUILabel(gameObject, "Notice_Label", fcNetManager.ConvertString(info.notice), false);
		ui.SetUILabel(gameObject, "Record_Label", pub.guild_war_win_count + " / " + pub.guild_war_lose_count, false);
		ui.SetGuildIcon(_icon, pub.symbol.symbol);

		string nation_code = fcNetManager.ConvertString(pub.nation_code);
		if (_flag != null)
		{
			// An empty nation code hides the flag; a set one shows it and loads the texture named
			// by the code.
			_flag.gameObject.SetActive(nation_code != string.Empty);
			if (nation_code != string.Empty)
			{
				ui.CreateTextureAsync(_flag, nation_code);
			}
		}
		_SetButtons();
	}

	public void SetMemberList(List<GuildMemberInfo> list)
	{
		_SetButtons();
		// A member list that arrives while join requests are shown only updates the buttons.
		if (!_show_requests)
		{
			_scrollview.SetMemberList(list);
		}
	}

	public void AddRequestList(fcPacket_GetRequestsToJoinGuildAck ack)
	{
		// Requests come in pages: start clears the list and only the end page shows it, e.g. a
		// start page of 20 and an end page of 5 show 25 rows once.
		if (ack.start)
		{
			_request_list.Clear();
		}
		for (int i = 0; i < ack.request_count; ++i)
		{
			_request_list.Add(ack.requests[i]);
		}
		if (ack.end && _show_requests)
		{
			_scrollview.SetRequestList(_request_list);
		}
	}

	public void RemoveRequest(ulong player_no)
	{
		// Removes every request from that player, then redraws if requests are shown.
		_request_list.RemoveAll(request => request.player_no == player_no);
		if (_show_requests)
		{
			_scrollview.SetRequestList(_request_list);
		}
	}

	public void ChangeGrade(GuildMemberInfo member)
	{
		_grade_change.gameObject.SetActive(true);
		// The title bar's asset collider is turned off as the grade window opens.
		fcSingleton<fcUIManager>.Instance.p_titlebar.AssetCollider(false);
		_grade_change.SetData(member);
	}

	/// <summary>
	/// Saved options (join type, leader level, crest) applied to the own guild's data and shown.
	/// </summary>
	public void SetChangeOption(fcPacket_SetGuildInfoReq option)
	{
		GuildInfo info = fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info;
		if (info == null)
		{
			return;
		}
		info.public_info.join_info.join_type = option.join_type;
		info.public_info.join_info.acceptable_leader_hero_level = option.acceptable_leader_hero_level;
		// Copies as many crest values as both arrays hold; any extra values on either side are
		// left as they are.
		for (int i = 0; i < info.public_info.symbol.symbol.Length && i < option.symbol.Length; ++i)
		{
			info.public_info.symbol.symbol[i] = option.symbol[i];
		}
		AddGuildInfo(info);
	}

	/// <summary>
	/// A guild answer's common end: the error box when it failed; else the change made to the
	/// player's guild data, shown when this page shows the player's guild.
	/// </summary>
	public static void ChangeMyGuild(int result, Action<GuildInfo> change)
	{
		if (result != fcGlobal_Define.NET_SUCCESS)
		{
			// The error text key ends with the result code, e.g. result 3 gives
			// "GT_Guild_Request_Error_3".
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Request_Error_" + result, fcE_MESSAGE_BOX_TYPE.OK);
			return;
		}

		fcPlayerGuildInfo guild = fcSingleton<fcPlayerInfo>.Instance.p_guild_info;
		// Without cached own-guild info the change is dropped.
		if (guild._guild_info == null)
			return;

		change(guild._guild_info);

		fcUIM_Guild guild_ui = fcSingleton<fcUIManager>.Instance.p_guild_ui;
		// The page is redrawn only while the guild screen is current and shows the player's own
		// guild, so a visited guild keeps its own data.
		if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Guild && guild_ui != null && guild_ui.p_guild_no == guild._guild_no)
			guild_ui.p_guild_info.AddGuildInfo(guild._guild_info);
	}

	void Event_Click(string strName)
	{
		fcPlayerGuildInfo guild = fcSingleton<fcPlayerInfo>.Instance.p_guild_info;
		if (strName == _btn_option)
		{
			// Options open only once the own guild's info is cached.
			if (guild._guild_info == null)
			{
				return;
			}
			_option.gameObject.SetActive(true);
			fcSingleton<fcUIManager>.Instance.p_titlebar.AssetCollider(false);
			_option.AddInfo(guild._guild_info);
		}
		else if (strName == _btn_notice)
		{
			// The typed text is sent as the new notice only from the input box's callback.
			fcSingleton<fcUIManager>.Instance.p_Input_box.ShowMessageFromGameText("GT_Guild_Notice", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (text) =>
			{
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_SetGuildNoticeReq(text);
			});
		}
		else if (strName == _btn_members)
		{
			_show_requests = false;
			_scrollview.SetMemberList(guild._guild_member_list);
		}
		else if (strName == _btn_requests)
		{
			_show_requests = true;
			// The cached request list shows at once; the fresh one comes back through
			// AddRequestList.
			_scrollview.SetRequestList(_request_list);
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_GetRequestsToJoinGuildReq();
		}
		else if (strName == _btn_levelup)
		{
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_GuildLevelUpReq();
		}
		else if (strName == _btn_quit)
		{
			// The master removes the guild; anyone else leaves it.
			bool master = guild._grade == fcE_GUILD_MEMBER_GRADE.MASTER;
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText(master ? "GT_Guild_Delete_Contents" : "GT_Guild_Quit_Contents", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (type) =>
			{
				if (type != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
				{
					return;
				}
				if (master)
				{
					fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_DeleteGuildReq();
				}
				else
				{
					// Leaving sends the player's own number.
					fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_QuitGuildReq(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no);
				}
			});
		}
		else if (strName == _btn_join)
		{
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_RequestToJoinGuildReq(_guild_no);
		}
	}
}
