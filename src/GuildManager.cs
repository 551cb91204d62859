/*
 * Provides four comparers for GuildMemberInfo lists, ordering by leader_hero_level or by
 * logout_time_seconds in either direction, built the same way as the BuddyInfo comparers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

internal class GuildMemberLevelSortComparer_Down : IComparer<GuildMemberInfo>
{
	public int Compare (GuildMemberInfo x, GuildMemberInfo y)
	{
        // Higher leader_hero_level sorts first; ties return 0.
        return x.leader_hero_level > y.leader_hero_level ? -1 : (x.leader_hero_level < y.leader_hero_level ? 1 : 0);
	}
}

internal class GuildMemberLevelSortComparer_Up : IComparer<GuildMemberInfo>
{
	public int Compare (GuildMemberInfo x, GuildMemberInfo y)
	{
        return x.leader_hero_level < y.leader_hero_level ? -1 : (x.leader_hero_level > y.leader_hero_level ? 1 : 0);
	}
}
internal class GuildMemberTimeSortComparer_Down : IComparer<GuildMemberInfo>
{
	public int Compare (GuildMemberInfo x, GuildMemberInfo y)
	{
        // Smaller logout_time_seconds comes first, so with 30 and 90 the member at 30 leads.
        return x.logout_time_seconds < y.logout_time_seconds ? -1 : (x.logout_time_seconds > y.logout_time_seconds ? 1 : 0);
	}
}

internal class GuildMemberTimeSortComparer_Up : IComparer<GuildMemberInfo>
{
	public int Compare (GuildMemberInfo x, GuildMemberInfo y)
	{
        // Reverse of the comparer above: larger logout_time_seconds comes first.
        return x.logout_time_seconds > y.logout_time_seconds ? -1 : (x.logout_time_seconds < y.logout_time_seconds ? 1 : 0);
	}
}
