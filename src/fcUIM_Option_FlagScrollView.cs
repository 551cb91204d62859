/*
 * Fills a scroll view with one row for each language type not listed as unsupported in the loaded
 * data, and passes label refreshes on to every row.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class fcUIM_Option_FlagScrollView : fcUIScrollView
{
	List<fcUIM_Option_FlagItem> _items = new List<fcUIM_Option_FlagItem>();
	
	public List<fcUIM_Option_FlagItem> p_items{get{return _items;} set{_items = value;}}
	
	public override void Init()
	{
		// Rows are built only once; later calls return early so items are not duplicated.
		if(_items.Count > 0) 
			return;
		
		_items.Clear();

		List<fcE_LANGUAGE_TYPE> list_langauge = new List<fcE_LANGUAGE_TYPE>();

		// Enum.GetValues returns members sorted by underlying value, so the rows follow that
		// order.
		Array arr = Enum.GetValues(typeof(fcE_LANGUAGE_TYPE)) as Array;
		for(int i =0; i  < arr.Length; ++i)
		{
			fcE_LANGUAGE_TYPE type = (fcE_LANGUAGE_TYPE)arr.GetValue(i);

			if(fcSingleton<fcDataManager>.Instance._other_data._not_supprt_language_list.Contains(type) == false)
			{
				list_langauge.Add(type);
			}
		}
		
		foreach(fcE_LANGUAGE_TYPE Data  in list_langauge)
		{
			fcUIM_Option_FlagItem item = AddItem<fcUIM_Option_FlagItem>("Option_Item");
			item.SetData(Data);
			_items.Add(item);
		}
		
		AfterDo(UIWidget.Pivot.Top);
	}

	public void UpdateLabel()
	{
		foreach(fcUIM_Option_FlagItem item in _items)
		{
			item.UpdateLabel();
		}
	}
}
