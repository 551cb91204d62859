/*
 * Rebuilds the member list: clears old rows, adds one item per member, then calls AfterDo; null or
 * empty input leaves it empty and skips AfterDo.
 */
using UnityEngine;

public class fcUIM_GuildMatch_MemberList_Scrollview : fcUIScrollView
{
	public void CreateMemberList(GuildWarMember[] members)
	{
		DeleteItemAll();
		if(members == null || members.Length <= 0) return;

		foreach(GuildWarMember member in members)
		{
			fcUIM_GuildMatch_MemberListWindow_Item item = AddItem<fcUIM_GuildMatch_MemberListWindow_Item>("UIM_GuildMatch_Member_Item");
			item.SetData(member);
		}
		
		AfterDo();
	}
}
