using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows at most two rows, one for shop buffs and one for event buffs, and routes later adds and
/// removes to the matching row.
/// </summary>
public class fcUIM_Buff_List_ScrollView : fcUIScrollView
{
	private fcUIM_Buff_List_Item _shop = null;
	private fcUIM_Buff_List_Item _event = null;

	public void CreateBuffItem()
	{
		// Rows are rebuilt from scratch; _shop and _event stay null when a group is empty this time.
		DeleteItemAll();
		_shop = null;
		_event = null;

		if (fcPlayerInfo.Instance.p_buff_list.Count <= 0)
			return;

		List<BuffInfo> shop_buff_list = new List<BuffInfo>();
		List<BuffInfo> event_buff_list = new List<BuffInfo>();
		
		foreach (BuffInfo buffInfo in fcPlayerInfo.Instance.p_buff_list.Values)
		{
			fcDataInfoPlayerBuff buff_data = fcDataManager.Instance.GetDataInfo<fcDataInfoPlayerBuff>((int)buffInfo.buff_key, fcE_DATAINFO_TYPE.PlayerBuff);
			if (buff_data._is_shop_buff)
				shop_buff_list.Add(buffInfo);

			else
				event_buff_list.Add(buffInfo);
		}

		if (shop_buff_list.Count > 0)
		{
			fcUIM_Buff_List_Item item = AddItem<fcUIM_Buff_List_Item>("UIM_Buff_Item");
			item.SetData(shop_buff_list, true);

			_shop = item;
		}
		
		if (event_buff_list.Count > 0)
		{
			fcUIM_Buff_List_Item item = AddItem<fcUIM_Buff_List_Item>("UIM_Buff_Item");
			item.SetData(event_buff_list);

			_event = item;
		}

		AfterDo(UIWidget.Pivot.Left);
	}

	public void RemoveBuff(BuffInfo data)
	{
		fcDataInfoPlayerBuff buff_data = fcDataManager.Instance.GetDataInfo<fcDataInfoPlayerBuff>((int)data.buff_key, fcE_DATAINFO_TYPE.PlayerBuff);
		if (buff_data._is_shop_buff)
		{
			if (_shop != null)
				_shop.RemoveBuff(data);
		}

		else if (_event != null)
			_event.RemoveBuff(data);
	}

	public void AddBuff(BuffInfo data)
	{
		fcDataInfoPlayerBuff buff_data = fcDataManager.Instance.GetDataInfo<fcDataInfoPlayerBuff>((int)data.buff_key, fcE_DATAINFO_TYPE.PlayerBuff);
		if (buff_data._is_shop_buff)
		{
			// A new shop buff gets no row when none was created; a new event buff without a row
			// rebuilds the rows so that it shows.
			if (_shop != null)
				_shop.AddBuff(data);
		}

		else if (_event != null)
			_event.AddBuff(data);

		else
			CreateBuffItem();
	}
}
