/*
 * Fills one skill tab's scroll view: it reads that title's skill keys from the player skill
 * screen, looks up each skill's data, sorts by _sort and creates one item per skill. Each item is
 * registered in the screen's p_skill_item_info so point changes can refresh it. The first item's
 * size then drives the two-column layout in SortItem.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class fcUIM_PlayerSkill_SkillItem : fcUIM_PlayerSkill_SortItem
{
    int _item_size_width = 0;
    int _item_size_height = 0;

	
	
    // 스킬 아이템 초기화
    public void Init(fcE_PLAYERSKILL_TITLE title)
    {
		
        List<fcDataInfoPlayerSkill> skill_key_info = new List<fcDataInfoPlayerSkill>();
        // Depends on p_player_skill_info already holding this title, which the screen builds in
        // Awake.
        foreach (int skill_key in fcSingleton<fcUIManager>.Instance.p_playerskill_ui.p_player_skill_info[title].Keys)
        {
            fcDataInfoPlayerSkill data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoPlayerSkill>(skill_key, fcE_DATAINFO_TYPE.PlayerSkill);
            skill_key_info.Add(data);
        }

        // List.Sort is not stable, so skills with equal _sort may appear in any order.
        skill_key_info.Sort(new System.Comparison<fcDataInfoPlayerSkill>(
          (x, y) => {
              if (x._sort < y._sort)
                  return -1;
              if (x._sort > y._sort)
                  return 1;
              return 0; // 우선순위가 같을때 그 다음 정렬(여기선 없음)
          }
          ));

        foreach (fcDataInfoPlayerSkill data in skill_key_info)
        {
            fcUIM_PlayerSkill_Item item = AddItem<fcUIM_PlayerSkill_Item>("PlayerSkill_Skill_Item");
            item.SetData(title, data);

            // SkillPoint에 추가
            if (!fcSingleton<fcUIManager>.Instance.p_playerskill_ui.p_skill_item_info.ContainsKey(title))
            {
                List<fcUIM_PlayerSkill_Item> item_list = new List<fcUIM_PlayerSkill_Item>();
                item_list.Add(item);
                fcSingleton<fcUIManager>.Instance.p_playerskill_ui.p_skill_item_info.Add(title, item_list);
            }
            else
            {
                fcSingleton<fcUIManager>.Instance.p_playerskill_ui.p_skill_item_info[title].Add(item);
            }

            // All items are taken to share the first item's size.
            if (_item_size_width == 0 || _item_size_height == 0)
            {
                _item_size_width = item.p_size_width;
                _item_size_height = item.p_size_height;
            }
        }

        SortItem(_item_size_width, _item_size_height);
    }
}
