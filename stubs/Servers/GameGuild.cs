// Stand-in for the game's servers: one guild, its public info and notice as the client's GuildInfo, and its members.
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
	}
}
