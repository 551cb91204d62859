/*
 * Lists raid open info in rotation starting after the current index. Keys above index are added in
 * order, keys below are held and appended afterwards, and the current index is skipped. For
 * example, with 5 entries and index 3 the order is 4, 5, 1, 2, numbered 1 to 4. The last row added
 * loses its next arrow.
 */
using UnityEngine;

public class fcUIM_Raid_Info_ScrollView : fcUIScrollView 
{
	public void Init(int index)
	{
		int count = 1;
		System.Collections.Generic.List <fcIntParams> tempList = new System.Collections.Generic.List<fcIntParams>();

		fcUIM_Raid_Info_Item raid_item = null;
		// Keys are read as 1 to Count, so a key missing from that range is skipped by TryGetValue.
		for (int i = 1; i < fcSingleton<fcDataManager>.Instance._other_data._raid_open_info.Count + 1; i++)
		{
			fcIntParams param = null;
			if (fcSingleton<fcDataManager>.Instance._other_data._raid_open_info.TryGetValue(i, out param))
			{
				if (i > index)
				{
					raid_item = AddItem<fcUIM_Raid_Info_Item>("RaidInfoItem");
					raid_item.SetData(param, count++);
				}
				else if(i < index)
				{
					tempList.Add(param);
				}
			}
		}

		foreach(fcIntParams param in tempList)
		{
			raid_item = AddItem<fcUIM_Raid_Info_Item>("RaidInfoItem");
			raid_item.SetData(param, count++);
		}

		if (raid_item != null)
		{
			raid_item.LastItemInit();
		}

		SetPivot(UIWidget.Pivot.Left, 0);
	}
}
