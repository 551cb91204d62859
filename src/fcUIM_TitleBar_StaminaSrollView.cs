/*
 * Keeps title-bar stamina rows keyed by type. A call rebuilds every row when the list is empty or
 * already holds the given type, and otherwise only refreshes existing labels. A rebuild always
 * leaves out the type passed in.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_TitleBar_StaminaSrollView : fcUIScrollView
{
	private Dictionary<fcE_STAMINA_TYPE , fcUIM_TitleBar_StaminaItem> _now_list = 
		new Dictionary<fcE_STAMINA_TYPE, fcUIM_TitleBar_StaminaItem>();

	public void CreateStaminaItem(fcE_STAMINA_TYPE type)
	{
		// For example, after a first call with Raid, which leaves Raid out, a second call with
		// Raid only refreshes the labels. A call with any type already shown rebuilds the list
		// without that type.
		if(_now_list.ContainsKey(type) || _now_list.Count <= 0)
		{
			DeleteItemAll();
			_now_list.Clear();

			System.Array datas = System.Enum.GetValues(typeof(fcE_STAMINA_TYPE));
			foreach (fcE_STAMINA_TYPE data in datas)
			{
				if(data.ToString().Contains("Count"))
					continue;

				if(data == fcE_STAMINA_TYPE.Normal)
					continue;

				if(data == fcE_STAMINA_TYPE.RankingMatch && fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.RankingMatch) == false)
					continue;

				// Apart from WorldBoss and DeathMatch, only enum values below 8 get a row.
				if(data != fcE_STAMINA_TYPE.WorldBoss && data != fcE_STAMINA_TYPE.DeathMatch && (int)data >= 8)
					continue;

				if(type == data)
					continue;

				if(data == fcE_STAMINA_TYPE.NonePVPZone && fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.NonePVPZone) == false)
					continue;

                if(data == fcE_STAMINA_TYPE.GuildMatch && fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no <= 0)
                    continue;

				fcUIM_TitleBar_StaminaItem item = AddItem<fcUIM_TitleBar_StaminaItem>("UIM_TitleBar_StminaItem");
				item.SetData(data);

				_now_list.Add(data, item);
			}
		}
		else
		{
			foreach(fcUIM_TitleBar_StaminaItem item in _now_list.Values)
			{
				item.UpdateLabel();
			}
		}

		AfterDo(UIWidget.Pivot.Top);
	}
}
