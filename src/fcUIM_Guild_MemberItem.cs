/*
 * One row prefab serves two lists. SetData fills a guild member row and hides the accept and
 * reject buttons; SetRequest fills a join-request row and shows them. Clicks act only for the mode
 * whose data was set. Tapping a member row marks it as selected in the guild info tab, which keeps
 * one selection marker shared across rows, and opens the member popup next to the row. Accept and
 * reject send the requester's player number.
 */
using UnityEngine;

/// <summary>
/// One row of the guild member list (a tap opens the member popup), or of the join requests
/// (accept / reject).
/// </summary>
public class fcUIM_Guild_MemberItem : MonoBehaviour
{
	const string _info = "ClickBG";
	const string _btn_accept = "Btn_Accept";
	const string _btn_reject = "Btn_Reject";

	GuildMemberInfo _member;
	GuildRequestsToJoin _request;
	GameObject _go_select;
	UITexture _icon;

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _info);
		fcUIEventButton.EventClick(gameObject, _btn_accept);
		fcUIEventButton.EventClick(gameObject, _btn_reject);
		fcGameObject.FindComponent(gameObject, "PlayerIcon", ref _icon);
		_go_select = fcGameObject.FindChild(gameObject, "Select");
		// The selection marker stays hidden until the row is tapped.
		if (_go_select != null)
		{
			_go_select.SetActive(false);
		}
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_accept, "GT_Guild_ACCEPT", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_reject, "GT_Guild_DISABLE", true);
	}

	public void SetData(GuildMemberInfo member)
	{
		_member = member;
		fcUIManager ui = fcSingleton<fcUIManager>.Instance;
		ui.SetUILabel(gameObject, "Player_Label", fcNetManager.ConvertString(member.name), false);
		ui.SetUILabel(gameObject, "Level_Label", member.leader_hero_level.ToString(), false);
		// The grade's enum name is appended to form the text key, as with the join type in the
		// guild list rows.
		ui.SetUILabel(gameObject, "Grade_Label", "GT_Guild_" + (fcE_GUILD_MEMBER_GRADE)member.grade, true);
		ui.SetUILabel(gameObject, "Point_Label", fcSingleton<fcGameText>.Instance.GetNumberComma(member.guild_point_accumulate), false);
		// A logout time of 0 leaves the label empty; any other value is formatted as a time
		// string.
		ui.SetUILabel(gameObject, "Time_Label", member.logout_time_seconds == 0 ? string.Empty : fcSingleton<fcGameText>.Instance.GetTimeString(member.logout_time_seconds), false);
		_SetIcon(member.leader_hero_key, member.sex);
		_ShowRequestButtons(false);
	}

	public void SetRequest(GuildRequestsToJoin request)
	{
		_request = request;
		fcUIManager ui = fcSingleton<fcUIManager>.Instance;
		ui.SetUILabel(gameObject, "Player_Label", fcNetManager.ConvertString(request.name), false);
		ui.SetUILabel(gameObject, "Level_Label", request.level.ToString(), false);
		ui.SetUILabel(gameObject, "Message_Label", fcNetManager.ConvertString(request.message), false);
		_SetIcon(request.leader_hero_key, request.sex);
		_ShowRequestButtons(true);
	}

	void _SetIcon(short hero_key, bool sex)
	{
		if (_icon != null)
		{
			// The icon variant is 1 when sex is true and 0 otherwise.
			fcSingleton<fcUIManager>.Instance.CreateTexture(_icon, fcDataManager.GetHeroIconName(hero_key, sex ? 1 : 0), fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
		}
	}

	void _ShowRequestButtons(bool show)
	{
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_accept, show);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_reject, show);
	}

	void Event_Click(string strName)
	{
		// _member is null on request rows, so a background tap there does nothing.
		if (strName == _info && _member != null)
		{
			// No popup for the player's own row.
			if (_member.player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
			{
				return;
			}
			fcUIM_Guild_GuildInfo guild_info = fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info;
			// The previously selected row's marker is hidden before this one is shown, so only the
			// row stored in p_select_item shows a marker.
			if (guild_info.p_select_item != null)
			{
				guild_info.p_select_item.SetActive(false);
			}
			if (_go_select != null)
			{
				_go_select.SetActive(true);
			}
			guild_info.p_select_item = _go_select;
			// The popup is created under this row and placed 240 units to its right in local
			// space.
			fcUIM_Guild_Popup popup = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Guild_Popup>(gameObject.transform, "UIM_Guild_Popup_Item");
			popup.gameObject.transform.localPosition = new Vector3(240.0f, 0.0f, 0.0f);
			popup.AddData(_member);
		}
		else if (strName == _btn_accept && _request != null)
		{
			// The null check limits accept and reject to rows filled by SetRequest.
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_AcceptRequestToJoinGuildReq(_request.player_no);
		}
		else if (strName == _btn_reject && _request != null)
		{
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_RejectRequestToJoinGuildReq(_request.player_no);
		}
	}
}
