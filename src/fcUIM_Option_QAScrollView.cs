/*
 * Each Init clears the scroll view, adds one Log_Item entry for each game-tip title in the
 * dictionary's key order, and pins the layout to the top.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_Option_QAScrollView : fcUIScrollView 
{
	#region
	List<fcUIM_Option_QAItem> _items = new List<fcUIM_Option_QAItem>();
	#endregion
	
	
	#region Init Method
	public override void Init()
	{
		DeleteItemAll();
		
		foreach (string title in fcSingleton<fcDataManager>.Instance._other_data.p_option_game_tip.Keys)
		{
			fcUIM_Option_QAItem owner = AddItem<fcUIM_Option_QAItem>("Log_Item");
			owner.SetData(title);
			_items.Add(owner);
		}
		
		SetPivot(UIWidget.Pivot.Top);
	}
	#endregion
}
