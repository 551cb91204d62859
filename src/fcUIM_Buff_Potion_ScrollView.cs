/*
 * Builds the list of buff entries and tracks which stat is selected. CreateItem clears the
 * description, drops the player's choice to None when gold is short, and re-highlights the choice
 * among the existing items. It rebuilds the items only when the hero's level has changed since the
 * last build. ChangeBuff and _SetBuffInfo move the highlight, then write the description and cost
 * into the buff potion panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class fcUIM_Buff_Potion_ScrollView : fcUIScrollView {
	#region Property

	public fcE_CHARACTER_STAT_TYPE p_select_buff
    {
        get { return _select_buff; }
    }

#endregion

	/// <summary>
	/// Level used for the last rebuild; GetCost also prices with it. It starts at 0, so the first
	/// CreateItem builds the list whenever the hero's level is not 0.
	/// </summary>
	private int _player_level;
	private fcE_CHARACTER_STAT_TYPE _select_buff;

	private Dictionary<fcE_CHARACTER_STAT_TYPE, fcUIM_Buff_Potion_Item> _item_list = new Dictionary<fcE_CHARACTER_STAT_TYPE, fcUIM_Buff_Potion_Item>();
	
	public void CreateItem()
	{
        fcSingleton<fcUIManager>.Instance.p_titlebar.p_buff_potion.p_contents_label.text = string.Empty;
		if(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < fcSingleton<fcDataManager>.Instance.GetCharacterBuffCost(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level))
		{
			fcSingleton<fcPlayerInfo>.Instance.p_select_character_buff = fcE_CHARACTER_STAT_TYPE.None;
		}
	
		if(_item_list.ContainsKey(fcSingleton<fcPlayerInfo>.Instance.p_select_character_buff) == true &&
	       fcSingleton<fcPlayerInfo>.Instance.p_select_character_buff != fcE_CHARACTER_STAT_TYPE.None)
		{
			_item_list[fcSingleton<fcPlayerInfo>.Instance.p_select_character_buff].ChangeBuff();
		}
		else
		{
			// With no valid choice, every non-None entry is unmarked and the None entry is
			// selected.
			foreach(fcUIM_Buff_Potion_Item item in _item_list.Values)
			{
				if(item.p_type != fcE_CHARACTER_STAT_TYPE.None)
				{
					item.p_select_line.SetActive(false);
					continue;
				}
					
				item.ChangeBuff();
			}
		}

		// The list only depends on the level, so with an unchanged level the existing items are
		// kept.
		if(_player_level == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level)	return;
		
		_player_level = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level;
		DeleteItemAll();
		_item_list.Clear();
		
		Array array = System.Enum.GetValues(typeof(fcE_CHARACTER_STAT_TYPE));
		foreach(fcE_CHARACTER_STAT_TYPE type in array)
		{	
			float value = fcSingleton<fcDataManager>.Instance._other_data.GetCharacterBuffValue(type);
			// None is added even without a buff value, so the list always offers a no-buff entry.
			if(value <= 0 && type != fcE_CHARACTER_STAT_TYPE.None)	continue;
			fcUIM_Buff_Potion_Item item = AddItem<fcUIM_Buff_Potion_Item>("fcUIM_Potion_Item");
			_item_list.Add(type, item);
			item.SetData(type);
		}
		// After a rebuild the new items are highlighted again from the player's stored choice.
		ChangeBuff(fcSingleton<fcPlayerInfo>.Instance.p_select_character_buff);
	}

	public void ChangeBuff(fcE_CHARACTER_STAT_TYPE type)
	{
		// A type with no entry still goes through _SetBuffInfo, which only highlights an item when
		// the key exists.
		if(_item_list.ContainsKey(type) == false)
		{
			_SetBuffInfo(type);
			return;
		}

		// Shrink and unmark the previous selection, if it has an entry, before enlarging the new
		// one at 1.3x scale.
		if(_item_list.ContainsKey(_select_buff) == true)
		{
			_item_list[_select_buff].gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			_item_list[_select_buff].p_select_line.SetActive(false);
		}

		_SetBuffInfo(type);
	}

	private void _SetBuffInfo(fcE_CHARACTER_STAT_TYPE type)
	{
		// Stored even for a type with no entry, so p_select_buff can name a stat that has no item.
		_select_buff = type;
		if(_item_list.ContainsKey(_select_buff) == true)
		{
			_item_list[_select_buff].gameObject.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			_item_list[_select_buff].p_select_line.SetActive(true);
		}
		
		// The text key comes from the enum name, for example "GT_Buff_" followed by the stat's
		// name, with {Value} set to that stat's buff value.
		fcGameText.SetText("GT_Buff_" + _select_buff);
		fcGameText.Replace("{Value}", fcSingleton<fcDataManager>.Instance._other_data.GetCharacterBuffValue(type).ToString());
		fcSingleton<fcUIManager>.Instance.p_titlebar.p_buff_potion.p_contents_label.text = fcGameText.p_temp_text;

		fcSingleton<fcUIManager>.Instance.p_titlebar.p_buff_potion.p_gold_cost.text = GetCost(type);
	}
	
	/// <summary>
	/// Returns "0" for None. Otherwise it returns the cost for the cached level, formatted by
	/// GetNumberComma. If the player's gold is below the cost, the text is prefixed with the NGUI
	/// color tag "[FF0000]" so it shows in red.
	/// </summary>
	private string GetCost(fcE_CHARACTER_STAT_TYPE type)
	{
		string cost = string.Empty;
		if(type != fcE_CHARACTER_STAT_TYPE.None)
		{
			int goldcost = fcSingleton<fcDataManager>.Instance.GetCharacterBuffCost(_player_level);
			string _goldcost = fcSingleton<fcGameText>.Instance.GetNumberComma(goldcost);
			if(goldcost > fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold)
			{
				cost += "[FF0000]";
			}
			cost += _goldcost;
		}
		else
		{
			cost += "0";
		}
		return cost;
	}
}
