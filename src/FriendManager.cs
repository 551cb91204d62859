/*
 * Provides four comparers for sorting BuddyInfo lists: two order by level and two by
 * last_logout_time, each pair giving opposite directions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

internal class FriendLevelSortComparer_Down : IComparer<BuddyInfo>
{
	/// <summary>
	/// Higher level sorts first; equal levels return 0, so List.Sort may reorder ties.
	/// </summary>
	public int Compare (BuddyInfo x, BuddyInfo y)
	{
        return x.level > y.level ? -1 : (x.level < y.level ? 1 : 0);
	}
}

internal class FriendLevelSortComparer_Up : IComparer<BuddyInfo>
{
	public int Compare (BuddyInfo x, BuddyInfo y)
	{
        return x.level < y.level ? -1 : (x.level > y.level ? 1 : 0);
	}
}
internal class FriendTimeSortComparer_Down : IComparer<BuddyInfo>
{
	public int Compare (BuddyInfo x, BuddyInfo y)
	{
        // Smaller last_logout_time sorts first, e.g. 100 before 200.
        return x.last_logout_time < y.last_logout_time ? -1 : (x.last_logout_time > y.last_logout_time ? 1 : 0);
	}
}

internal class FriendTimeSortComparer_Up : IComparer<BuddyInfo>
{
	public int Compare (BuddyInfo x, BuddyInfo y)
	{
        return x.last_logout_time > y.last_logout_time ? -1 : (x.last_logout_time < y.last_logout_time ? 1 : 0);
	}
}
