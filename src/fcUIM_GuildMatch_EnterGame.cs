/*
 * Screen of a guild match in progress. Awake finds the parts and hides the entry popup and reward
 * window; SetGuildInfo fills both guild blocks from the player's guild info and the stored battle
 * info, then calls UpDateProgressBar, which can also be called alone to refresh the bar and time.
 * SetMeemberList takes the member answer for the player's guild, and the enter button goes through
 * a confirm popup before the enter request is sent.
 */
using UnityEngine;

/// <summary>
/// Guild match view while the match is on: both guilds with their match points and kills, the
/// time bar, the guild's members in the match, the entry confirm popup and the hero-kill rewards.
/// </summary>
public class fcUIM_GuildMatch_EnterGame : MonoBehaviour
{
	const string _btn_enter = "EnterMission_Btn",
				_btn_reward = "Reward_Btn",
				_btn_tip = "Btn_Tip",
				_btn_popup_ok = "Btn_PopupOK",
				_btn_popup_cancel = "Btn_PopupCancel";

	GameObject _go_popup;
	fcUIM_GuildMatch_RewardWindow _reward_window;
	fcUIM_GuildMatch_MemberList_Scrollview _member_scroll;
	UISlider _progress_bar;
	GameObject _go_my_guild;
	GameObject _go_enemy_guild;

	public GameObject p_go_popup { get { return _go_popup; } }
	public fcUIM_GuildMatch_RewardWindow p_reward_window { get { return _reward_window; } }

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_enter);
		fcUIEventButton.EventClick(gameObject, _btn_reward);
		fcUIEventButton.EventClick(gameObject, _btn_tip);
		fcUIEventButton.EventClick(gameObject, _btn_popup_ok);
		fcUIEventButton.EventClick(gameObject, _btn_popup_cancel);
		_go_popup = fcGameObject.FindChild(gameObject, "Popup");
		_go_my_guild = fcGameObject.FindChild(gameObject, "MyGuild");
		_go_enemy_guild = fcGameObject.FindChild(gameObject, "EnemyGuild");
		fcGameObject.FindComponent(gameObject, "RewardWindow", out _reward_window);
		fcGameObject.FindComponent(gameObject, "MemberScrollView", out _member_scroll);
		fcGameObject.FindComponent(gameObject, "ProgressBar", out _progress_bar);
		// Both overlays start hidden and open only from their buttons.
		_go_popup.SetActive(false);
		_reward_window.gameObject.SetActive(false);
	}

	public void SetGuildInfo()
	{
		ClosePopup();
		fcUIManager.Instance.SetUILabelButton(gameObject, _btn_enter, "GT_Enter");
		fcUIManager.Instance.SetUILabelButton(gameObject, _btn_reward, "GT_GuildMatch_HeroKill_Reward");
		fcUIManager.Instance.SetUILabel(_go_popup, "Contents_Label", "GT_GuildMatch_Enter_Contents");

		fcPlayerGuildInfo guild = fcPlayerInfo.Instance.p_guild_info;
		// Each block is filled only when its guild info is present; a missing one keeps what it
		// showed before.
		if (guild._guild_info != null)
		{
			_SetGuild(_go_my_guild, guild._guild_no, guild._guild_name, guild._guild_info.public_info.symbol);
		}
		if (guild._enemy_guild_info != null)
		{
			_SetGuild(_go_enemy_guild, guild._enemy_guild_info.guild_no, fcNetManager.ConvertString(guild._enemy_guild_info.guild_name), guild._enemy_guild_info.guild_symbol);
		}
		UpDateProgressBar();
	}

	void _SetGuild(GameObject go, long guild_no, string name, GuildSymbol symbol)
	{
		UITexture[] icon = new UITexture[4];
		for (int i = 0; i < icon.Length; ++i)
		{
			// The four crest layers are found as Icon_01 to Icon_04 and passed together to
			// SetGuildIcon.
			fcGameObject.FindComponent(go, "Icon_0" + (i + 1), out icon[i]);
		}
		fcUIManager.Instance.SetGuildIcon(icon, symbol.symbol);
		fcUIManager.Instance.SetUILabel(go, "GuildName_Label", name, false);

		GuildWarBattleInfo info = null;
		// A guild with no battle info yet shows 0 points, 0 kills and 0 players.
		fcPlayerInfo.Instance.p_guild_info._guildmatch_battle_info.TryGetValue(guild_no, out info);
		fcUIManager.Instance.SetUILabel(go, "Point_Label", fcGameText.Instance.GetNumberComma(info != null ? info.point : 0), false);
		fcUIManager.Instance.SetUILabel(go, "Kill_Label", fcGameText.Instance.GetNumberComma(info != null ? info.kills : 0), false);
		fcUIManager.Instance.SetUILabel(go, "Player_Label", (info != null ? info.player_count : 0).ToString(), false);
	}

	/// <summary>
	/// Time left until the match starts (from the matching time): the bar fills as it runs out.
	/// </summary>
	public void UpDateProgressBar()
	{
		fcPlayerGuildInfo guild = fcPlayerInfo.Instance.p_guild_info;
		// Example: matching time 12:00 and wait time 12:30 give total 1800 s; at 12:20 remain is
		// 600 s and the bar is 1 - 600/1800, about 0.67.
		double total = (guild._guildmatch_wait_time - guild._guildmatch_matching_time).TotalSeconds;
		double remain = (guild._guildmatch_wait_time - System.DateTime.Now).TotalSeconds;
		// A span of zero or less, or a wait that has run out, shows a full bar.
		_progress_bar.value = total > 0 && remain > 0 ? 1f - (float)(remain / total) : 1f;
		// After the wait time the time label is left as it was last set.
		if (remain <= 0)
		{
			return;
		}
		fcGameText.SetText("GT_Remain_Time");
		fcGameText.Replace("{Time}", fcGameText.Instance.GetTimeString(remain));
		fcUIManager.Instance.SetUILabel(gameObject, "Time_Label", fcGameText.p_temp_text, false);
	}

	/// <summary>
	/// The guild's members taking part in the match.
	/// </summary>
	public void SetMeemberList(fcPacket_GetGuildWarInfoBattleMembersAck packet)
	{
		// An answer for any guild other than the player's is ignored.
		if (packet.guild_no != fcPlayerInfo.Instance.p_guild_info._guild_no)
		{
			return;
		}
		// Only the first guild_war_member_count entries of the packet array are passed on.
		GuildWarMember[] members = new GuildWarMember[packet.guild_war_member_count];
		System.Array.Copy(packet.guild_war_members, members, members.Length);
		_member_scroll.CreateMemberList(members);
	}

	public void ClosePopup()
	{
		_go_popup.SetActive(false);
	}

	void Event_Click(string strName)
	{
		if (strName == _btn_enter)
		{
			// Entering first asks for confirmation; the request goes out only from the popup's OK.
			_go_popup.SetActive(true);
		}
		else if (strName == _btn_popup_ok)
		{
			ClosePopup();
			fcNetManager.Instance.m_packetHandler_GuildMatch.Packet_EnterGuildWarReq(0);
		}
		else if (strName == _btn_popup_cancel)
		{
			ClosePopup();
		}
		else if (strName == _btn_reward)
		{
			_reward_window.Show();
		}
		else if (strName == _btn_tip)
		{
			fcUIManager.Instance.p_tooltip.ShowToolTip(fcGameText.Instance.GetText("GT_Help_Tip_GuildMatch_Contents"));
		}
	}
}
