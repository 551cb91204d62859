using UnityEngine;

/// <summary>
/// Guild list rows from the paged list / search replies: a first page clears the rows, and the last
/// guild's number is kept for the next detailed-search page.
/// </summary>
public class fcUIM_Guild_GuildList_ScrollView : fcUIScrollView
{
	public void AddItemList(fcPacket_GetGuildListAck ack)
	{
		_AddItems(ack.start, ack.end, ack.guild_count, ack.guild_public_infos);
	}

	public void AddItemList(fcPacket_SearchGuildAck ack)
	{
		_AddItems(ack.start, ack.end, ack.guild_count, ack.guild_public_infos);
	}

	public void AddItemList(fcPacket_SearchGuildAdvancedAck ack)
	{
		_AddItems(ack.start, ack.end, ack.guild_count, ack.guild_public_infos);
	}

	void _AddItems(bool start, bool end, int count, GuildPublicInfo[] infos)
	{
		if (start)
		{
			DeleteItemAll();
		}
		for (int i = 0; i < count; ++i)
		{
			fcUIM_Guild_GuildList_Item item = AddItem<fcUIM_Guild_GuildList_Item>("UIM_Guild_GuildList_Item");
			item.SetData(infos[i]);
			fcSingleton<fcUIManager>.Instance.p_guild_list_ui.p_last_guild_no = (ulong)infos[i].no;
		}
		if (end)
		{
			AfterDo();
		}
	}
}
