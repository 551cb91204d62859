// Stand-in for the game's servers: the small state the stand-in answers from (accounts' players, heroes, items, ...); Add* are test hooks.
using System;
using System.Collections.Generic;

namespace Servers
{
	public class GameState
	{
		public readonly List<GamePlayer> Players = new List<GamePlayer>();
		public readonly List<GameGuild> Guilds = new List<GameGuild>();
		public readonly List<GameParty> Parties = new List<GameParty>();
		// The simple battle: one monster (a character data key) that each attack hits for HeroDamage (a skill costs SkillMana and puts the abnormal SkillAbnormal on it for SkillAbnormalTime) and that hits back for its data's attack (the hero has Potions that heal it full); clearing it gives the mission row's gold and exp; a mission skip gives them too.
		public int MonsterKey = 101, MonsterHp = 100, HeroDamage = 40, SkillMana = 10, SkillAbnormal = 1, Potions = 3;
		public float SkillAbnormalTime = 2f;
		// Seconds of a battle zone that still give rewards.
		public float BattleZoneRewardTime = 600f;
		// Seconds a guild match's battle lasts from its run (the data's GuildMatchPlayTime minutes, the client's clock).
		public float GuildMatchPlayTime = GameServer._DataInt("GuildMatchPlayTime") * 60f;
		// Seconds from a guild match made for no set hour (time key 0) to its battle (the data's GuildMatchWaitTime minutes).
		public float GuildMatchWaitTime = GameServer._DataInt("GuildMatchWaitTime") * 60f;
		// What the battle tutorial's boss takes off the hero's hp each second it swings.
		public int BossDamage = 250;
		// Carats a hero slot and ten item (inventory or warehouse) slots cost.
		public int HeroSlotCost = 200, ItemSlotCost = 50;
		// Gold a player-skill reset costs.
		public int SkillResetGold = 100;
		public byte MaxSkillGrade = 6;
		// Equipment reinforce: the highest step.
		public byte MaxReinforce = 10;
		// Skill stone points and gold each grade (1..6) takes, as the SkillstoneReinforceAndGradeUpgradeGoldCost data rows.
		public int[] SkillGradePoints = { 10, 20, 40, 80, 160, 320 }, SkillGradeGold = { 100, 200, 400, 800, 1600, 3200 };
		ulong _next_no = 1000;

		public ulong NextNo()
		{
			lock (this)
				return _next_no++;
		}

		// Equipment, artifacts and avatars each have their own slots 1..n; told apart by the data's key ranges (below 600, 600-649, 650-699).
		public static int ItemKind(ushort key)
		{
			return key < 600 ? 0 : key < 650 ? 1 : 2;
		}

		public GamePlayer AddPlayer(long account_no, string name, string nation = "")
		{
			GamePlayer player = new GamePlayer { AccountNo = account_no, PlayerNo = NextNo(), Name = name, Nation = nation };
			lock (this)
				Players.Add(player);
			return player;
		}

		// tutorial_done adds tutorial key 1, which skips the tutorial and lets the client connect chat.
		public GamePlayer AddHero(GamePlayer player, ushort hero_key, bool sex = false, bool tutorial_done = true)
		{
			HeroInfo hero = new HeroInfo { hero_no = NextNo(), hero_key = hero_key, level = 1, sex = sex };
			lock (this)
				player.Heroes.Add(hero);
			if (player.LeaderNo == 0)
				player.LeaderNo = hero.hero_no;
			UseHero(player, hero);
			if (tutorial_done && !player.Tutorials.Contains(1))
				player.Tutorials.Add(1);
			return player;
		}

		// Makes the hero the one in use; the level of the one left is kept in its entry, its exp in HeroExps.
		public void UseHero(GamePlayer player, HeroInfo hero)
		{
			HeroInfo old = player.Heroes.Find(h => h.hero_no == player.HeroNo);
			uint exp;
			if (old != null)
			{
				old.level = player.HeroLevel;
				player.HeroExps[old.hero_no] = player.HeroExp;
			}
			player.HeroNo = hero.hero_no;
			player.HeroKey = (ushort)hero.hero_key;
			player.HeroLevel = hero.level;
			player.HeroExp = player.HeroExps.TryGetValue(hero.hero_no, out exp) ? exp : 0;
			player.Sex = hero.sex;
		}

		// The item goes to the inventory of the hero in use (hero_no 0 is the shared warehouse).
		public ItemProperty AddItem(GamePlayer player, ushort key, uint count = 1)
		{
			ItemProperty item = new ItemProperty { no = NextNo(), key = key, stack_count = count, hero_no = player.HeroNo };
			lock (this)
				player.Items.Add(item);
			return item;
		}

		public SkillInfo AddSkill(GamePlayer player, int skill_key, ushort level = 1)
		{
			SkillInfo skill = new SkillInfo { skill_key = skill_key, level = level };
			lock (this)
				player.Skills.Add(skill);
			return skill;
		}

		public QuestInfo AddQuest(GamePlayer player, int key, int count = 0, int status = 0)
		{
			QuestInfo quest = new QuestInfo { key = key, count = count, status = status };
			lock (this)
				player.Quests.Add(quest);
			return quest;
		}

		// Mail: attach_type is an fcE_REWARD_TYPE (Gold, Carat*, Item with attach_value = item key).
		public PresentInfo AddPresent(GamePlayer player, fcE_REWARD_TYPE attach_type, int attach_value, int attach_count, string sender = "")
		{
			PresentInfo present = new PresentInfo { no = NextNo(), attach_type = (byte)attach_type, attach_value = attach_value, attach_count = attach_count,
				expire_time = 7 * 24 * 3600, sender_name = GameAck.Chars(sender, 13) };
			lock (this)
				player.Presents.Add(present);
			return present;
		}

		public void AddFriend(GamePlayer a, GamePlayer b)
		{
			lock (this)
			{
				a.Friends.Add(b.PlayerNo);
				b.Friends.Add(a.PlayerNo);
			}
		}

		public GameGuild AddGuild(GamePlayer master, string name, byte join_type = 0, string introduction = "")
		{
			GameGuild guild = new GameGuild { MasterNo = master.PlayerNo };
			GuildPublicInfo info = guild.Info.public_info;
			info.no = (long)NextNo();
			info.name = GameAck.Chars(name, 19);
			info.master_name = GameAck.Chars(master.Name, 13);
			info.join_info.join_type = join_type;
			info.introduction = GameAck.Chars(introduction, 101);
			info.nation_code = GameAck.Chars(master.Nation, 11);
			info.level = 1;
			lock (this)
				Guilds.Add(guild);
			JoinGuild(guild, master);
			return guild;
		}

		public void JoinGuild(GameGuild guild, GamePlayer player)
		{
			lock (this)
			{
				guild.Members.Add(player.PlayerNo);
				guild.Info.public_info.member_count = (byte)guild.Members.Count;
				player.GuildNo = (ulong)guild.Info.public_info.no;
			}
		}

		public GameGuild FindGuild(ulong guild_no)
		{
			lock (this)
				return Guilds.Find(g => (ulong)g.Info.public_info.no == guild_no);
		}

		public GamePlayer FindPlayer(ulong player_no)
		{
			lock (this)
				return Players.Find(p => p.PlayerNo == player_no);
		}

		public GamePlayer FindPlayer(string name)
		{
			lock (this)
				return Players.Find(p => p.Name == name);
		}

		public List<GamePlayer> PlayersOf(long account_no)
		{
			lock (this)
				return Players.FindAll(p => p.AccountNo == account_no);
		}
	}
}
