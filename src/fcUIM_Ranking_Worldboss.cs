/*
 * Drives the world boss ranking screen, which has four tabs: total, friend, guild and guild
 * member. Awake wires the tab buttons, caches the child widgets and then fills default labels.
 * ChangePart shows the guild member button only for players in a guild and opens the total tab.
 * Every tab switch goes through _SetUI, which hides all panels, shows the ones for the chosen tab,
 * asks that tab's scroll view to load its data, and records the tab so repeat clicks are ignored.
 * SetMyRank and SetGuildRank are public and fill the player and guild summary panels from a rank,
 * a point value and a flag code.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class fcUIM_Ranking_Worldboss : fcUIPart {

	/// <summary>
	/// Names of the tab button objects, compared against in Event_Click; the friend, guild and
	/// guild member strings equal fcE_Ranking_SubPart member names, while the total tab is
	/// represented by fcE_Ranking_SubPart.none.
	/// </summary>
	private const string _tab_total = "Tab_Total";
	private const string _tab_friend = "Tab_Friend";
	private const string _tab_guild = "Tab_Guild";
	private const string _tab_guild_member = "Tab_GuildMember";

	/// <summary>
	/// Tab currently shown; only _SelectButton writes it, and Event_Click reads it to skip clicks
	/// on the tab already open.
	/// </summary>
	private fcE_Ranking_SubPart _now_subTab;

	private fcUIM_Ranking_ScrollView _scr_total;
	private fcUIM_Ranking_ScrollView _scr_friend;
	private fcUIM_Ranking_ScrollView _scr_guild;
	private fcUIM_Ranking_ScrollView _scr_guild_memeber;

	private UITexture _hero_icon; //나의 랭킹의 내 캐릭터 아바타
	private UITexture _flag_icon; //나의 국기
	private UITexture _tex_guild_flag; //나의 길드 국기
	
	private UISprite _flag; //랭킹 랭크 아래 UP DOWN 뱃지 
	private UISprite _guild_flag; //길드 랭킹 아래 UP DOWN 뱃지 

	private GameObject _go_my_guild;
	private GameObject _go_my_rank;
	private GameObject _go_player_level;
	
	/// <summary>
	/// Four guild symbol textures per panel, filled in Awake and passed whole to SetGuildIcon.
	/// </summary>
	private UITexture[] _player_guild_icon = new UITexture[4];
	private UITexture[] _guild_icon = new UITexture[4];	

	private GameObject _go_guild_memeber_btn;

	public List<WorldBossRankingInfo> p_player_ranking_list = new List<WorldBossRankingInfo>();
	public List<WorldBossGuildRankingInfo> p_guild_ranking_list = new List<WorldBossGuildRankingInfo>();

	public fcUIM_Ranking_ScrollView p_scr_total 
	{
		get{	return _scr_total;	}
		set{	_scr_total = value;	}
	}
	public fcUIM_Ranking_ScrollView p_scr_friend
	{
		get{	return _scr_friend;	}
		set{	_scr_friend = value;	}
	}
	public fcUIM_Ranking_ScrollView p_scr_guild
	{		
		get{ 	return _scr_guild;	}
		set{	_scr_guild = value;	}
	}
	public fcUIM_Ranking_ScrollView p_scr_guild_memeber
	{		
		get{ 	return _scr_guild_memeber;	}
		set{	_scr_guild_memeber = value;	}
	}

	/// <summary>
	/// Every child named "Select"; _SelectButton keeps only the one under the active tab visible.
	/// </summary>
	private List<GameObject> _select = new List<GameObject>();

	#region Unity Basic

	protected void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _tab_total, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _tab_friend, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _tab_guild, fcE_SOUND_TYPE.Button);
		// Only the guild member button's object is kept, so that ChangePart can hide it for
		// players without a guild.
		_go_guild_memeber_btn = fcUIEventButton.EventClick(gameObject, _tab_guild_member, fcE_SOUND_TYPE.Button);
		
		_go_my_guild = fcGameObject.FindChild(gameObject, "MyGuild");
		_go_my_rank = fcGameObject.FindChild(gameObject, "MyRank");
		_go_player_level = fcGameObject.FindChild(gameObject, "FameBG");

		for(int i = 0 ; i < 4 ; ++i)
		{
			// "Player_Guild_Icon0" + i yields the names Player_Guild_Icon00 to
			// Player_Guild_Icon03, and the loop below does the same for Guild_Icon00 to
			// Guild_Icon03.
			fcGameObject.FindComponent<UITexture>(gameObject, "Player_Guild_Icon0" + i, ref _player_guild_icon[i]);	
		}
		for(int i = 0 ; i < 4 ; ++i)
		{
			fcGameObject.FindComponent<UITexture>(gameObject, "Guild_Icon0" + i, ref _guild_icon[i]);	
		}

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
		
		// Runs last because it writes into the textures, sprites and MyRank child found above.
		_ResetUILabel();
	}
	#endregion

	#region SET Value
	
	/// <summary>
	/// 랭킹 UI 3번 그릴일 있음.. 각각의 라벨 변경하지말고 이쪽에서 변경하기로함..
	/// </summary>
	private void _ResetUILabel()
	{
		fcUIManager.Instance.SetUILabelButton(gameObject, _tab_total, "GT_AllRanking", true);
		fcUIManager.Instance.SetUILabelButton(gameObject, _tab_friend, "GT_Ranking_FriendRanking", true);
		fcUIManager.Instance.SetUILabelButton(gameObject, _tab_guild, "GT_GuildRanking", true);
		fcUIManager.Instance.SetUILabelButton(gameObject, _tab_guild_member, "GT_GuildMemberRanking", true);
		
		// A rank of 0 fills both summary panels with "-" placeholders until real values arrive
		// through the public setters.
		SetMyRank(0, 0, null);
		SetGuildRank(0, 0, null);
		
		// 길드에 가입하지 않았다면.
		fcGameObject.FindChild(_go_my_rank, "None_Guild").SetActive(fcPlayerInfo.Instance.p_guild_info._guild_no <= 0 ? true : false);

		// A guild number of zero or less means no guild, so both guild name labels show the
		// not-in-guild text and the guild icons are left as they are.
		if(fcPlayerInfo.Instance.p_guild_info._guild_no <= 0)		// 길드에 가입하지 않았다면.
		{
			fcUIManager.Instance.SetUILabel(gameObject, "GuildName_Label", "GT_Guild_NotGuild", true);
			fcUIManager.Instance.SetUILabel(gameObject, "Player_GuildName_Label", "GT_Guild_NotGuild", true);
		}
		else														// 길드에 가입했다면
		{
			// Both the guild panel and the player panel get the same text: "Lv " + guild level + "
			// " + guild name, so level 7 gives "Lv 7 " followed by the name.
			fcUIManager.Instance.SetUILabel(gameObject, "GuildName_Label", "Lv " +  fcPlayerInfo.Instance.p_guild_info._guild_info.public_info.level + " "
			 + fcPlayerInfo.Instance.p_guild_info._guild_name
			 , false);
			fcUIManager.Instance.SetUILabel(gameObject, "Player_GuildName_Label", "Lv " +  fcPlayerInfo.Instance.p_guild_info._guild_info.public_info.level + " "
			 + fcPlayerInfo.Instance.p_guild_info._guild_name
			 , false);

			fcUIManager.Instance.SetGuildIcon(_player_guild_icon, fcPlayerInfo.Instance.p_guild_info._guild_info.public_info.symbol.symbol);
			fcUIManager.Instance.SetGuildIcon(_guild_icon, fcPlayerInfo.Instance.p_guild_info._guild_info.public_info.symbol.symbol);
		}
	}

	public override void ChangePart()
	{
		_go_guild_memeber_btn.SetActive(fcPlayerInfo.Instance.p_guild_info._guild_no <= 0 ? false : true);
		_SetUI(fcE_Ranking_SubPart.none);
	}

	public override void ClosePart()
	{
	}

	/// <summary>
	/// Clicking the tab that is already open does nothing, so its scroll view is not asked to
	/// reload.
	/// </summary>
	private void Event_Click(string strName) 
	{
		if(strName == _tab_total) 
		{	
			if(_now_subTab != fcE_Ranking_SubPart.none)
				_SetUI(fcE_Ranking_SubPart.none);
		}
		else if(strName == _tab_friend) 
		{	
			if(_now_subTab != fcE_Ranking_SubPart.Tab_Friend)
				_SetUI(fcE_Ranking_SubPart.Tab_Friend);
		}
		else if(strName == _tab_guild ) 
		{	
			// 내 길드 보기
			if(_now_subTab != fcE_Ranking_SubPart.Tab_Guild)
				_SetUI(fcE_Ranking_SubPart.Tab_Guild);
		}
		else if(strName == _tab_guild_member  ) 
		{	
			if(_now_subTab != fcE_Ranking_SubPart.Tab_GuildMember)
				_SetUI(fcE_Ranking_SubPart.Tab_GuildMember);
		}
	}
	
	/// <summary>
	/// 해당 서브 UI로 이동시킴
	/// </summary>
	/// <param name="TabName"></param>
	private void _SetUI( fcE_Ranking_SubPart TabName)
	{
		// Everything is hidden first so that only the panels switched on below stay visible. The
		// page UI on the shared ranking screen is shown only for the total and guild tabs.
		_go_my_guild.SetActive(false);
		_go_my_rank.SetActive(false);
		_scr_total.gameObject.SetActive(false);
		_scr_friend.gameObject.SetActive(false);
		_scr_guild.gameObject.SetActive(false);
		_scr_guild_memeber.gameObject.SetActive(false);
		fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_go_page_ui.SetActive(false);

		switch(TabName)
		{
			// The total tab is stored as none, matching the value ChangePart opens with.
			case fcE_Ranking_SubPart.none :
				fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_go_page_ui.SetActive(true);
				_go_my_rank.SetActive(true);
				this._scr_total.gameObject.SetActive(true);
				this._scr_total.SetData(fcE_UI_PART.Rnk_Worldboss,TabName);
		   		break;
			case fcE_Ranking_SubPart.Tab_Friend :
				_go_my_rank.SetActive(true);
				this._scr_friend.gameObject.SetActive(true);
				this._scr_friend.SetData(fcE_UI_PART.Rnk_Worldboss, TabName);
				break;
			// The guild tab is the only case that shows the my guild panel instead of my rank.
			case fcE_Ranking_SubPart.Tab_Guild :					
				fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_go_page_ui.SetActive(true);
				_go_my_guild.SetActive(true);
				_scr_guild.gameObject.SetActive(true);
				_scr_guild.SetData(fcE_UI_PART.Rnk_Worldboss, TabName);
				break;
			case fcE_Ranking_SubPart.Tab_GuildMember :
				_go_my_rank.SetActive(true);
				_scr_guild_memeber.gameObject.SetActive(true);
				_scr_guild_memeber.SetData(fcE_UI_PART.Rnk_Worldboss, TabName);
				break;
		}		
		// The tab is recorded after the panels are set; this stored value is what lets Event_Click
		// skip repeat clicks.
		_SelectButton(TabName);
	}

	/// <summary>
	/// Fills the player summary with the player's name, hero icon and level, plus the given rank
	/// and points. A rank of 0 means unranked and shows "-" for both rank and points; any other
	/// rank shows both numbers through GetNumberComma. The badge sprite is chosen from the rank
	/// alone, so the placeholder rank still gets one. An empty flag code hides the flag; any other
	/// code loads it asynchronously.
	/// </summary>
	public void SetMyRank(int rank, int point, char[] flag)
	{		
		string RankStr = string.Empty;
		string PointStr = string.Empty;	
		fcUIManager.Instance.SetUILabel(gameObject, "Player_HeroName_Label", fcPlayerInfo.Instance.p_base_info.m_name);
		fcUIManager.Instance.CreateTexture(this._hero_icon,fcPlayerInfo.Instance.m_PlayerHero.p_strIcon);
		fcUIManager.Instance.SetUILabel(gameObject, "Fame_Label", fcPlayerInfo.Instance.p_base_info.p_level.ToString());
		// A level of zero or less hides the level background.
		_go_player_level.SetActive(fcPlayerInfo.Instance.p_base_info.p_level <= 0 ? false : true);
		
		if(rank != 0)
		{
			RankStr = fcSingleton<fcGameText>.Instance.GetNumberComma(rank);
			PointStr = fcSingleton<fcGameText>.Instance.GetNumberComma(point);
		}
		else
		{
			RankStr = "-";
			PointStr = "-";
		}

		// 순위
		fcGameText.SetText("GT_Th");
		// SetText above loaded the key into fcGameText's shared temporary text. Replace then fills
		// {Value}, and p_temp_text must be read before the next SetText overwrites it.
		fcGameText.Replace("{Value}", RankStr);
		fcUIManager.Instance.SetUILabel(gameObject, "Player_Rank_Label", fcGameText.p_temp_text);

		// 점수
		fcGameText.SetText("GT_Point");
		fcGameText.Replace("{Value}", PointStr);
		fcUIManager.Instance.SetUILabel(gameObject, "Player_Point_Label", fcGameText.p_temp_text);

		// 국기 넣기
		string flag_str = fcNetManager.ConvertString(flag);
		_flag_icon.gameObject.SetActive(flag_str == string.Empty ? false : true);
		if(flag_str != string.Empty)
		{
			fcUIManager.Instance.CreateTextureAsync(_flag_icon, flag_str, null);
		}

		// 국기 UP DOWN 뱃지 갱신
		_flag.spriteName = fcUIManager.Instance.GetSpriteNameRankingType(rank);
	}

	/// <summary>
	/// Follows the same flow as SetMyRank for the guild panel, but the guild flag is loaded with
	/// the synchronous CreateTexture.
	/// </summary>
	public void SetGuildRank(int rank, int point, char[] code)
	{
		string RankStr = string.Empty;
		string PointStr = string.Empty;	

		// 순위
		if(rank != 0)
		{
			RankStr = fcSingleton<fcGameText>.Instance.GetNumberComma(rank);
			PointStr = fcSingleton<fcGameText>.Instance.GetNumberComma(point);
		}
		else
		{
			RankStr = "-";
			PointStr = "-";
		}
		fcGameText.SetText( "GT_Th");
		fcGameText.Replace("{Value}", RankStr);
		fcUIManager.Instance.SetUILabel(gameObject, "GuildRank_Label", fcGameText.p_temp_text);

		// 점수
		fcGameText.SetText("GT_Point");
		fcGameText.Replace("{Value}", PointStr);
		fcUIManager.Instance.SetUILabel(gameObject, "GuildPoint_Label", fcGameText.p_temp_text);

		// 국기
		string code_str = fcNetManager.ConvertString(code);
		_tex_guild_flag.gameObject.SetActive(code_str == string.Empty ? false : true);
		if(code_str != string.Empty)
			fcUIManager.Instance.CreateTexture(_tex_guild_flag, code_str);

		// 국기 UP DOWN 뱃지 갱신
		_guild_flag.spriteName = fcUIManager.Instance.GetSpriteNameRankingType(rank);
	}

	/// <summary>
	/// Each Select object is shown only if its parent's name equals the enum name. For example,
	/// Tab_Friend shows only the Select under an object named "Tab_Friend".
	/// </summary>
	private void _SelectButton( fcE_Ranking_SubPart TabName )
	{
		_now_subTab = TabName;		

		foreach(GameObject select in _select)
		{
			select.SetActive(select.transform.parent.name == TabName.ToString() ? true : false);
		}
	}
	#endregion	
}
