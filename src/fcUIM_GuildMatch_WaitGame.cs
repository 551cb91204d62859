/*
 * Wait and battle screen of a guild match, showing my guild and the enemy guild side by side with
 * a countdown bar. SetGuildInfo fills both panels, stores the continent's battle zone mission in
 * p_select_mission_data and records the enemy guild number; the enter and info buttons later read
 * these. UpDateProgressBar first lets _UpDateTimeInfo pick the current phase: before the battle
 * zone end time it counts down to that end, and afterwards to the wait time. Text is built in the
 * shared fcGameText buffer and read from p_temp_text, so each build must be used before the next
 * one starts.
 */
using UnityEngine;

public class fcUIM_GuildMatch_WaitGame : MonoBehaviour
{
	const string _guild_info_my = "GuildInfo_Btn";
	const string _guild_info_enemy = "EnemyGuildInfo_Btn";
	const string _member_list_btn = "MemberList_Btn";
	const string _enter_mission_btn = "EnterMission_Btn";
	const string _buff_btn = "BuffList_Btn";
	const string _tip_btn = "Btn_Tip";

	fcUIM_GuildMatch_BuffListWindow _buff_window;

	GameObject _go_my_guild;
	GameObject _go_enemy_guild;

	UITexture _flag;
	/// <summary>
	/// Four icon slots per guild, found as Icon_01 to Icon_04 in SetGuildInfo and passed to
	/// SetGuildIcon.
	/// </summary>
	UITexture[] _icon = new UITexture[4];
	UITexture _enemy_flag;
	UITexture[] _enemy_icon = new UITexture[4];

	UISlider _progress_bar;

	/// <summary>
	/// Set from the enemy info in SetGuildInfo; until then it stays 0, which _GuildInfo ignores.
	/// </summary>
	long _enemy_guild_no;

	/// <summary>
	/// Length of the current phase in seconds, chosen by _UpDateTimeInfo.
	/// </summary>
	int _max_time;
	GameObject _go_active_bg;
	/// <summary>
	/// End of the current phase; it is kept between calls so the bottom text is rebuilt only when
	/// it changes.
	/// </summary>
	System.DateTime _match_time;

