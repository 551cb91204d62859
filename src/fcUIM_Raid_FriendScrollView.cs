/*
 * Scroll list of friend rows for the raid friend window that keeps track of one selected row.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_Raid_FriendScrollView : fcUIScrollView
{
    fcUIM_Raid_FriendItem _select_item;
    List<fcUIM_Raid_FriendItem> _items = new List<fcUIM_Raid_FriendItem>();

    /// <summary>
    /// Rebuilds from scratch: old items are deleted and _items is cleared, then one row per friend
    /// is added and the list is laid out from the top.
    /// </summary>
    public void CreateFriendList(List<BuddyInfo> friend_list)
    {
        this.DeleteItemAll();
		_items.Clear();
        for (int i = 0; i < friend_list.Count; ++i )
        {
            fcUIM_Raid_FriendItem item = AddItem<fcUIM_Raid_FriendItem>("UIM_Raid_FriendItem");
            item.SetData(friend_list[i]);
			if(!_items.Contains(item))
				_items.Add(item);
        }

        AfterDo(UIWidget.Pivot.Top);
    }

    /// <summary>
    /// Passing null only clears the old highlight; a non-null row is highlighted and its name is
    /// sent to the window's input.
    /// </summary>
    public void SelectMember(fcUIM_Raid_FriendItem item)
    {
        if (_select_item != null)
            _select_item.go_select.SetActive(false);

        _select_item = item;
        if (_select_item != null)
        {
            _select_item.go_select.SetActive(true);
			fcSingleton<fcUIManager>.Instance.p_raid_ui.p_friend.InputName(item.p_name);
        }
    }
}
