/*
 * Fills the chat channel list from the user config's channel names and manages which row is
 * highlighted. Init rebuilds every row, numbering each by position so the rows stripe, and gives
 * each row a reference back to this view. ResetSelect highlights the row whose label matches a
 * name and clears all others. CheckName tests whether a name is in the configured list.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIG_Channel_Scrollview : fcUIScrollView
{
	// Attribute
	List<string>	_channel_list		= new List<string>();

	// Property
	List<string>	p_channel_list
	{
		get
		{
			return fcSingleton<fcUserConfig>.Instance.p_chat_channel_list;
		}
	}

	public override void Init()
	{
		DeleteItemAll();

		int index = 0;

		for(int i = 0; i < p_channel_list.Count; ++i)
		{
			fcUIG_ChannelItem item = AddItem<fcUIG_ChannelItem>("ChannelListItem");
			// index rises in step with i, so each row gets its list position for striping.
			item.SetData(p_channel_list[i], index++);
			item.p_sv = this;
		};

		AfterDo(UIWidget.Pivot.Top);
	}

	public void ResetSelect(string name = "")
	{
		foreach (Transform child in _go_grid.transform)
		{
			fcUIG_ChannelItem item = child.gameObject.GetComponent<fcUIG_ChannelItem>();
			if(item == null) continue;


			// With the default empty name, every row is cleared unless its label text is empty.
			if(name == item.p_name) item.Select();
			else					item.ResetColor();
		}
	}

	public void SelectItem(int index)
	{
		// An index past the last child is ignored. Other rows keep their highlight state.
		if(index >= GetChildCount())
			return;

		fcUIG_ChannelItem item = GetChild<fcUIG_ChannelItem>(index);

		if(item == null)
			return;

		item.Select();
    }

	public bool CheckName(string name)
	{
		// Compares names exactly against the configured list, stopping at the first match.
		foreach(string buf in p_channel_list)
		{
			if(buf == name)
				return true;
		}
		return false;
	}
}
