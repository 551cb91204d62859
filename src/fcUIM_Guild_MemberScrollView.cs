using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Member list of the guild info tab (grade first, then hero level); also shows the join requests.
/// </summary>
public class fcUIM_Guild_MemberScrollView : fcUIScrollView
{
	const string _item_prefab = "UIM_Guild_MemberItem";

	public void SetMemberList(List<GuildMemberInfo> list)
	{
		DeleteItemAll();
		List<GuildMemberInfo> sorted = new List<GuildMemberInfo>(list);
		GuildMemberLevelSortComparer_Down by_level = new GuildMemberLevelSortComparer_Down();
		sorted.Sort((x, y) => x.grade != y.grade ? y.grade.CompareTo(x.grade) : by_level.Compare(x, y));
		foreach (GuildMemberInfo member in sorted)
		{
			AddItem<fcUIM_Guild_MemberItem>(_item_prefab).SetData(member);
		}
		AfterDo();
	}

	/// <summary>
	/// A member who joined while the list is open.
	/// </summary>
	public void AddMember(GuildMemberInfo member)
	{
		AddItem<fcUIM_Guild_MemberItem>(_item_prefab).SetData(member);
		Reposition();
	}

	public void SetRequestList(List<GuildRequestsToJoin> list)
	{
		DeleteItemAll();
		foreach (GuildRequestsToJoin request in list)
		{
			AddItem<fcUIM_Guild_MemberItem>(_item_prefab).SetRequest(request);
		}
		AfterDo();
	}
}
