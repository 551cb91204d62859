/*
 * Builds reward rows for the player's continent, sorted by ascending _step.
 */
using UnityEngine;

public class fcUIM_GuildMatch_Reward_Scrollview : fcUIScrollView
{
	public void Create()
	{
		DeleteItemAll();

		System.Collections.Generic.List<fcOtherData.fcGuildMatchHeroKillReward> list;
		// With no entry for the continent the list stays empty and AfterDo is skipped.
		if(!fcDataManager.Instance._other_data.p_guildmatch_herokill_reward_info.TryGetValue(fcPlayerInfo.Instance.p_guild_info._continent_key, out list))return ;
		// List.Sort works in place, so the stored list itself ends up sorted.
		list.Sort((x,y)=>
		{
			if(x._step<y._step)
				return -1;
			else if(x._step>y._step)
				return 1;
			else 
				return 0;
		});
		foreach(fcOtherData.fcGuildMatchHeroKillReward d in list)
		{
			fcUIM_GuildMatch_Reward_Item item = AddItem<fcUIM_GuildMatch_Reward_Item>("UIM_GuildMatch_Reward_Item");

			item.SetData(d);
		}

		AfterDo();
	}
}
