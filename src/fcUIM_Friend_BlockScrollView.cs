/*
 * Scroll view that rebuilds the block list from the names in fcUserConfig.
 */
using UnityEngine;
using System;

public class fcUIM_Friend_BlockScrollView : fcUIScrollView
{
    public fcUIM_Friend_BlockScrollView()
    {
    }

    public void AddItemList()
    {
        // Clearing first keeps repeated calls from duplicating entries.
        DeleteItemAll();

        foreach (string strName in fcSingleton<fcUserConfig>.Instance.p_block_name_list)
        {
            fcUIM_Friend_Block_Item item = AddItem<fcUIM_Friend_Block_Item>("UIM_Friend_Block_Item");
            item.SetData(strName);
        }

        // The empty-list label is reached through the UI manager's friend UI, so that UI and its
        // block part must exist.
        if (fcSingleton<fcUserConfig>.Instance.p_block_name_list.Count <= 0)
            fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_block.p_go_desc_label.SetActive(true);
        else
            fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_block.p_go_desc_label.SetActive(false);

        AfterDo(UIWidget.Pivot.Top);
    }
}
