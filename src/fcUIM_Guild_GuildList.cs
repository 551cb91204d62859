/*
 * Runs the guild browsing screen. Entering the scene clears the rows and requests the first page
 * of the guild list. A word search or the detailed search can replace that list, and each reply
 * fills the scroll view. The search window writes its choices into the p_search_* properties and
 * then calls DetailSearch, which puts the screen into detailed-search mode so the More button can
 * ask for further pages; the scroll view records the last received guild number in
 * p_last_guild_no. Guild creation opens a sub-window whose name and four crest pieces are checked
 * and sent behind a gold purchase prompt.
 */
using UnityEngine;

/// <summary>
/// Guild list screen (M_Guild_GuildList): pages of guilds (list, word search or detailed search),
/// join request, a guild's info, and guild creation.
/// </summary>
public class fcUIM_Guild_GuildList : fcUIScene
{
	/// <summary>
	/// Event_Click compares the received name against these constants, so each must stay distinct
	/// for its branch to be reached.
	/// </summary>
	const string _btn_search = "Btn_Search",
				_btn_detail_search = "Btn_DetailSearch",
				_btn_more = "Btn_More",
				_btn_create = "Btn_Create",
				_btn_create_ok = "Btn_CreateOK",
				_btn_create_icon = "Btn_CreateIcon",
				_btn_create_exit = "Btn_CreateExit",
				_btn_exit = "Btn_Exit";

	fcUIM_Guild_GuildList_ScrollView _scroll;
	fcUIM_Guild_SearchWindow _search_window;
	fcUIM_Guild_RegisterWindow _register_window;
	fcUIM_Guild_GuildIcon _icon_making;
	GameObject _go_create;
	UIInput _search_input;
	UIInput _name_input;
	/// <summary>
	/// One texture and one symbol value per crest layer. _create_symbol is replaced by a new array
	/// of four zeros each time the creation window opens.
	/// </summary>
	UITexture[] _create_icon = new UITexture[4];
	short[] _create_symbol = new short[4];
	/// <summary>
	/// Set true only by DetailSearch; _ChangeScene and the word search set it back to false. Only
	/// this flag lets More request another page.
	/// </summary>
	bool _is_detail_search = false;

	public fcUIM_Guild_GuildList_ScrollView p_scroll { get { return _scroll; } }
	public fcUIM_Guild_SearchWindow p_search_window { get { return _search_window; } }
	public fcUIM_Guild_RegisterWindow p_register_window { get { return _register_window; } }
	public string p_search_flag { get; set; }
	public int p_search_level_min { get; set; }
	public int p_search_level_max { get; set; }
	public int p_search_type { get; set; }
	/// <summary>
	/// Written by the scroll view for each guild row it adds, so after a page it holds that page's
	/// last guild number. Reset to 0 whenever a fresh list or detailed search starts.
	/// </summary>
	public ulong p_last_guild_no { get; set; }

