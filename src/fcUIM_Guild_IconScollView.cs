using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Crest pieces of the crest picker (fcUIM_Guild_GuildIcon); a tap sets the piece on the picker's
/// current layer, a second tap on the marked piece clears it.
/// </summary>
public class fcUIM_Guild_IconScollView : fcUIScrollView
{
	List<fcUIM_Guild_Icon_Item> _items = new List<fcUIM_Guild_Icon_Item>();
	fcUIM_Guild_Icon_Item _select_item = null;

	public override void Init()
	{
		DeleteItemAll();
		_items.Clear();
		List<fcDataInfoGuildIcon> list = new List<fcDataInfoGuildIcon>();
		foreach (fcDataInfoBase info in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.GuildIcon].Values)
		{
			list.Add((fcDataInfoGuildIcon)info);
		}
		list.Sort((x, y) => x._key.CompareTo(y._key));
		foreach (fcDataInfoGuildIcon data in list)
		{
			fcUIM_Guild_Icon_Item item = AddItem<fcUIM_Guild_Icon_Item>("UIM_Guild_Icon_Item");
			item.SetData(data);
			_items.Add(item);
		}
		AfterDo();
	}

	/// <summary>
	/// A new layer step: no piece is marked.
	/// </summary>
	public void InitItem()
	{
		foreach (fcUIM_Guild_Icon_Item item in _items)
		{
			item.SetBlindOnOff(false);
		}
		_select_item = null;
	}

	public void SelectItem(fcDataInfoGuildIcon data)
	{
		fcUIM_Guild_GuildIcon picker = GetComponentInParent<fcUIM_Guild_GuildIcon>();
		fcUIM_Guild_Icon_Item item = _items.Find(x => x.p_item_info == data);
		bool unset = _select_item != null && _select_item == item;
		InitItem();
		if (unset)
		{
			picker.ChangeIcon(data, false);
			return;
		}
		_select_item = item;
		if (item != null)
		{
			item.SetBlindOnOff(true);
		}
		picker.ChangeIcon(data, true);
	}
}
