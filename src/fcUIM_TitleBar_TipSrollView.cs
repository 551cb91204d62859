/*
 * Rebuilds the recommended-skill rows. It adds an item for each non-null entry that matches the
 * hero's character type and is either marked drop-show or already owned, then lays the rows out
 * from the left.
 */
using System.Collections.Generic;

public class fcUIM_TitleBar_TipSrollView : fcUIScrollView
{
	
	public void CreateItem(List<fcDataInfoSkill> skill_list)
	{
		DeleteItemAll();

		foreach (fcDataInfoSkill data in skill_list)
		{
			if(data == null)
				continue;

			if(data._character_type != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type)
				continue;

			if(data.p_is_drop_show == false && fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(data._key) == null)
				continue;

			fcUIM_TitleBar_TipItem item = AddItem<fcUIM_TitleBar_TipItem>("UIM_TitleBar_RecommendSkill_Item");
			item.SetData(data);
		}
		AfterDo(UIWidget.Pivot.Left);
	}
}
