/*
 * Fills a scrolling list with the hero's skills of one skill-stone type and keeps the list's
 * selection and deck markers in sync. Init adds one fcUIM_SkillItem per skill and passes each one
 * its data. UpdateDeckSelect, ResetSelect, OnClickByIndex and GetIndex then reach those entries by
 * child index.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_SkillItem_ScrollView : fcUIScrollView
{
	#region public Method
	public void Init(fcE_ITEM_SKILLSTONE_TYPE type, fcE_DECK_TYPE deck_type)
	{
		List<fcSkill> list = new List<fcSkill>();

        foreach (fcSkill item in fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.p_skill_list.Values)
        {
            // Skills with no grade are left out.
            if (item.p_data_skill._item_skillstone_type == type && item.p_skill_grade != (int)fcE_SKILL_GRADE.None)
            {
                var skill_data = item;

                // When the selected mission applies PVP skills and a PVP version exists for the
                // same key, that version is listed instead. Otherwise the normal skill is kept.
                if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data != null)
                {
                    if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._is_apply_pvp_skill)
                    {
                        var pvp_skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindPVPSkill(item.p_data_skill._key);
                        if(pvp_skill != null)
                        {
                            skill_data = pvp_skill;
                        }
                    }
                }

                list.Add(skill_data);
            }
        }

        // Sorting happens before the entries are created, so a child index matches a position in
        // the sorted list.
        list.Sort(fcUIM_HeroInfo_Scene_SkillStone.AngelStoneSort);

        int item_index = 1;

        fcUIM_SkillItem script = null;
		foreach(var skill in list)
		{
            script = AddItem<fcUIM_SkillItem>("SkillItem");
            // The numbering starts at 1, giving "SkillItem1", "SkillItem2" and so on. These names
            // are also the event names each entry registers.
            script.gameObject.name = "SkillItem" + item_index++;

            fcSkillItemInfo skill_info = new fcSkillItemInfo();
            skill_info.info = skill;
            skill_info.type = deck_type;

            script.SetData(skill_info);
		}

		SetPivot(UIWidget.Pivot.TopLeft);
	}

	public void UpdateDeckSelect(List<fcSkillSlotInfo> list)
	{
		Transform grid = p_go_grid.transform;
		if (grid != null)
		{
			for (var i = 0; i < grid.childCount; i++)
			{
				fcUIM_SkillItem script = GetChild<fcUIM_SkillItem>(i);
				if (script != null)
				{
					script.DeckSelected(list);
				}
			}
		}
	}

	/// <summary>
	/// Marks only the entry whose key equals the given key and clears the rest. With the default 0,
	/// no entry is marked unless a skill's key is 0.
	/// </summary>
	public void ResetSelect(int key = 0)
	{
		Transform grid = p_go_grid.transform;
		if (grid != null)
		{
			for (int i = 0; i < grid.childCount; i++)
			{
				fcUIM_SkillItem script = GetChild<fcUIM_SkillItem>(i);
				if (script != null)
				{
					if (script.p_key == key)
					{
						script.Select(true);
					}
					else
					{
						script.Select(false);
					}
				}
			}
		}
	}

	public void OnClickByIndex(int index)
	{
		Transform grid = p_go_grid.transform;
		// An index equal to or past the child count is ignored. A valid index behaves like the
		// user tapping that entry.
		if (grid != null && grid.childCount > index)
		{
			fcUIM_SkillItem script = GetChild<fcUIM_SkillItem>(index);
			if (script != null)
			{
				script.OnClick();
			}
		}
	}

	/// <summary>
	/// Returns the child position of the entry with the given key, or -1 when no entry has it.
	/// </summary>
	public int GetIndex(int key)
	{
		int child_count = GetChildCount();
		for (int i = 0; i < child_count; i++)
		{
			fcUIM_SkillItem script = GetChild<fcUIM_SkillItem>(i);
			if (script.p_key == key)
				return i;
		}

		return -1;
	}
	#endregion
}
