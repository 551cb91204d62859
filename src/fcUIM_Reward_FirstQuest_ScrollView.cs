/*
 * Lists the possible contents of a box item reward, using one fcUIM_Reward_FirstQuest_Item row for
 * each reward in each random group for the player's character type.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_Reward_FirstQuest_ScrollView : fcUIScrollView
{
	public void CreateItem(fcRewardData data)
	{
		// A reward that is not an Item, or an item that is not a use-box, returns before
		// DeleteItemAll, so the rows already in the list stay.
		if(data.type != fcE_REWARD_TYPE.Item)
			return;
		
		fcDataInfoItem dataInfoItem = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(data.value, fcE_DATAINFO_TYPE.Item);
		
		if(!dataInfoItem.p_is_use_box)
			return;
		
		DeleteItemAll();
		
		List<fcDataInfoRandomGroup> list = new List<fcDataInfoRandomGroup>();
		dataInfoItem.GetUseBoxItemList(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_character_type, ref list);
		
		foreach(fcDataInfoRandomGroup group in list)
		{
			List<fcRewardData> _dataList = new List<fcRewardData>();
			
			// If any group fails to give its rewards, the method returns at once, keeping the rows
			// added so far and skipping SetPivot.
			if(!group.GetRewardInfoList(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_character_type, ref _dataList))
				return;
			
			foreach(fcRewardData _data in _dataList)
			{
				fcUIM_Reward_FirstQuest_Item item = AddItem<fcUIM_Reward_FirstQuest_Item>("UIM_Reward_FirstQuest_Item");
				item.SetData(_data);
			}
		}
		
		SetPivot(UIWidget.Pivot.Top);
	}
}
