// Stand-in for the game's servers: one raid party (up to 3 players) and the content map it was made for.
using System;
using System.Collections.Generic;

namespace Servers
{
	public class GameParty
	{
		public ulong No;
		public int MapKey;
		public readonly List<RaidPartyPlayerInfo> Members = new List<RaidPartyPlayerInfo>();
	}
}