	public fcUIM_GuildMatch_BuffListWindow p_buff_window { get {return _buff_window;} set { _buff_window = value; } }

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _guild_info_enemy);
		fcUIEventButton.EventClick(gameObject, _guild_info_my);
		fcUIEventButton.EventClick(gameObject, _member_list_btn);
		fcUIEventButton.EventClick(gameObject, _enter_mission_btn);
		fcUIEventButton.EventClick(gameObject, _buff_btn);
		fcUIEventButton.EventClick(gameObject, _tip_btn);

		_go_my_guild = fcGameObject.FindChild(gameObject, "MyGuild");
		_go_enemy_guild = fcGameObject.FindChild(gameObject, "EnemyGuild");
		_go_active_bg = fcGameObject.FindChild(gameObject, "ActiveBg");
		fcGameObject.FindComponent(gameObject, "BuffListWindow", out _buff_window);
		fcGameObject.FindComponent(gameObject, "ProgressBar", out _progress_bar);
		_progress_bar.value = 0;
		_buff_window.gameObject.SetActive(false);
	}

	public void ResetUILabel()
	{
		fcUIManager.Instance.SetUILabelButton(gameObject, _guild_info_my, "GT_Guild_InfoView");
		fcUIManager.Instance.SetUILabelButton(gameObject, _guild_info_enemy,"GT_Guild_InfoView");
		fcUIManager.Instance.SetUILabelButton(gameObject, _member_list_btn,"GT_GuildMatch_MemberList");
		fcUIManager.Instance.SetUILabelButton(gameObject, _enter_mission_btn,"GT_Enter");
		fcUIManager.Instance.SetUILabelButton(gameObject, _buff_btn,"GT_GuildMatch_BuffInfo");
	}

	void Event_Click(string strName)
	{
		if(strName == _guild_info_my)
		{
			_GuildInfo( fcPlayerInfo.Instance.p_guild_info._guild_no ) ;
		}
		else if(strName == _tip_btn)
		{
			fcUIManager.Instance.p_tooltip.ShowToolTip(fcGameText.Instance.GetText("GT_Help_Tip_GuildMatch_Contents"));
		}
		else if(strName == _guild_info_enemy)
		{
			_GuildInfo(_enemy_guild_no) ;
		}
		else if(strName == _buff_btn)
		{
			_buff_window.Show();
		}
		else if(strName == _member_list_btn)
		{
			fcUIManager.Instance.p_stage_ui.p_guild_match.ReqMemberList();
		}
		else if(strName == _enter_mission_btn)
		{
			// Entering runs a chain of checks, each one returning quietly or with a dialog: the
			// battle zone is still open, a mission is selected, inventory slots are free when the
			// mission asks for it, battle points, entry level, then GuildMatch stamina.
			fcDataInfoMission m = fcPlayerInfo.Instance.p_select_mission_data;

			if(fcPlayerInfo.Instance.p_guild_info._guildmatch_battlezone_end_time < System.DateTime.Now)
			{
				return;
			}

			if(m == null)return;

			if(m._is_check_inventory)
				if(fcPlayerInfo.Instance.CheckItemSlot() == false) return;

			if(!fcPlayerInfo.Instance.CheckBattlePoint())
				return;

			if(!m.CheckMissionEnterLevel(fcPlayerInfo.Instance.m_PlayerHero.p_level))
			{
				// A start level of 1000 or more shows the mission name, or a not-public text when
				// the name is empty, instead of a level requirement.
				if(m._start_enter_level >= 1000)
				{
					if(m._name.Length > 0)
					{
						fcGameText.Reset();
						fcGameText.Append( m._name );
					}
					else 
						fcGameText.SetText("GT_Not_Public_Contents");
				}
				else 
				{
					fcGameText.SetText("GT_Mission_Message_01");
					fcGameText.Append("\n" + fcGameText.Instance.GetText("GT_Mission_Enter"));
					// In the level case, {Value} in the combined text becomes the required level,
					// e.g. 30.
					fcGameText.Replace("{Value}", m._start_enter_level.ToString());
				}

				fcUIManager.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);

				return ;
			}

			if(fcPlayerInfo.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.GuildMatch] < m.p_stamina_value)
			{
				// Too little stamina opens the purchase dialog for GuildMatch stamina instead of
				// entering.
				fcUIManager.Instance.p_purchase.SetData(fcE_STAMINA_TYPE.GuildMatch);
				return ;
			}

			// The callback checks the end time again because the zone can close while skill
			// selection is open. It then sends the start battle request with the continent's
			// battle zone key, and sends nothing if that continent has no map info.
			fcUIManager.Instance.p_select_skill.Show(true, m._deck_type, ()=>
			{
				if(fcPlayerInfo.Instance.p_guild_info._guildmatch_battlezone_end_time < System.DateTime.Now)
				{
					return;
				}

				fcOtherData.fcGuildMatchMapInfo map_info = null;
				if(fcDataManager.Instance._other_data.p_guildmatch_map_info.TryGetValue(fcPlayerInfo.Instance.p_guild_info._continent_key,out map_info))
				{
					fcNetManager.Instance.m_PacketHandler_Battle.Packet_StartBattleReq(map_info._guildmatch_battlezone_key, false);
				}
			});
		}
	}

	private void _GuildInfo(long guild_no)
	{
		// Zero or negative numbers are ignored, which covers an enemy guild that is not loaded
		// yet.
		if(guild_no <= 0)return;

		fcUIManager.Instance.SetReservationScene((fcE_UI_TYPE)fcUIManager.Instance.m_iCurUIType, fcUIManager.Instance.m_iCurPart);
		fcUIManager.Instance.ChangeScene(fcE_UI_TYPE.M_Guild,(int)fcE_UI_PART.GuildInfo);
		fcUIManager.Instance.p_guild_ui.SetSceneType(guild_no, true);
	}

	/// <summary>
	/// Labels, the progress bar and the stamina bar update first; an early return for a missing
	/// map, mission or enemy guild leaves both guild panels unfilled, my own included.
	/// </summary>
	public void SetGuildInfo()
	{
		ResetUILabel();
		UpDateProgressBar();
		fcUIManager.Instance.p_titlebar.SetStaminaInfo(fcE_STAMINA_TYPE.GuildMatch, null);

		fcOtherData.fcGuildMatchMapInfo map_info = null;
		if(!fcDataManager.Instance._other_data.p_guildmatch_map_info.TryGetValue(fcPlayerInfo.Instance.p_guild_info._continent_key, out map_info)) 
		{
			return;
		}

		fcDataInfoMission m = fcDataManager.Instance.GetDataInfo<fcDataInfoMission>(map_info._guildmatch_battlezone_key, fcE_DATAINFO_TYPE.Mission);
		if(m == null)return;

		fcUIManager.Instance.SetUILabel(gameObject, "Stamina_Label", m.p_stamina_value.ToString());
        // Stored for the enter button, which refuses to enter while this is null.
        fcPlayerInfo.Instance.p_select_mission_data = m;

		GuildWarOpponent t = fcPlayerInfo.Instance.p_guild_info._enemy_guild_info;
		if(t == null)return;
		_enemy_guild_no = t.guild_no;

		for(int i = 0 ; i < 4 ; ++i)
		{
			fcGameObject.FindComponent<UITexture>(_go_enemy_guild, "Icon_0" + (i+1), out _enemy_icon[i]);
		}

		fcUIManager.Instance.SetUILabel(_go_enemy_guild, "GuildName_Label", fcNetManager.ConvertString(t.guild_name));
		fcUIManager.Instance.SetUILabel(_go_enemy_guild, "Win_Label", fcGameText.Instance.GetNumberComma(t.guild_war_win_count));
		fcUIManager.Instance.SetUILabel(_go_enemy_guild, "Lose_Label", fcGameText.Instance.GetNumberComma(t.guild_war_lose_count));
		
		fcGameObject.FindComponent(_go_enemy_guild, "Flag", out _enemy_flag);

		string nation_code = fcNetManager.ConvertString(t.guild_nation_code);
		_enemy_flag.gameObject.SetActive(nation_code == string.Empty ? false : true);
		if(nation_code != string.Empty) 
			fcUIManager.Instance.CreateTextureAsync( _enemy_flag, nation_code, null, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);

		fcUIManager.Instance.SetGuildIcon(_enemy_icon, t.guild_symbol.symbol );

		// Buff points come from the buff table keyed by guild number and default to 0; the label
		// shows the step from GetGuildMatchBuffInfo, then the raw points, e.g. "(3)".
		int empty_count = 0;
		if(fcPlayerInfo.Instance.p_guild_info._guildmatch_buff_info.ContainsKey(t.guild_no)) empty_count = fcPlayerInfo.Instance.p_guild_info._guildmatch_buff_info[t.guild_no].buff_point;
		fcGameText.SetText("GT_GuildMatch_Use_Buff");
		fcGameText.Append(" : " + fcGameText.Instance.GetText("GT_Shop_Step"));
		fcGameText.Replace("{Value}", fcDataManager.Instance._other_data.GetGuildMatchBuffInfo(empty_count).ToString());
		fcUIManager.Instance.SetUILabel(_go_enemy_guild, "Buff_Label", fcGameText.p_temp_text + "(" + empty_count + ")");

		for(int i = 0 ; i < 4 ; ++i)
		{
			fcGameObject.FindComponent<UITexture>(_go_my_guild, "Icon_0" + (i+1), out _icon[i]);
		}

		fcUIManager.Instance.SetUILabel(_go_my_guild, "GuildName_Label", fcPlayerInfo.Instance.p_guild_info._guild_name);
		fcUIManager.Instance.SetUILabel(_go_my_guild, "Win_Label", fcGameText.Instance.GetNumberComma(fcPlayerInfo.Instance.p_guild_info._guildmatch_win));
		fcUIManager.Instance.SetUILabel(_go_my_guild, "Lose_Label", fcGameText.Instance.GetNumberComma(fcPlayerInfo.Instance.p_guild_info._guildmatch_lose));

		fcGameObject.FindComponent(_go_my_guild, "Flag", out _flag);

		nation_code = fcNetManager.ConvertString(fcPlayerInfo.Instance.p_guild_info._guild_info.public_info.nation_code);
		_flag.gameObject.SetActive(nation_code == string.Empty ? false : true);
		if(nation_code != string.Empty) fcUIManager.Instance.CreateTextureAsync( _flag, nation_code, null, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);

		fcUIManager.Instance.SetGuildIcon(_icon, fcPlayerInfo.Instance.p_guild_info._guild_info.public_info.symbol.symbol );

		empty_count = 0;
		if(fcPlayerInfo.Instance.p_guild_info._guildmatch_buff_info.ContainsKey(fcPlayerInfo.Instance.p_guild_info._guild_no)) empty_count = fcPlayerInfo.Instance.p_guild_info._guildmatch_buff_info[fcPlayerInfo.Instance.p_guild_info._guild_no].buff_point;
		fcGameText.SetText("GT_GuildMatch_Use_Buff");
		fcGameText.Append(" : " + fcGameText.Instance.GetText("GT_Shop_Step"));
		fcGameText.Replace("{Value}", fcDataManager.Instance._other_data.GetGuildMatchBuffInfo(empty_count).ToString());
		fcUIManager.Instance.SetUILabel(_go_my_guild, "Buff_Label", fcGameText.p_temp_text + "(" + empty_count + ")");
	}

	public void UpDateProgressBar()
	{
		_UpDateTimeInfo();

		// time is what is left of the phase and remain_sec is the elapsed part, so the bar gets
		// the remaining fraction; with _max_time 3600 and 900 s left, remain_sec is 2700, v is
		// 0.75 and the bar is 0.25.
		System.TimeSpan time = _match_time - System.DateTime.Now;

		double remain_sec = _max_time - time.TotalSeconds;

		float v = (float)remain_sec / _max_time;

		_progress_bar.value = 1-v;

		// Once the phase end has passed, the time label keeps its last text.
		if(time.TotalSeconds <= 0)
			return;

		string s = fcGameText.Instance.GetTimeString(time.TotalSeconds);
		fcGameText.SetText("GT_Remain_Time");
		fcGameText.Replace("{Time}", s);
		fcUIManager.Instance.SetUILabel(gameObject, "Time_Label", fcGameText.p_temp_text);
	}

	private void _UpDateTimeInfo()
	{
		fcGameText.Reset();
		string d = string.Empty;
		string t = string.Empty;

		System.DateTime old = _match_time ;

		// After the battle zone end, the phase runs to _guildmatch_wait_time and lasts the
		// configured minutes times 60 (30 gives 1800 s); otherwise it runs to the battle zone end
		// and lasts from the matching time to that end.
		if(fcPlayerInfo.Instance.p_guild_info._guildmatch_battlezone_end_time < System.DateTime.Now)
		{
			_match_time = fcPlayerInfo.Instance.p_guild_info._guildmatch_wait_time;
			_max_time = fcDataManager.Instance._other_data._guildmatch_battlezone_end_time * 60;
		}
		else
		{
			_match_time = fcPlayerInfo.Instance.p_guild_info._guildmatch_battlezone_end_time;
			
			System.TimeSpan time = fcPlayerInfo.Instance.p_guild_info._guildmatch_battlezone_end_time - fcPlayerInfo.Instance.p_guild_info._guildmatch_matching_time;
			_max_time = (int)time.TotalSeconds;
		}

		// An unchanged target leaves the bottom text as it is; on the first call _match_time is
		// still default(DateTime), so it differs.
		if(old == _match_time)
			return;
		
		if(fcPlayerInfo.Instance.p_guild_info._guildmatch_battlezone_end_time < System.DateTime.Now)
		{
			_go_active_bg.SetActive(true);
			t = fcGameText.Instance.GetText("GT_GuildMatch_WaitTime_Contents");
		}
		else
		{
			_go_active_bg.SetActive(false);
			t = fcGameText.Instance.GetText("GT_GuildMatch_BattleZone_Time");
		}

		// The date and 24-hour time, e.g. "21 : 05", are copied to d before Reset clears the
		// buffer for the template whose {Time} they replace.
		fcGameText.Append( fcGameText.Instance.GetDateYMDW(_match_time) );
		fcGameText.Append(" " + _match_time.ToString("HH : mm"));
		d = fcGameText.p_temp_text;

		fcGameText.Reset();
		fcGameText.Append(t);
		fcGameText.Replace("{Time}", d);
		
		fcUIManager.Instance.SetUILabel(gameObject, "BottomContents_Label", fcGameText.p_temp_text);
	}
}