	void Awake()
	{
		// "ALL" is the same no-country code the search window starts with.
		p_search_flag = "ALL";
		fcGameObject.FindComponent(gameObject, "ScrollView", ref _scroll, true);
		fcGameObject.FindComponent(gameObject, "SearchWindow", ref _search_window, true);
		fcGameObject.FindComponent(gameObject, "RegisterWindow", ref _register_window, true);
		fcGameObject.FindComponent(gameObject, "Search_Input", ref _search_input);
		_go_create = fcGameObject.FindChild(gameObject, "CreateWindow");
		fcGameObject.FindComponent(_go_create, "Name_Input", ref _name_input);
		// The children are named Icon_01 to Icon_04, so index i looks up i + 1.
		for (int i = 0; i < _create_icon.Length; ++i)
		{
			fcGameObject.FindComponent(_go_create, "Icon_0" + (i + 1), ref _create_icon[i]);
		}

		fcUIEventButton.EventClick(gameObject, _btn_search);
		fcUIEventButton.EventClick(gameObject, _btn_detail_search);
		fcUIEventButton.EventClick(gameObject, _btn_more);
		fcUIEventButton.EventClick(gameObject, _btn_create);
		fcUIEventButton.EventClick(gameObject, _btn_create_ok);
		fcUIEventButton.EventClick(gameObject, _btn_create_icon);
		fcUIEventButton.EventClick(gameObject, _btn_create_exit);
		fcUIEventButton.EventClick(gameObject, _btn_exit);

		// All three sub-windows start hidden, because OnBack reads their activeSelf to decide
		// which one to close.
		_search_window.gameObject.SetActive(false);
		_register_window.gameObject.SetActive(false);
		_go_create.SetActive(false);
		ResetUILabel();
	}

	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_search, "GT_Guild_Search", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_more, "GT_More", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_create, "GT_Guild_Create", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_create_ok, "GT_Guild_Create", true);
	}

	public override void _ChangeScene(int iPartType)
	{
		// Each entry goes back to plain list mode from the first page: the detailed flag and last
		// number are reset, and old rows are removed before the request.
		_is_detail_search = false;
		p_last_guild_no = 0;
		_scroll.DeleteItemAll();
		fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_GetGuildListReq();
	}

	public override bool OnBack()
	{
		// Back closes at most one window per press, in this order: search, join request, creation.
		// True reports the press as handled; false lets the caller handle it.
		if (_search_window.gameObject.activeSelf)
		{
			_search_window.Close();
			return true;
		}
		if (_register_window.gameObject.activeSelf)
		{
			_register_window.Close();
			return true;
		}
		if (_go_create.activeSelf)
		{
			_go_create.SetActive(false);
			return true;
		}
		return false;
	}

	void Event_Click(string strName)
	{
		if (strName == _btn_search)
		{
			// Empty text sends nothing and leaves the current rows and mode as they are.
			if (_search_input.value == string.Empty)
			{
				return;
			}
			_is_detail_search = false;
			// Rows are not cleared here; the scroll view clears them when the reply arrives with
			// its start flag set.
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_GetGuildSearchReq(_search_input.value);
		}
		else if (strName == _btn_detail_search)
		{
			_search_window.Show();
		}
		else if (strName == _btn_more)
		{
			// Further pages exist only for the detailed search, which continues after the last guild.
			if (_is_detail_search)
			{
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_SearchGuildAdvancedReq();
			}
		}
		else if (strName == _btn_create)
		{
			_name_input.value = string.Empty;
			// A new array, so a crest picked in an earlier visit does not carry over; SetGuildIcon
			// then shows the reset crest.
			_create_symbol = new short[4];
			fcSingleton<fcUIManager>.Instance.SetGuildIcon(_create_icon, _create_symbol);
			_go_create.SetActive(true);
		}
		else if (strName == _btn_create_icon)
		{
			if (_icon_making == null)
			{
				// The crest picker is created on first use and reused on later opens.
				_icon_making = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Guild_GuildIcon>(gameObject.transform, "UIM_Guild_Icon", true);
			}
			_icon_making.gameObject.SetActive(true);
			_icon_making.SetData(() =>
			{
				// Clone copies the picker's values into a new array, so later changes in the
				// picker do not alter _create_symbol until the callback runs again.
				_create_symbol = (short[])_icon_making.p_icon_list.Clone();
				fcSingleton<fcUIManager>.Instance.SetGuildIcon(_create_icon, _create_symbol);
			});
		}
		else if (strName == _btn_create_ok)
		{
			_CreateGuild();
		}
		else if (strName == _btn_create_exit)
		{
			_go_create.SetActive(false);
		}
		else if (strName == _btn_exit)
		{
			fcSingleton<fcUIManager>.Instance.MovePrevScene();
		}
	}

	/// <summary>
	/// Same name rules as the guild rename (2 to 18 characters); the gold cost is confirmed first.
	/// </summary>
	void _CreateGuild()
	{
		string name = _name_input.value;
		// Example: a 1-character name shows message 02 with {Value} set to 2, and a 19-character
		// name shows message 01 with 18. Valid lengths are 2 to 18.
		if (name.Length > 18 || name.Length < 2)
		{
			fcGameText.SetText(name.Length > 18 ? "GT_Name_System_Message_01" : "GT_Name_System_Message_02");
			fcGameText.Replace("{Value}", (name.Length > 18 ? 18 : 2).ToString());
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text);
			return;
		}

		fcGameText.SetText("GT_Guild_Create");
		// The packet is built only inside the callback given to the purchase prompt, together with
		// the gold cost from the data. The name is captured at click time, while the crest symbols
		// are read when the callback runs.
		fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcGameText.p_temp_text, fcSingleton<fcDataManager>.Instance._other_data._goldcost_for_create_guild, fcE_SHOP_BUY_TYPE.Gold, () =>
		{
			fcPacket_CreateGuildReq packet = new fcPacket_CreateGuildReq();
			// New guilds are always created with the AUTO join type.
			packet.join_type = (byte)fcE_GUILD_JOIN_TYPE.AUTO;
			// The name is encoded with a limit of 18, matching the length check above.
			fcNetManager.EncodeString(ref packet.guild_name, name, 18);
			for (int i = 0; i < packet.symbol.Length; ++i)
			{
				packet.symbol[i] = _create_symbol[i];
			}
			fcNetManager.EncodeString(ref packet.language, fcGameServiceType.LANGUAGE_TYPE.ToString(), 20);
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_CreateGuildReq(packet);
			// The creation window closes once the request is sent, without waiting for the reply.
			_go_create.SetActive(false);
		});
	}

	/// <summary>
	/// Runs the detailed search from its first page with the search window's choices.
	/// </summary>
	public void DetailSearch()
	{
		// The mode flag is set first so More keeps paging this search. The last number is reset
		// and old rows are removed before the first page is requested.
		_is_detail_search = true;
		p_last_guild_no = 0;
		_scroll.DeleteItemAll();
		fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_SearchGuildAdvancedReq();
	}
}
