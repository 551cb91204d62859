/*
 * Runs the guild match stage screen, which shows one of three child panels (request, wait, enter)
 * chosen by a state value. Each state change also closes any sub-window that is open. ChangePart
 * hides all panels with SetUI(None) and asks the server for guild war info. SetUI is public and
 * takes the state to show. Member lists arrive from the server in chunks through
 * SetGuildMemberList, which gathers them in _member_list and opens the list window on the last
 * chunk. OnBack closes one open layer per press before closing the stage itself.
 */
using UnityEngine;

public class fcUIM_Stage_GuildMatch : fcUIPart
{
	#region Variables

	/// <summary>
	/// Tween found on the "Ani" child of "UI_Left". It plays forward whenever the object is enabled
	/// and reverses when the stage closes.
	/// </summary>
	private fcUITween _tp;

	private GameObject _left_ui;
	private GameObject _go_request;
	private GameObject _go_wait;
	private GameObject _go_enter;

	private fcUIM_GuildMatch_RequestGame _request_game;
	private fcUIM_GuildMatch_WaitGame _wait_game;
	private fcUIM_GuildMatch_EnterGame _enter_game;

	private fcUIM_GuildMatch_MemberListWindow _member_list_window;
	private fcUIM_GuildMatch_EnterWindow _enter_window;

	#endregion Variables

	#region Property

	/// <summary>
	/// Starts at request, but ChangePart and ClosePart both set None.
	/// </summary>
	private fcE_GuildMatch_UI_Type _state = fcE_GuildMatch_UI_Type.request;
	public fcE_GuildMatch_UI_Type p_state { get { return _state; } }

	public fcUIM_GuildMatch_RequestGame p_request_game { get { return _request_game; } set { _request_game = value; } }
	public fcUIM_GuildMatch_WaitGame p_wait_game { get { return _wait_game; } set { _wait_game = value; } }
	public fcUIM_GuildMatch_EnterGame p_enter_game { get { return _enter_game; } set { _enter_game = value; } }
	public fcUIM_GuildMatch_MemberListWindow p_member_list_window { get { return _member_list_window; } set { _member_list_window = value; } }
	public fcUIM_GuildMatch_EnterWindow p_enter_window { get { return _enter_window; } set { _enter_window = value; } }

	#endregion Property

	#region System Function

	void Awake()
	{
		_left_ui = fcGameObject.FindChild(gameObject, "UI_Left");
		fcGameObject.FindComponent<fcUITween>(_left_ui, "Ani", ref _tp);

		fcGameObject.FindComponent<fcUIM_GuildMatch_RequestGame>(gameObject, "RequestGame", ref _request_game, false);
		fcGameObject.FindComponent<fcUIM_GuildMatch_WaitGame>(gameObject, "WaitGame", ref _wait_game, false);
		fcGameObject.FindComponent<fcUIM_GuildMatch_EnterGame>(gameObject, "EnterGame", ref _enter_game, false);

		fcGameObject.FindComponent<fcUIM_GuildMatch_MemberListWindow>(gameObject, "MemberListWindow", ref _member_list_window, false);
		fcGameObject.FindComponent<fcUIM_GuildMatch_EnterWindow>(gameObject, "EnterWindow", ref _enter_window, false);

		_go_request = fcGameObject.FindChild(gameObject, "RequestGame");
		_go_wait = fcGameObject.FindChild(gameObject, "WaitGame");
		_go_enter = fcGameObject.FindChild(gameObject, "EnterGame");

		// The member list window starts hidden. Only ReqMemberList and _SetMemberList open it.
		_member_list_window.gameObject.SetActive(false);
	}

	void OnEnable()
	{
		_tp.Forward(null);
	}

	#endregion System Function

	#region Base Function

	/// <summary>
	/// Checks the member list window, enter window, wait buff window, enter popup and reward window
	/// in that order. It closes the first open one and returns true, so each back press removes one
	/// layer. If none is open, it closes the stage when this is the current part. Returning false
	/// leaves the back press to the caller.
	/// </summary>
	public override bool OnBack()
	{
		if (_member_list_window != null && _member_list_window.gameObject.activeSelf)
		{
			_member_list_window.Close();
			return true;
		}

		if (_enter_window != null && _enter_window.gameObject.activeSelf)
		{
			_enter_window.Close();
			return true;
		}

		if (_wait_game.p_buff_window != null && _wait_game.p_buff_window.gameObject.activeSelf)
		{
			_wait_game.p_buff_window.Close();
			return true;
		}

		if (_enter_game.p_go_popup != null && _enter_game.p_go_popup.activeSelf)
		{
			_enter_game.ClosePopup();
			return true;
		}

		if (_enter_game.p_reward_window != null && _enter_game.p_reward_window.gameObject.activeSelf)
		{
			_enter_game.p_reward_window.Close();
			return true;
		}

		// The mission part's CloseAni runs its close-button path. For a selected GuildMatch
		// mission, that path calls back into this class's CloseAni and then reverses the mission
		// tween.
		if (p_scene.p_cur_part == (int)fcE_UI_PART.GuildMatch && gameObject.activeSelf)
		{
			fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission.CloseAni();
			return true;
		}
		return false;
	}

