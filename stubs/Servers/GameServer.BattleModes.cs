// Stand-in for the game's servers: the PvE modes besides the stage and daily dungeon, on the simple battle of GameServer.Battle:
// the battle zone (a reward time, a kill/gold score board, the return home, its monster's death ends the zone with the final score),
// the world boss (the mission's BossInfo boss at the step after the player's best; a clear records the step and its point, the damage of the steps
// fought (each the simple battle's monster hp), and gives the step's WorldBossStepClearReward gold; the rank reward once),
// the training zone (the player who opened it is its host; an invited stand-in player's hero joins it),
// the endless dungeon (a floor cleared the first time records the step and its time and gives the floor's DefenceMissionStepReward gold),
// each mode's stamina (fcE_STAMINA_TYPE 2..7 count apart, the world boss and death match in their daily plays, the others spend normal stamina).
using System;
using System.Collections.Generic;

namespace Servers
{
	public partial class GameServer
	{
		void _AddBattleModeHandlers()
		{
			_On(fcPacketType.Packet_BattleScoreReq, (c, r) => _SendBattleScore(c, false, false));
			// The return home: the hero is on its way the data's BattleZoneReturnTime seconds, then stands at its start point.
			_On(fcPacketType.Packet_BattleZoneReturnReq, (c, r) =>
			{
				float time = float.Parse(GameData.Rows("OtherDataOne").Find(x => x["Name"] == "BattleZoneReturnTime")["Float1"], System.Globalization.CultureInfo.InvariantCulture);
				_SendAI(c, new CharacterAIInfoData { state = (byte)fcE_AI_STATE.Return, battle_uid = 1, pos_x = c.HeroX, pos_z = c.HeroZ, ai_param1 = time });
				System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(time)).ContinueWith(t =>
				{
					c.HeroX = c.HeroZ = 0f;
					try
					{
						_SendAI(c, new CharacterAIInfoData { state = (byte)fcE_AI_STATE.Warp, battle_uid = 1 });
						_SendAI(c, new CharacterAIInfoData { state = (byte)fcE_AI_STATE.Wait, battle_uid = 1 });
					}
					catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException || e is InvalidOperationException)
					{
					}
				});
			});
			// The world boss rank reward, once: the first WorldBossRankingReward row (rank, point, carat) the player's rank reaches; unranked: result 1.
			_On(fcPacketType.Packet_RequestWorldBossRewardReq, (c, r) =>
			{
				GamePlayer p = c.Player;
				uint rank = _WorldBossRank(p, out _);
				Dictionary<string, string> row = rank == 0 || p.WorldBossRewarded ? null
					: GameData.Rows("OtherDataList").Find(x => x["Type"] == "WorldBossRankingReward" && rank <= int.Parse(x["Param1"]));
				if (row == null)
				{
					c.Send(new GameAck(fcPacketType.Packet_RequestWorldBossRewardAck).W(0UL).W((byte)1).W(0).W(0).W(0));
					return;
				}
				p.WorldBossRewarded = true;
				p.Carat += int.Parse(row["Param3"]);
				int points = p.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.WorldBossPoint] += int.Parse(row["Param2"]);
				c.Send(new GameAck(fcPacketType.Packet_RequestWorldBossRewardAck).W(0UL).W((byte)0).W(int.Parse(row["Param2"])).W(int.Parse(row["Param3"])).W(points));
				_SendMoney(c, p);
			});
		}

		// The stamina counter a mission's stamina type spends: the modes' own (2..7, Raid in its field; the world boss's and death match's: their daily plays, as the client counts them), else the normal one.
		static fcE_STAMINA_TYPE _StaminaTypeOf(fcE_STAMINA_TYPE type)
		{
			return type > fcE_STAMINA_TYPE.Normal && type < fcE_STAMINA_TYPE.ActivityCount || type == fcE_STAMINA_TYPE.WorldBoss || type == fcE_STAMINA_TYPE.DeathMatch ? type : fcE_STAMINA_TYPE.Normal;
		}

		static ref short _StaminaOf(GamePlayer p, fcE_STAMINA_TYPE type)
		{
			type = _StaminaTypeOf(type);
			if (type == fcE_STAMINA_TYPE.Normal)
				return ref _Recover(p, type, ref p.Stamina);
			if (type == fcE_STAMINA_TYPE.Raid)
				return ref _Recover(p, type, ref p.RaidStamina);
			if (type >= fcE_STAMINA_TYPE.ActivityCount)
				return ref p.DailyActivity[(int)fcDataInfoMission.GetDailyActivityType(type)];
			return ref _Recover(p, type, ref p.ModeStamina[(int)type]);
		}

		// A timed stamina (not the daily plays) below its maximum gets the points its recovery time (MissionInfo row) brought since its last point, or since it was last read full.
		static ref short _Recover(GamePlayer p, fcE_STAMINA_TYPE type, ref short stamina)
		{
			Dictionary<string, string> row = _MissionInfo(type.ToString());
			DateTime now = DateTime.UtcNow, since = p.StaminaTimes.GetValueOrDefault(type, now);
			if (row == null || stamina >= int.Parse(row["Param2"]))
			{
				p.StaminaTimes[type] = now;
				return ref stamina;
			}
			int seconds = int.Parse(row["Param3"]), points = (int)((now - since).TotalSeconds / seconds);
			stamina = (short)Math.Min(stamina + points, int.Parse(row["Param2"]));
			p.StaminaTimes[type] = since.AddSeconds(points * seconds);
			return ref stamina;
		}

		// A stamina type's MissionInfo row (Param2 its maximum, Param3 its recovery seconds; null: none).
		static Dictionary<string, string> _MissionInfo(string type)
		{
			return GameData.Rows("OtherDataList").Find(x => x["Type"] == "MissionInfo" && x["Param1"] == type);
		}

		// Below its maximum a stamina comes back one point each recovery time (the MissionInfo rows: type, maximum, seconds): the seconds left to its next point (see _Recover); full: 0.
		static short _NextStaminaSeconds(GamePlayer p, fcE_STAMINA_TYPE type)
		{
			type = _StaminaTypeOf(type);
			Dictionary<string, string> row = _MissionInfo(type.ToString());
			return (short)(row != null && _StaminaOf(p, type) < int.Parse(row["Param2"]) ? int.Parse(row["Param3"]) - (int)(DateTime.UtcNow - p.StaminaTimes.GetValueOrDefault(type, DateTime.UtcNow)).TotalSeconds : 0);
		}

		static fcE_MISSION_TYPE _MissionType(GameConnection c)
		{
			Dictionary<string, string> row = GameData.Row("Mission", c.MissionKey);
			return row == null ? fcE_MISSION_TYPE.None : (fcE_MISSION_TYPE)Enum.Parse(typeof(fcE_MISSION_TYPE), row["MissionType"]);
		}

		// The monster a battle fights: a world boss mission's boss (the last of its BossInfo rows whose step is reached) at its step's level, else State.MonsterKey at level 1.
		int _MonsterKey(GameConnection c)
		{
			int step = _WorldBossStep(c);
			Dictionary<string, string> boss = GameData.Rows("OtherDataList").FindLast(x => x["Type"] == "BossInfo" && x["Param1"] == c.MissionKey.ToString() && int.Parse(x["Param3"]) <= step);
			return boss == null ? State.MonsterKey : int.Parse(boss["Param2"]);
		}

		ushort _MonsterLevel(GameConnection c)
		{
			return (ushort)(_MissionType(c) == fcE_MISSION_TYPE.WorldBoss ? int.Parse(GameData.Row("Mission", c.MissionKey)["StartEnterLevel"]) + _WorldBossStep(c) - 1 : 1);
		}

		static int _WorldBossStep(GameConnection c)
		{
			return c.Player.WorldBossStep + 1;
		}

		// The player's world boss rank among the players with world boss points (0: none).
		uint _WorldBossRank(GamePlayer p, out uint participants)
		{
			lock (State)
			{
				participants = (uint)State.Players.FindAll(x => x.WorldBossPoint > 0).Count;
				return p.WorldBossPoint <= 0 ? 0 : 1 + (uint)State.Players.FindAll(x => x.WorldBossPoint > p.WorldBossPoint).Count;
			}
		}

		// After the battle runs: the mode's own state (battle zone: the reward time left and the empty score board; training zone: its host;
		// raid: the other members' heroes).
		void _StartMode(GameConnection c)
		{
			c.RunSince = DateTime.UtcNow;
			if (_MissionType(c) == fcE_MISSION_TYPE.BattleZone)
			{
				c.Send(new GameAck(fcPacketType.Packet_BattleZoneRemainTimeAck).W(0L).W(State.BattleZoneRewardTime));
				_SendBattleScore(c, true, false);
			}
			if (_MissionType(c) == fcE_MISSION_TYPE.TrainingZone)
				_SetTrainingHost(c);
			foreach (GameConnection mate in _RaidMates(c))
				_JoinTrainingZone(c, mate.Player);
			if (_MissionType(c) == fcE_MISSION_TYPE.GuildMatch)
				_EndGuildWarLater(c);
		}

		// A training-zone invitation (scalar: the host's player no) to a player listed online without a client of its own is accepted at once:
		// the inviter hears it was delivered, and the player's hero enters the host's running zone (its character, its battle info, its wait).
		bool _TrainingBotAnswers(GameConnection c, int game_id, int world_no, int group_type, ulong sender_account, string sender, GamePlayer to, byte[] rest)
		{
			GameConnection host = _GameConnectionOf((ulong)BitConverter.ToInt64(rest, 1));
			if ((fcE_COMMUNITY_CAST_TYPE)rest[0] != fcE_COMMUNITY_CAST_TYPE.CAST_TRAINING_INVITATION || to == null || !to.Online || host == null || _MissionType(host) != fcE_MISSION_TYPE.TrainingZone)
				return false;
			c.Send(new GameAck(fcPacketType.Packet_UnicastScalarAck).W((byte)1).W(game_id).W(world_no).W(group_type).W(sender_account).S(sender, 13)
				.W((ulong)to.AccountNo).S(to.Name, 13).Do(s => s.Write(rest)));
			_JoinTrainingZone(host, to);
			return true;
		}

		// The monster died, before the room is cleared: the guild's points, the battle zone's final score, an endless floor's first clear, a world boss step's clear (and its ranks).
		void _ModeCleared(GameConnection c)
		{
			GamePlayer p = c.Player;
			_GuildPointOfClear(c);
			if (_MissionType(c) == fcE_MISSION_TYPE.BattleZone)
				_SendBattleScore(c, false, true);
			int floor = int.Parse(GameData.Row("Mission", c.MissionKey)["MissionIndex"]);
			if (_MissionType(c) == fcE_MISSION_TYPE.EndlessDungeon && floor > p.EndlessStep)
			{
				p.EndlessStep = (ushort)floor;
				p.EndlessClearTime = (uint)(DateTime.UtcNow - c.RunSince).TotalSeconds;
				Dictionary<string, string> first = GameData.Rows("OtherDataList").Find(x => x["Type"] == "DefenceMissionStepReward" && x["Param2"] == c.MissionKey.ToString());
				if (first != null)
					p.Gold += int.Parse(first["Param3"]);
				_SendExpandable(c, p);
			}
			if (_MissionType(c) != fcE_MISSION_TYPE.WorldBoss)
				return;
			int step = _WorldBossStep(c);
			p.WorldBossStep = (ushort)step;
			p.WorldBossPoint = Math.Max(p.WorldBossPoint, step * State.MonsterHp);
			Dictionary<string, string> reward = GameData.Rows("OtherDataList").Find(x => x["Type"] == "WorldBossStepClearReward" && x["Param1"] == step.ToString() && x["Param2"] == c.MissionKey.ToString());
			if (reward != null)
				p.Gold += int.Parse(reward["Param3"]);
			PlayerWorldBossInfo info = new PlayerWorldBossInfo { is_rewarded = p.WorldBossRewarded };
			info._info[int.Parse(GameData.Row("Mission", c.MissionKey)["StageLevel"]) % 200] = new PlayerWorldBossDetail { boss_map_key = (ushort)c.MissionKey,
				point = (uint)p.WorldBossPoint, max_step = p.WorldBossStep, attend_count = 1 };
			c.Send(new GameAck(fcPacketType.Packet_GetPlayerWorldBossInfoAck).W(0UL).Do(info.Serialize));
			_SendWorldBossInfo(c);
		}

		// The hero's row of the battle-zone score board: one kill and the clear's gold (the mission row's) once the monster is dead.
		void _SendBattleScore(GameConnection c, bool start, bool end)
		{
			ushort kills = (ushort)(c.MonsterHp > 0 ? 0 : 1);
			c.Send(new GameAck(fcPacketType.Packet_BattleScoreAck).W(0L).W(start).W(end).W((byte)1)
				.Do(new BattleScore { battle_uid = 1, kill = kills, gold = (uint)(kills * int.Parse(GameData.Row("Mission", c.MissionKey)["RewardGold"])) }.Serialize));
		}
	}
}
