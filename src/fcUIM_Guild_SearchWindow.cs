/*
 * Collects the detailed-search choices: country, leader level range and join type. Show opens the
 * window with the level range reset to 1 up to the maximum hero level from the data. The country
 * button opens the country list, and the pick comes back through FlagClose; the all-country button
 * resets to "ALL". Search copies the choices into the guild list screen's p_search_* properties,
 * closes this window and then calls DetailSearch. Country and join type keep their values across
 * openings; only the levels are reset.
 */
using UnityEngine;

/// <summary>
/// Detailed guild search: country (picked from the country list), leader level range and join type;
/// search hands the choices to the guild list screen.
/// </summary>
public class fcUIM_Guild_SearchWindow : MonoBehaviour
{
	const string _btn_flag = "Btn_Flag",
				_btn_all = "Btn_AllCountry",
				_btn_auto = "Btn_Auto",
				_btn_accept = "Btn_Accept",
				_btn_search = "Btn_Search",
				_btn_exit = "Btn_Exit",
				_bg = "BlackBG";

	fcUIM_Guild_CountryScrollView _country;
	UIInput _level_min;
	UIInput _level_max;
	UITexture _flag;
	fcE_GUILD_JOIN_TYPE _join_type = fcE_GUILD_JOIN_TYPE.AUTO;
	/// <summary>
	/// "ALL" stands for no country filter and is the same default the guild list uses.
	/// </summary>
	string _flag_code = "ALL";

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_flag);
		fcUIEventButton.EventClick(gameObject, _btn_all);
		fcUIEventButton.EventClick(gameObject, _btn_auto);
		fcUIEventButton.EventClick(gameObject, _btn_accept);
		fcUIEventButton.EventClick(gameObject, _btn_search);
		fcUIEventButton.EventClick(gameObject, _btn_exit);
		fcUIEventButton.EventClick(gameObject, _bg);
		fcGameObject.FindComponent(gameObject, "CountryScrollView", ref _country, true);
		fcGameObject.FindComponent(gameObject, "LevelMin_Input", ref _level_min);
		fcGameObject.FindComponent(gameObject, "LevelMax_Input", ref _level_max);
		fcGameObject.FindComponent(gameObject, "Flag", ref _flag);
		_country.gameObject.SetActive(false);

		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title_Label", "GT_Guild_Search", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_all, "GT_Country_UNITED", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_auto, "GT_Guild_AUTO", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_accept, "GT_Guild_ACCEPT", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_search, "GT_Guild_Search", true);
	}

	public void Show()
	{
		gameObject.SetActive(true);
		// Only the level fields are reset on each open; the country and join type keep their last
		// values.
		_level_min.value = "1";
		_level_max.value = fcSingleton<fcDataManager>.Instance._other_data._max_hero_level.ToString();
	}

	public void Close()
	{
		// The country list is hidden too, so it does not reappear the next time the window opens.
		_country.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}

	void Event_Click(string strName)
	{
		if (strName == _btn_flag)
		{
			_country.gameObject.SetActive(true);
			// The current code is passed when the country list is built.
			_country.CreateFlag(_flag_code);
		}
		else if (strName == _btn_all)
		{
			_SetFlag("ALL");
		}
		else if (strName == _btn_auto)
		{
			_join_type = fcE_GUILD_JOIN_TYPE.AUTO;
		}
		else if (strName == _btn_accept)
		{
			_join_type = fcE_GUILD_JOIN_TYPE.ACCEPT;
		}
		else if (strName == _btn_search)
		{
			fcUIM_Guild_GuildList list = fcSingleton<fcUIManager>.Instance.p_guild_list_ui;
			int min = 0;
			int max = 0;
			// TryParse sets the value to 0 on failure, so empty or non-numeric text (e.g. "abc")
			// searches with level 0.
			int.TryParse(_level_min.value, out min);
			int.TryParse(_level_max.value, out max);
			// All properties are set before DetailSearch runs, so the search starts with the new
			// choices.
			list.p_search_flag = _flag_code;
			list.p_search_level_min = min;
			list.p_search_level_max = max;
			list.p_search_type = (int)_join_type;
			Close();
			list.DetailSearch();
		}
		else if (strName == _btn_exit || strName == _bg)
		{
			Close();
		}
	}

	/// <summary>
	/// A country picked in the list: it becomes the search country and the list closes.
	/// </summary>
	public void FlagClose(fcUIM_Guild_CountryItem item)
	{
		// The previous item is deselected unless the same item is picked again.
		if (_country.p_select_item != null && _country.p_select_item != item)
		{
			_country.p_select_item.SetSelectUI(false);
		}
		_country.p_select_item = item;
		// An item with an empty country code is treated as "ALL".
		_SetFlag(item.p_country_code == string.Empty ? "ALL" : item.p_country_code);
		_country.gameObject.SetActive(false);
	}

	void _SetFlag(string code)
	{
		_flag_code = code;
		// "ALL" shows the localized all-countries text; any other code is shown as the code
		// itself.
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Country_Label", code == "ALL" ? fcSingleton<fcGameText>.Instance.GetText("GT_Country_UNITED") : code, false);
		if (_flag != null)
		{
			// The flag is hidden for "ALL"; otherwise the texture named by the code is loaded
			// asynchronously.
			_flag.gameObject.SetActive(code != "ALL");
			if (code != "ALL")
			{
				fcSingleton<fcUIManager>.Instance.CreateTextureAsync(_flag, code);
			}
		}
	}
}
