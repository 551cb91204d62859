/*
 * Orders guild members by leader_hero_level, highest first: x higher returns -1, x lower returns
 * 1, and equal levels return 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

internal class LevelSortComparer : IComparer<GuildMemberInfo>
{
    public int Compare(GuildMemberInfo x, GuildMemberInfo y)
    {
        if (x.leader_hero_level > y.leader_hero_level)
            return -1;
        if (x.leader_hero_level < y.leader_hero_level)
            return 1;
        return 0;
    }
}
