// Stand-in for the game's servers: one player (character) of an account, with its hero, items, skill stones and progress.
using System;
using System.Collections.Generic;

namespace Servers
{
	public class GamePlayer
	{
		public long AccountNo;
		public ulong PlayerNo;
		public string Name = "";
		public string Nation = "";
		public string Message = "";
		public ushort Level = 1;
		public uint Exp;
		public int Gold = 10000;
		public int Carat = 100;
		public short Stamina = 100;
		public short RaidStamina = 5;
		// Plays left today by fcE_DAILY_ACTIVITY_TYPE (each daily dungeon 3).
		public short[] DailyActivity = { 0, 0, 0, 3, 3, 3, 0, 0, 0, 0, 0, 0, 0, 0 };
		public ulong GuildNo;
		public ulong HeroNo;
		public ushort HeroKey;
		public ushort HeroLevel = 1;
		public uint HeroExp;
		public bool Sex;
		public byte MaxInvenSlot = 100;
		// All heroes of the player (the one in use included, its level kept in HeroLevel), the leader and the hero slots owned.
		public List<HeroInfo> Heroes = new List<HeroInfo>();
		public ulong LeaderNo;
		public byte HeroSlots = 3;
		public ushort WarehouseSlots = 20;
		// Player skill points: skill key -> points spent.
		public Dictionary<short, short> PlayerSkills = new Dictionary<short, short>();
		// Counted materials by fcE_CONTENTS_POINT_TYPE (reinforce stones: step n takes n).
		public int[] ContentsPoints = new int[5];
		public int FailedPurchases;
		public List<ItemProperty> Items = new List<ItemProperty>();
		public List<SkillInfo> Skills = new List<SkillInfo>();
		public List<uint> Tutorials = new List<uint>();
		public List<BattleRecordInfo> Records = new List<BattleRecordInfo>();
		public Dictionary<ushort, SkillDeckListInfo> Decks = new Dictionary<ushort, SkillDeckListInfo>();
		public List<QuestInfo> Quests = new List<QuestInfo>();
		public List<PresentInfo> Presents = new List<PresentInfo>();
		public List<ulong> Friends = new List<ulong>();
		// Players who asked this one to be friends.
		public List<ulong> FriendRequests = new List<ulong>();
		// Friend stamina: when this player last sent to each friend, the friends whose sending waits to be received, and the friend points.
		public Dictionary<ulong, DateTime> HelpSent = new Dictionary<ulong, DateTime>();
		public List<ulong> HelpFrom = new List<ulong>();
		public int FriendPoint;
		public int WorldBossPoint, DeathMatchRating;
		// Monthly attendance: days received and the day (yyyyMMdd) of the last one.
		public byte AttendanceCount;
		public int AttendanceDay;
		public Dictionary<ushort, RandomShopInfo> RandomShops = new Dictionary<ushort, RandomShopInfo>();
	}
}
