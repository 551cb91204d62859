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
		public int SkipSlots;
		public short RaidStamina = 5;
		// The other modes' stamina by fcE_STAMINA_TYPE (Normal and Raid are the fields above): battle zone 5, endless dungeon 3, ranking match 5, as the MissionInfo rows.
		public short[] ModeStamina = { 0, 0, 5, 0, 3, 0, 0, 5 };
		// When each timed stamina last got a point, or was last read full (its recovery counts from there; GameServer._Recover).
		public Dictionary<fcE_STAMINA_TYPE, DateTime> StaminaTimes = new Dictionary<fcE_STAMINA_TYPE, DateTime>();
		// Plays left today by fcE_DAILY_ACTIVITY_TYPE (the world boss, each daily dungeon and the death match 3).
		public short[] DailyActivity = { 3, 0, 0, 3, 3, 3, 3, 0, 0, 0, 0, 0, 0, 0 };
		public ulong GuildNo;
		public ulong HeroNo;
		public ushort HeroKey;
		public ushort HeroLevel = 1;
		public uint HeroExp;
		public bool Sex;
		public byte MaxInvenSlot = 100;
		// All heroes of the player (the one in use included, its level kept in HeroLevel), the leader and the hero slots owned.
		public List<HeroInfo> Heroes = new List<HeroInfo>();
		// The exp of the heroes not in use (HeroInfo has no exp field), by hero no.
		public Dictionary<ulong, uint> HeroExps = new Dictionary<ulong, uint>();
		public ulong LeaderNo;
		public byte HeroSlots = 3;
		public ushort WarehouseSlots = 20;
		// Player skill points: skill key -> points spent.
		public Dictionary<short, short> PlayerSkills = new Dictionary<short, short>();
		// Counted materials by fcE_CONTENTS_POINT_TYPE (reinforce stones: step n takes n).
		public int[] ContentsPoints = new int[5];
		public int FailedPurchases;
		// The day (yyyyMMdd) of the purchases counted by fcE_VIP_CONTENTS_TYPE (a stamina refill in its type's right).
		public int PurchaseDay;
		public int[] Purchases = new int[(int)fcE_VIP_CONTENTS_TYPE.PacketCount];
		public List<ItemProperty> Items = new List<ItemProperty>();
		public List<SkillInfo> Skills = new List<SkillInfo>();
		public List<uint> Tutorials = new List<uint>();
		public List<BattleRecordInfo> Records = new List<BattleRecordInfo>();
		public Dictionary<ushort, SkillDeckListInfo> Decks = new Dictionary<ushort, SkillDeckListInfo>();
		public List<QuestInfo> Quests = new List<QuestInfo>();
		public List<PresentInfo> Presents = new List<PresentInfo>();
		public List<ulong> Friends = new List<ulong>();
		// Listed as logged in without a client of its own: a second player the stand-in plays (its party bot answers for it).
		public bool Online;
		// Players who asked this one to be friends.
		public List<ulong> FriendRequests = new List<ulong>();
		// Friend stamina: when this player last sent to each friend, the friends whose sending waits to be received, and the friend points.
		public Dictionary<ulong, DateTime> HelpSent = new Dictionary<ulong, DateTime>();
		public List<ulong> HelpFrom = new List<ulong>();
		// The friend points are the BuddyPoint contents point (the one the client shows).
		public int FriendPoint { get { return ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.BuddyPoint]; } set { ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.BuddyPoint] = value; } }
		public int WorldBossPoint, DeathMatchRating;
		// The ranking-match rank (0: not ranked yet) and its battles, the latest first.
		public int RankingRank;
		public List<RankingMatchHistoryInfo> RankingHistory = new List<RankingMatchHistoryInfo>();
		// The highest world boss step cleared (the next battle fights the step after it) and whether its rank reward was taken.
		public ushort WorldBossStep;
		public bool WorldBossRewarded;
		// The highest endless dungeon floor cleared (a mission index) and the seconds its clear took.
		public ushort EndlessStep;
		public uint EndlessClearTime;
		// Monthly attendance: days received and the day (yyyyMMdd) of the last one.
		public byte AttendanceCount;
		public int AttendanceDay;
		// New-player attendance: its #Attendance table (0: not a new player; set by a test, e.g. the data's AttendanceNewUserKey), days paid and the day of the last one.
		public int NewAttendanceTable, NewAttendanceCount, NewAttendanceDay;
		public Dictionary<ushort, RandomShopInfo> RandomShops = new Dictionary<ushort, RandomShopInfo>();
	}
}
