/*
 * Shows the death-match ranking part with four tabs: total, friend, guild and guild member
 * rankings. Awake binds the tab buttons and finds the icons, summary widgets and four ranking
 * scroll views, then fills the player and guild summaries with placeholder values. Each time the
 * part is shown, ChangePart hides the guild-member tab for players without a guild and opens the
 * total tab. _SetUI hides every list and summary, shows only what the chosen tab uses, asks that
 * tab's scroll view to load, and records the tab. SetMyRank and SetGuildRank are public and take a
 * rank, points and a flag code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtocolBuffer;

public class fcUIM_Ranking_DeathMatch : fcUIPart
{
	#region Constant
	const string _tab_total			= "Tab_Total";
	const string _tab_friend		= "Tab_Friend";
	const string _tab_guild			= "Tab_Guild";
	const string _tab_guild_member	= "Tab_GuildMember";
	#endregion
	
	#region Field 
	/// <summary>
	/// The open tab. Tab clicks compare against it, so clicking the tab that is already open does
	/// nothing. Only _SelectButton sets it.
	/// </summary>
	fcE_Ranking_SubPart _now_subTab;
	
	fcUIM_Ranking_ScrollView _scr_total;
	fcUIM_Ranking_ScrollView _scr_friend;
	fcUIM_Ranking_ScrollView _scr_guild;
	fcUIM_Ranking_ScrollView _scr_guild_memeber;
	/// <summary>
	/// Four texture layers each for the player's and the guild's emblem. They are found as
	/// Player_Guild_Icon00 to 03 and Guild_Icon00 to 03 and filled together by SetGuildIcon.
	/// </summary>
	UITexture[] _player_guild_icon	= new UITexture[4];
	UITexture[] _guild_icon			= new UITexture[4];
	UITexture _hero_icon			= null;  
	UITexture _flag_icon			= null;
	UITexture _tex_guild_flag		= null;
	UISprite _flag					= null;
	UISprite _guild_flag			= null;
	GameObject _go_my_guild			= null;
	GameObject _go_my_rank			= null;
	GameObject _go_player_level		= null;

	GameObject _go_guild_memeber_btn		= null;
	/// <summary>
	/// Every child named Select. _SelectButton shows only the one under the chosen tab's button.
	/// </summary>
	List<GameObject> _select				= new List<GameObject>();
	#endregion 
	
	
	#region Access Method
	public List<DeathMatchPlayerRankingInfo> p_player_ranking_list	= new List<DeathMatchPlayerRankingInfo>();
	public List<DeathMatchGuildRankingInfo> p_guild_ranking_list	= new List<DeathMatchGuildRankingInfo>();

	public fcUIM_Ranking_ScrollView p_scr_total
	{
		get { return _scr_total; }
		set { _scr_total = value;}
	}

	public fcUIM_Ranking_ScrollView p_scr_friend
	{
		get { return _scr_friend; }
		set { _scr_friend = value;}
	}

	public fcUIM_Ranking_ScrollView p_scr_guild
	{
		get { return _scr_guild; }
		set { _scr_guild = value;}
	}

	public fcUIM_Ranking_ScrollView p_scr_guild_memeber
	{
		get { return _scr_guild_memeber; }
		set { _scr_guild_memeber = value;}
	}
	#endregion
	
	
	#region Init Method
	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _tab_total, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _tab_friend, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _tab_guild, fcE_SOUND_TYPE.Button);
		// Only the guild-member tab object is kept, because ChangePart shows or hides it by guild
		// membership.
		_go_guild_memeber_btn = fcUIEventButton.EventClick(gameObject, _tab_guild_member, fcE_SOUND_TYPE.Button);
		
		_go_my_guild = fcGameObject.FindChild(gameObject, "MyGuild");
		_go_my_rank = fcGameObject.FindChild(gameObject, "MyRank");
		_go_player_level = fcGameObject.FindChild(gameObject, "FameBG");
		
		for (int i = 0; i < 4; ++i)
			fcGameObject.FindComponent<UITexture>(gameObject, "Player_Guild_Icon0" + i, ref _player_guild_icon[i]);
		
		for (int i = 0; i < 4; ++i)
			fcGameObject.FindComponent<UITexture>(gameObject, "Guild_Icon0" + i, ref _guild_icon[i]);
		fcGameObject.FindComponent<UITexture>(gameObject, "HeroIcon", ref _hero_icon);

		fcGameObject.FindComponent<fcUIM_Ranking_ScrollView>(gameObject, "Part_Total_ScrollView", ref _scr_total);
		fcGameObject.FindComponent<fcUIM_Ranking_ScrollView>(gameObject, "Part_Friend_ScrollView", ref _scr_friend);
		fcGameObject.FindComponent<fcUIM_Ranking_ScrollView>(gameObject, "Part_Guild_ScrollView", ref _scr_guild);
		fcGameObject.FindComponent<fcUIM_Ranking_ScrollView>(gameObject, "Part_GuildMemver_ScrollView", ref _scr_guild_memeber);
		
		fcGameObject.FindComponent<UISprite>(gameObject, "RankBG", ref _flag);
		fcGameObject.FindComponent<UISprite>(gameObject, "GuildRankBG", ref _guild_flag);
		fcGameObject.FindComponent<UITexture>(gameObject, "Guild_Flag", ref _tex_guild_flag);
		fcGameObject.FindComponent<UITexture>(gameObject, "Flag", ref _flag_icon);
		fcGameObject.FindChilds(gameObject, "Select", ref _select);
		// Runs last because it uses _go_my_rank, the icon arrays and the summary widgets found
		// above.
		_ResetUILabel();
	}
	#endregion
	
	
	#region Private Method
	private void _ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _tab_total, "GT_AllRanking");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _tab_friend, "GT_Ranking_FriendRanking");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _tab_guild, "GT_GuildRanking");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _tab_guild_member, "GT_GuildMemberRanking");
		
		// Rank 0 fills both summaries with placeholders: a dash for rank and points, and the
		// background sprite for rank 0.
		SetMyRank(0,0, null);
		SetGuildRank(0,0, null);
		
		// A guild number of 0 or below means no guild. In that case the None_Guild marker inside
		// the player summary shows, and both guild name labels read the no-guild text.
		fcGameObject.FindChild(_go_my_rank, "None_Guild").SetActive(fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no <= 0 ? true : false);

		if(fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no <= 0)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "GuildName_Label", "GT_Guild_NotGuild");
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Player_GuildName_Label", "GT_Guild_NotGuild");
		}
		else
		{
			// Both labels read "Lv", the guild level and the guild name, so a level 5 guild reads
			// "Lv 5" followed by the name.
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "GuildName_Label", "Lv " + fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info.public_info.level + " " + fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_name, false);	
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Player_GuildName_Label", "Lv " + fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info.public_info.level + " " + fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_name, false);
			
			// Both emblem sets are drawn from the same guild symbol.
			fcSingleton<fcUIManager>.Instance.SetGuildIcon(_player_guild_icon, fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info.public_info.symbol.symbol);
			fcSingleton<fcUIManager>.Instance.SetGuildIcon(_guild_icon, fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info.public_info.symbol.symbol);
		}
	}
	#endregion
	
	
	#region Callback Method
	public override void ChangePart()
	{
		// Runs on every showing, so the guild-member tab follows the current guild state. It
		// always reopens the total tab, even if another tab was open last.
		_go_guild_memeber_btn.SetActive(fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no <= 0 ? false : true);
		_SetUI(fcE_Ranking_SubPart.none);
	}
	public override void ClosePart()	{ }
	#endregion
	
	
	#region UI Action Method
	void Event_Click(string strName)
	{
		// The total tab maps to the none sub-part. Each tab rebuilds only when it differs from
		// _now_subTab, and unknown names do nothing.
		if (strName == _tab_total)					{ if (_now_subTab != fcE_Ranking_SubPart.none)			_SetUI(fcE_Ranking_SubPart.none);		}
		else if (strName == _tab_friend)			{ if (_now_subTab != fcE_Ranking_SubPart.Tab_Friend)	_SetUI(fcE_Ranking_SubPart.Tab_Friend);	}
		else if (strName == _tab_guild)				{ if (_now_subTab != fcE_Ranking_SubPart.Tab_Guild)	_SetUI(fcE_Ranking_SubPart.Tab_Guild);	}
		else if (strName == _tab_guild_member)		{ if (_now_subTab != fcE_Ranking_SubPart.Tab_GuildMember)	_SetUI(fcE_Ranking_SubPart.Tab_GuildMember);	} 
	}
	#endregion
	
	
	#region Private Method
	/// <summary> 해당 탭의 컨텐츠 UI 실행 </summary>
	private void _SetUI(fcE_Ranking_SubPart TabName)
	{
		// Everything is hidden first, so each case only turns on what its tab uses.
		_go_my_guild.SetActive(false);
		_go_my_rank.SetActive(false);
		
		_scr_total.gameObject.SetActive(false);
		_scr_friend.gameObject.SetActive(false);
		_scr_guild.gameObject.SetActive(false);
		_scr_guild_memeber.gameObject.SetActive(false);

		fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_go_page_ui.SetActive(false);

		// The total and guild tabs show the page UI, and the friend and guild-member tabs leave it
		// off. The guild tab shows the guild summary, and the other three show the player summary.
		// Each case then loads its scroll view with the death-match part and the tab value.
		switch (TabName)
		{
			case fcE_Ranking_SubPart.none:
				fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_go_page_ui.SetActive(true);
				_go_my_rank.SetActive(true);
				_scr_total.gameObject.SetActive(true);
				_scr_total.SetData(fcE_UI_PART.Rnk_DeathMatch, TabName);
				break;
				
			case fcE_Ranking_SubPart.Tab_Friend:
				_go_my_rank.SetActive(true);
				_scr_friend.gameObject.SetActive(true);
				_scr_friend.SetData(fcE_UI_PART.Rnk_DeathMatch, TabName);
				break;
				
			case fcE_Ranking_SubPart.Tab_Guild:
				fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_go_page_ui.SetActive(true);
				_go_my_guild.SetActive(true);
				_scr_guild.gameObject.SetActive(true);
				_scr_guild.SetData(fcE_UI_PART.Rnk_DeathMatch, TabName);
				break;
				
			case fcE_Ranking_SubPart.Tab_GuildMember:
				_go_my_rank.SetActive(true);
				_scr_guild_memeber.gameObject.SetActive(true);
				_scr_guild_memeber.SetData(fcE_UI_PART.Rnk_DeathMatch, TabName);
				break;
		}
		
		// Runs after the switch even for a value with no case, so the select marker and
		// _now_subTab still move.
		_SelectButton(TabName);
	}
	#endregion

	#region UI Method 
	/// <summary> 
	/// 자신의 정보 
	/// </summary> 
	public void SetMyRank(int rank, int point, char[] flag)
	{
		string strVoteCount = string.Empty;
		string strPoint		= string.Empty;

		// The name, hero icon and level always come from the local player, whatever rank is passed
		// in.
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Player_HeroName_Label", fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name, false);
		fcSingleton<fcUIManager>.Instance.CreateTexture(_hero_icon, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_strIcon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Fame_Label", fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level.ToString(), false);
		
		// The level badge hides when the level is 0 or below.
		_go_player_level.SetActive(fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level <= 0 ? false : true);
		
		// Rank 0 means unranked, so rank and points both show "-" even if points are nonzero. Any
		// other rank formats both numbers through GetNumberComma.
		if (rank != 0)
		{
			strVoteCount = fcSingleton<fcGameText>.Instance.GetNumberComma(rank);
			strPoint		= fcSingleton<fcGameText>.Instance.GetNumberComma(point);
		}
		else
		{
			strVoteCount = "-";
			strPoint		= "-";
		}
		
		// fcGameText builds text in one static buffer: SetText loads the template, Replace fills
		// {Value}, and p_temp_text is read before the next SetText call.
		fcGameText.SetText("GT_Th");
		fcGameText.Replace("{Value}", strVoteCount);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Player_Rank_Label", fcGameText.p_temp_text, false);
		
		fcGameText.SetText("GT_Point");
		fcGameText.Replace("{Value}", strPoint);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Player_Point_Label", fcGameText.p_temp_text, false);

		// An empty converted flag string hides the flag texture and skips loading. Otherwise the
		// texture loads through CreateTextureAsync.
		string url = fcNetManager.ConvertString(flag);
		_flag_icon.gameObject.SetActive(url == string.Empty ? false : true);
		
		if (url != string.Empty)
			fcSingleton<fcUIManager>.Instance.CreateTextureAsync(_flag_icon, url, null, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
		// The rank background sprite is chosen from the rank value, rank 0 included.
		_flag.spriteName	= fcSingleton<fcUIManager>.Instance.GetSpriteNameRankingType(rank);
	}
	
	/// <summary> 
	/// 길드의 정보 
	/// </summary> 
	public void SetGuildRank(int rank, int point, char[] code)
	{
		string strVoteCount = string.Empty;
		string strPoint		= string.Empty;

		// Uses the same placeholder rule as SetMyRank, but sets only the guild rank, points, flag
		// and background.
		if (rank != 0)
		{
			strVoteCount = fcSingleton<fcGameText>.Instance.GetNumberComma(rank);
			strPoint		= fcSingleton<fcGameText>.Instance.GetNumberComma(point);
		}else
		{
			strVoteCount = "-";
			strPoint		= "-";
		}
		
		fcGameText.SetText("GT_Th");
		fcGameText.Replace("{Value}", strVoteCount);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "GuildRank_Label", fcGameText.p_temp_text, false);
		
		fcGameText.SetText("GT_Point");
		fcGameText.Replace("{Value}", strPoint);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "GuildPoint_Label", fcGameText.p_temp_text, false);

		string url	= fcNetManager.ConvertString(code);
		_tex_guild_flag.gameObject.SetActive(url == string.Empty ? false : true);
		
		// Unlike the player flag, the guild flag loads through CreateTexture rather than
		// CreateTextureAsync.
		if (url != string.Empty)
			fcSingleton<fcUIManager>.Instance.CreateTexture(_tex_guild_flag, url, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
		_guild_flag.spriteName	= fcSingleton<fcUIManager>.Instance.GetSpriteNameRankingType(rank);
	}
	
	/// <summary> 
	/// 버튼이 선택 되었다는 에니매이션 표시 
	/// </summary> 
	private void _SelectButton(fcE_Ranking_SubPart TabName)
	{
		// Records the tab, then shows only the Select objects whose parent name equals the enum
		// value's name, such as Tab_Friend, and hides the rest.
		_now_subTab	= TabName;
		foreach (GameObject go in _select)
			go.SetActive(go.transform.parent.name == TabName.ToString() ? true : false);
	}
	#endregion
} 
