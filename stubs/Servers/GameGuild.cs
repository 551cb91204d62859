// Stand-in for the game's servers: one guild, its public info and notice as the client's GuildInfo, its members and its guild match.
using System;
using System.Collections.Generic;

namespace Servers
{
	public class GameGuild
	{
		public readonly GuildInfo Info = new GuildInfo();
		public ulong MasterNo;
		public readonly List<ulong> Members = new List<ulong>();
		// Players who asked to join (a guild whose join type isn't AUTO), answered by its master.
		public readonly List<ulong> Requests = new List<ulong>();
		// Guild skill key to its level, and the members' grades other than MEMBER (the master's is MASTER).
		public readonly Dictionary<int, ushort> Skills = new Dictionary<int, ushort>();
		public readonly Dictionary<ulong, byte> Grades = new Dictionary<ulong, byte>();
		// The guild points each member's clears brought in.
		public readonly Dictionary<ulong, int> MemberPoints = new Dictionary<ulong, int>();
		// Its guild match: the map (continent, 0: none asked) and time key it asked for, queued until another guild asks
		// for the same and both are matched; at WarStart the battle (WarBattle) begins, with its points and kills and the members who entered.
		public int WarContinent, WarTime, WarPoint, WarKills;
		public GameGuild WarOpponent;
		public DateTime WarStart;
		public bool WarBattle;
		public readonly List<ulong> WarMembers = new List<ulong>();
	}
}