	public override void ChangePart()
	{
		// Hides every panel and closes the windows, so no stale panel stays visible before the
		// server replies.
		SetUI(fcE_GuildMatch_UI_Type.None);

		fcSingleton<fcNetManager>.Instance.m_packetHandler_GuildMatch.Packet_GetGuildWarInfoReq();
	}

	/// <summary>
	/// Only the state is reset; panel objects keep their current active flags.
	/// </summary>
	public override void ClosePart()
	{
		_state = fcE_GuildMatch_UI_Type.None;
	}

	#endregion Base Function

	#region User Function

	/// <summary>
	/// Deactivates all three panels first, then activates at most one. For None, or any value not
	/// listed, nothing stays visible. Each case refreshes its panel after activating it.
	/// </summary>
	public void SetUI(fcE_GuildMatch_UI_Type type)
	{
		_state = type;

		_go_request.SetActive(false);
		_go_wait.SetActive(false);
		_go_enter.SetActive(false);

		// close all window
		_CloseWindows();

        switch (_state)
		{
			case fcE_GuildMatch_UI_Type.request:
				{
					_go_request.SetActive(true);
					_request_game.UpdateUI();
				}
				break;
			case fcE_GuildMatch_UI_Type.wait:
				{
					_go_wait.SetActive(true);
					_wait_game.SetGuildInfo();
				}
				break;
			case fcE_GuildMatch_UI_Type.enter:
				{
					_go_enter.SetActive(true);
					_enter_game.SetGuildInfo();
				}
				break;
		}
	}

	/// <summary>
	/// Reverses the tween and, when it ends, changes to the M_Stage Mission part. A true
	/// close_by_mission, as passed by CloseAni, plays only the animation.
	/// </summary>
	private void CloseSceneMove(bool close_by_mission = false)
	{
		_tp.Reverse(() =>
		{
			if (close_by_mission == false)
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.Mission);
			}
		});
	}

	// send packet
	public void ReqMemberList()
	{
		// not join guild
		if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._continent_key <= 0)
		{
			// Without a guild, the window opens with null data and no server call. If it is
			// already open, it is closed first so it reopens fresh.
			if (_member_list_window.gameObject.activeSelf)
			{
				_member_list_window.Close();
			}

			_member_list_window.gameObject.SetActive(true);
			_member_list_window.SetData(null);

			return;
		}

		// The reply is expected to come back through SetGuildMemberList.
		fcSingleton<fcNetManager>.Instance.m_packetHandler_GuildMatch.Packet_GetGuildWarMembersReq();
	}

	/// <summary>
	/// A start packet clears the list. Members not already present by Contains are appended, and an
	/// end packet opens the window. Example: a start packet with 3 members, then an end packet with
	/// 2 different members, shows 5 members. A packet flagged both start and end clears and shows
	/// at once.
	/// </summary>
	public void SetGuildMemberList(fcPacket_GetGuildWarMembersAck data)
	{
		if (data.start == true)
		{
			_member_list.Clear();
		}

		for (var i = 0; i < data.member_count; ++i)
		{
			var member = data.members[i];

			if (_member_list.Contains(member) == false)
			{
				_member_list.Add(member);
			}
		}

		if (data.end == true)
		{
			_SetMemberList();
		}
	}

	/// <summary>
	/// Kept across packets and requests until the next start packet clears it.
	/// </summary>
	private System.Collections.Generic.List<GuildWarMember> _member_list = new System.Collections.Generic.List<GuildWarMember>();

	private void _SetMemberList()
	{
		if (_member_list_window.gameObject.activeSelf)
		{
			_member_list_window.Close();
		}

		_member_list_window.gameObject.SetActive(true);
		// ToArray hands the window a copy, so later clears of _member_list do not change what it
		// shows.
		_member_list_window.SetData(_member_list.ToArray());
	}

	/// <summary>
	/// Calls the mission info's Onback, ignoring its result, then reverses this stage's tween
	/// without changing scene.
	/// </summary>
	public void CloseAni()
	{
		fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission_info.Onback();
		CloseSceneMove(true);
	}

	/// <summary>
	/// Uses the same checks as OnBack but closes every open window instead of only the first.
	/// </summary>
	private void _CloseWindows()
	{
		if (_member_list_window != null && _member_list_window.gameObject.activeSelf)
		{
			_member_list_window.Close();
		}

		if (_enter_window != null && _enter_window.gameObject.activeSelf)
		{
			_enter_window.Close();
		}

		if (_wait_game.p_buff_window != null && _wait_game.p_buff_window.gameObject.activeSelf)
		{
			_wait_game.p_buff_window.Close();
		}

		if (_enter_game.p_go_popup != null && _enter_game.p_go_popup.activeSelf)
		{
			_enter_game.ClosePopup();
		}

		if (_enter_game.p_reward_window != null && _enter_game.p_reward_window.gameObject.activeSelf)
		{
			_enter_game.p_reward_window.Close();
		}
	}

	#endregion User Function
}
