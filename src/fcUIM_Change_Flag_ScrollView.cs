/*
 * Builds the flag list once from the Flag data table, sorted by key and without the ALL and UNITED
 * entries, and selects the row matching the given country code. Later calls keep the rows and only
 * move the selection marker.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_Change_Flag_ScrollView : fcUIScrollView
{
	private List<fcUIM_Change_Flag_Item> _items = new List<fcUIM_Change_Flag_Item>();

	private fcUIM_Change_Flag_Item _select_item = null;
	public fcUIM_Change_Flag_Item p_select_item
	{
		get { return _select_item; }
		set { _select_item = value; }
	}


	public void CreateFlag(string country_code)
	{
		if (_items.Count > 0)
		{
			// The marker moves only when a row was selected before; otherwise repeated calls leave
			// the rows unchanged.
			if (_select_item != null)
			{
				foreach (fcUIM_Change_Flag_Item item in _items)
				{
					if (item.p_country_code != country_code)
						item.SetSelectUI(false);

					else
					{
						item.SetSelectUI(true);
						_select_item = item;
					}
				}
			}

			return;
		}

		DeleteItemAll();

		List<fcDataInfoFlag> flag_list = new List<fcDataInfoFlag>();
		foreach (fcDataInfoBase data in fcDataManager.Instance._data_list[(int)fcE_DATAINFO_TYPE.Flag].Values)
		{
			fcDataInfoFlag flag = data as fcDataInfoFlag;
			flag_list.Add(flag);
		}

		// 정렬 키로
		flag_list.Sort(delegate(fcDataInfoFlag x, fcDataInfoFlag y)
		{
			if (x._key < y._key)
				return -1;
			if (x._key > y._key)
				return 1;
			return 0;
		});

		foreach (fcDataInfoFlag flag in flag_list)
		{
			if (flag._code == "ALL" || flag._code == "UNITED")
				continue;

			fcUIM_Change_Flag_Item item = AddItem<fcUIM_Change_Flag_Item>("UIM_FlagItem");
			item.SetData(flag);

			if (flag._code == country_code)
			{
				// Selecting here goes through SetFlag, the same path as a click.
				item.SetFlag();
				_select_item = item;
			}

			_items.Add(item);
		}

		SetPivot(UIWidget.Pivot.Top);
	}
}
