using System.Collections.Generic;

/// <summary>
/// Guild members by accumulated guild points, highest first.
/// </summary>
internal class GuildMemberPoint : IComparer<GuildMemberInfo>
{
	public int Compare(GuildMemberInfo x, GuildMemberInfo y)
	{
		return y.guild_point_accumulate.CompareTo(x.guild_point_accumulate);
	}
}
