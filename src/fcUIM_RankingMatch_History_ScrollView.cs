/*
 * Rebuilds the history list by clearing all rows, adding one row per entry in list order with its
 * data set, then laying the rows out from the top pivot.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_RankingMatch_History_ScrollView : fcUIScrollView {	

	public void CreateItem(List<RankingMatchHistoryInfo> list)
	{
		DeleteItemAll();

		foreach(RankingMatchHistoryInfo data in list)
		{
			fcUIM_RankingMatch_History_Item item = AddItem<fcUIM_RankingMatch_History_Item>("UIM_RankingMatch_HistoryItem");
			item.SetData(data);
		}

		AfterDo(UIWidget.Pivot.Top);
	}

}
