/*
 * Rebuilds the mileage reward list: it clears the old rows, adds one row for each entry of the
 * carat purchase reward point list in that list's order, then lays the rows out from the top.
 */
using System.Collections.Generic;
using UnityEngine;
using Fundamental;

public class fcUIM_Shop_MileageScrollView : fcUIScrollView
{
	// ----------------------------------------------------
	public fcUIM_Shop_MileageScrollView()
	{
	}

	// ----------------------------------------------------
	public void CreateItem()
	{
		DeleteItemAll();
		foreach( KeyValuePair<int, int> reward_point in fcSingleton<fcDataManager>.Instance._other_data.p_buy_carat_reward_point_list )
		{
			fcUIM_Shop_Mileage_Item item = this.AddItem<fcUIM_Shop_Mileage_Item>( "UIM_Mileage_RewardItem" );
			item.SetData( reward_point );
		}

		AfterDo( UIWidget.Pivot.Top );
	}
}
