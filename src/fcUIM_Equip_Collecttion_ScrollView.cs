using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Equipment book list of one tab: a row per CollectionSort value, holding the hero's equipment of that value.
/// </summary>
public class fcUIM_Equip_Collecttion_ScrollView : fcUIScrollView
{
	List<fcUIM_Equip_Collection_Item> _items = new List<fcUIM_Equip_Collection_Item>();

	public void CreateItem(string tab)
	{
		DeleteItemAll();
		_items.Clear();

		fcE_CHARACTER_TYPE hero_type = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_character_type;
		SortedDictionary<int, List<fcDataInfoItem>> groups = new SortedDictionary<int, List<fcDataInfoItem>>();
		foreach (fcDataInfoBase info in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Item].Values)
		{
			fcDataInfoItem data = info as fcDataInfoItem;
			if (data == null || !data.p_is_equip_item || data._collection <= 0 || data.p_character_type != hero_type)
			{
				continue;
			}
			List<fcDataInfoItem> list;
			if (!groups.TryGetValue(data._collection, out list))
			{
				list = new List<fcDataInfoItem>();
				groups.Add(data._collection, list);
			}
			list.Add(data);
		}

		foreach (List<fcDataInfoItem> list in groups.Values)
		{
			fcUIM_Equip_Collection_Item item = AddItem<fcUIM_Equip_Collection_Item>("UIM_Equip_Collection_Item");
			item.SetData(list, tab);
			_items.Add(item);
		}
		AfterDo(UIWidget.Pivot.Top);
	}

	/// <summary>
	/// Clears every row's marker; the row picked next marks itself.
	/// </summary>
	public void SetMark()
	{
		foreach (fcUIM_Equip_Collection_Item item in _items)
		{
			item.ActiveMark(false);
		}
	}

	public void SetFristItem()
	{
		if (_items.Count > 0)
		{
			_items[0].SetFristItem();
		}
	}
}
