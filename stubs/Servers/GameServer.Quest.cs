// Stand-in for the game's servers: quest progress. A request served adds to the player's quests of its QuestType (each #Quest row counts on its own); at the
// row's QuestValue the quest is complete (SetCompleteQuestAck) and waits for the client's claim. A quest of a day, week or month (its ResetTime) starts again
// in the next one; a completed daily or weekly quest counts toward the rows of its weekly and monthly QuestComplete types.
using System;
using System.Collections.Generic;

namespace Servers
{
	public partial class GameServer
	{
		// Adds count to the player's running quests of that type (GetHeroLevel counts the level reached).
		void _Quest(GamePlayer p, fcE_QUEST_TYPE type, int count = 1)
		{
			foreach (Dictionary<string, string> row in GameData.Rows("Quest").FindAll(x => x["QuestType"] == type.ToString() && x["Active"] == "1"))
			{
				QuestInfo quest = _QuestOf(p, row);
				if (quest.status != (int)fcE_QUEST_STATUS.Run)
					continue;
				lock (State)
					quest.count = type == fcE_QUEST_TYPE.GetHeroLevel ? Math.Max(quest.count, count) : quest.count + count;
				if (quest.count < int.Parse(row["QuestValue"]))
					continue;
				quest.status = (int)fcE_QUEST_STATUS.Complete;
				GameConnection c = _GameConnectionOf(p.PlayerNo);
				if (c != null)
					c.Send(new GameAck(fcPacketType.Packet_SetCompleteQuestAck).W(0UL).W(quest.key));
				fcE_QUEST_TYPE done;
				foreach (string period in new[] { "Weekly", "Monthly" })
					if (Enum.TryParse(period + row["SubType"] + "QuestComplete", out done))
						_Quest(p, done);
			}
		}

		// A battle's clear: a normal mission's clear and, where the client marks the mission with a BossIcon, its boss; and the hero's level.
		void _QuestCleared(GameConnection c)
		{
			Dictionary<string, string> mission = GameData.Row("Mission", c.MissionKey);
			if (mission != null && mission["SubMissionType"] == "Normal")
			{
				_Quest(c.Player, fcE_QUEST_TYPE.NormalMissionClear);
				if (mission["BossIcon"] != "")
					_Quest(c.Player, fcE_QUEST_TYPE.NormalMissionBossMonsterKill);
			}
			_Quest(c.Player, fcE_QUEST_TYPE.GetHeroLevel, c.Player.HeroLevel);
		}

		// The player's progress on that quest row (a new one starts at 0).
		QuestInfo _QuestOf(GamePlayer p, Dictionary<string, string> row)
		{
			int key = int.Parse(row["Key"]);
			lock (State)
			{
				_QuestsNow(p);
				QuestInfo quest = p.Quests.Find(x => x.key == key);
				if (quest == null)
					p.Quests.Add(quest = new QuestInfo { key = key, date = _QuestPeriod(key) });
				return quest;
			}
		}

		// Drops the progress of a quest whose day, week or month is over.
		void _QuestsNow(GamePlayer p)
		{
			lock (State)
				p.Quests.RemoveAll(x => x.date != 0 && x.date != _QuestPeriod(x.key));
		}

		// The first day (yyyyMMdd) of the quest's present day, week (from Monday) or month; 0 for a quest that doesn't start again.
		static int _QuestPeriod(int key)
		{
			Dictionary<string, string> row = GameData.Row("Quest", key);
			DateTime day = DateTime.UtcNow.Date;
			string reset = row == null ? "None" : row["ResetTime"];
			day = reset == "Week" ? day.AddDays(-(((int)day.DayOfWeek + 6) % 7)) : reset == "Month" ? day.AddDays(1 - day.Day) : day;
			return reset == "Day" || reset == "Week" || reset == "Month" ? int.Parse(day.ToString("yyyyMMdd")) : 0;
		}
	}
}
