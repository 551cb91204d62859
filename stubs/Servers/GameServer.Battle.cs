// Stand-in for the game's servers: a simple battle (battle_id 1 = the player's hero, 2 = one monster): start (a Nak StartBattleError when the server-side stamina is short), character list and run on LoadComplete,
// AI states for both (a move walks the hero straight there, every attack or skill is one swing at the monster; the monster swings back once a second, and so does
// the hero on auto), its death clears the room with the mission row's rewards, a potion heals it full, a resurrection revives the hero for its carats, finish returns to the
// main scene; the battle's fire-and-forget requests get no answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Servers
{
	public partial class GameServer
	{
		void _AddBattleHandlers()
		{
			_On(fcPacketType.Packet_StartBattleReq, (c, r) =>
			{
				c.MissionKey = r.Skip(10).I32();
				byte consume = r.U8();
				fcE_STAMINA_TYPE stamina = (fcE_STAMINA_TYPE)Enum.Parse(typeof(fcE_STAMINA_TYPE), GameData.Row("Mission", c.MissionKey)["StaminaType"]);
				if (_StaminaOf(c.Player, stamina) < consume)
				{
					_Nak(c, r.Id, (uint)fcE_NAK_TYPE.StartBattleError);
					return;
				}
				_Consume(c, consume, stamina);
				fcE_DAILY_ACTIVITY_TYPE daily = fcDataInfoMission.GetDailyActivityType(stamina);
				if (daily != fcE_DAILY_ACTIVITY_TYPE.DAT_MAX)
					c.Send(new GameAck(fcPacketType.Packet_ConsumeDailyActivityAck).W(0UL).W((short)daily).W(--c.Player.DailyActivity[(int)daily]));
				_StartBattle(c);
			});
			_On(fcPacketType.Packet_BattleClientStateReq, (c, r) =>
			{
				if (r.Skip(10).U8() != (byte)fcE_BATTLE_CLIENT_STATE.LoadComplete)
					return;
				GamePlayer p = c.Player;
				// A guild match's sides are the guild teams (the client's kill board counts from GUILD_TEAM1).
				bool guilds = _MissionType(c) == fcE_MISSION_TYPE.GuildMatch;
				_SendRoomState(c, fcE_BATTLEROOM_STATE.GameStart);
				GameAck list = new GameAck(fcPacketType.Packet_CharacterListAck).W(0L).W((byte)2);
				new CharacterBattleInfo { player_no = p.PlayerNo, hero_no = p.HeroNo, battle_id = 1, character_key = p.HeroKey, level = p.HeroLevel, name = GameAck.Chars(p.Name, 13),
					sex = p.Sex, hp = 1000, max_hp = 1000, mana = 100, max_mana = 100, team_id = (byte)(guilds ? fcE_TEAM.GUILD_TEAM1 : 0), dir_z = 1, move_speed = 3, attack_speed = 1 }.Serialize(list.Body);
				new CharacterBattleInfo { battle_id = 2, character_key = c.OpponentKey > 0 ? c.OpponentKey : _MonsterKey(c), level = _MonsterLevel(c), sex = true, hp = c.MonsterHp, max_hp = State.MonsterHp, team_id = (byte)(guilds ? fcE_TEAM.GUILD_TEAM1 + 1 : fcE_TEAM.Enemy),
					pos_z = 5, dir_z = -1, move_speed = 2, attack_speed = 1 }.Serialize(list.Body);
				c.Send(list);
				c.Send(new GameAck(fcPacketType.Packet_BattleRunAck).W(0L));
				_SendRoomState(c, fcE_BATTLEROOM_STATE.Run);
				_SendAI(c, new CharacterAIInfoData { state = (byte)fcE_AI_STATE.Wait, battle_uid = 1 }, new CharacterAIInfoData { state = (byte)fcE_AI_STATE.Wait, battle_uid = 2, pos_z = 5 });
				_SendPotions(c, fcE_SET_POTION_TYPE.SET);
				_StartMode(c);
				_Fight(c);
			});
			_On(fcPacketType.Packet_UsePotionReq, (c, r) =>
			{
				if (c.Potions <= 0)
					return;
				c.Potions--;
				c.Send(new GameAck(fcPacketType.Packet_UpdateHpAndManaAck).W(0L).W((byte)1).W((ushort)1).W(true).W(1000).W(1000 - c.HeroHp).W(1000));
				c.HeroHp = 1000;
				_SendPotions(c, fcE_SET_POTION_TYPE.USE);
			});
			_On(fcPacketType.Packet_ChangeTargetReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_ChangeTargetAck).W(0L).W(1).W((int)r.Skip(10).U16()));
			});
			_On(fcPacketType.Packet_NormalAttackTargetReq, (c, r) => _Hit(c, 0));
			_On(fcPacketType.Packet_UseSkillReq, (c, r) => _Hit(c, r.Skip(10).I32()));
			_On(fcPacketType.Packet_MovePositionReq, (c, r) =>
			{
				float x = r.Skip(10).F32(), z = r.F32();
				CharacterAIInfoData move = new CharacterAIInfoData { state = (byte)fcE_AI_STATE.Move, battle_uid = 1, pos_x = c.HeroX, pos_z = c.HeroZ, target_pos_x = x, target_pos_z = z, pos_count = 2 };
				move.pos_x_list[0] = c.HeroX; move.pos_z_list[0] = c.HeroZ; move.pos_x_list[1] = c.HeroX = x; move.pos_z_list[1] = c.HeroZ = z;
				_SendAI(c, move);
			});
			_On(fcPacketType.Packet_SetBattleSpeedReq, (c, r) =>
			{
				short speed = r.Skip(10).I16();
				c.Stopped = speed == (short)fcE_BATTLE_SPEED_TYPE.Stop;
				c.Send(new GameAck(fcPacketType.Packet_BattleSpeedAck).W(0L).W((byte)speed));
			});
			// Auto skill and resurrection are the client's own switches: the answer echoes them.
			_On(fcPacketType.Packet_AutoSkillReq, (c, r) =>
			{
				bool skill = r.Skip(10).Bool();
				c.Send(new GameAck(fcPacketType.Packet_AutoSkillAck).W(0L).W(skill).W(r.Bool()));
			});
			foreach (fcPacketType id in new[] { fcPacketType.Packet_MoveDirectionReq,
				fcPacketType.Packet_HeroTargetTypeReq, fcPacketType.Packet_SetNextTargetReq, fcPacketType.Packet_SetBattleLocationPointReq,
				fcPacketType.Packet_PlayerDisconnectedReq, fcPacketType.Packet_DisconnectReq })
				_On(id, (c, r) => { });
			_On(fcPacketType.Packet_SkipMissionReq, (c, r) =>
			{
				c.MissionKey = r.Skip(10).I32();
				_Consume(c, r.I32());
				// As the client's skip panel decides: the skip cards of the mission's sub type (its MissionAutoFunctionActive row's Param4) if the player has them,
				// else their carat cost (SkipCardCostInRandomShop each).
				GamePlayer p = c.Player;
				Dictionary<string, string> auto = GameData.Rows("OtherDataList").Find(x => x["Type"] == "MissionAutoFunctionActive" && x["Param1"] == GameData.Row("Mission", c.MissionKey)["SubMissionType"]);
				short cards = (short)(auto == null ? 0 : int.Parse(auto["Param4"])), skip = (short)fcE_DAILY_ACTIVITY_TYPE.DAT_SKIP;
				if (p.DailyActivity[skip] >= cards)
					c.Send(new GameAck(fcPacketType.Packet_ConsumeDailyActivityAck).W(0UL).W(skip).W(p.DailyActivity[skip] -= cards));
				else
					p.Carat -= cards * _DataInt("SkipCardCostInRandomShop");
				_Reward(c, p, BATTLE_REWARD_TYPE.SKIP);
			});
			// Skip slots bought in gold, each as the client's GetMissionSkipCost counts it: MissionSkipCostDefault times its number past the base, at most SkipMaxGoldCost.
			_On(fcPacketType.Packet_ExpandSkipCntReq, (c, r) =>
			{
				int expand = r.Skip(10).U16();
				GamePlayer p = c.Player;
				for (int i = 1; i <= expand; i++)
					p.Gold -= Math.Min(_DataInt("MissionSkipCostDefault") * (p.SkipSlots + i), _DataInt("SkipMaxGoldCost"));
				p.SkipSlots += expand;
				c.Send(new GameAck(fcPacketType.Packet_ExpandSkipCntAck).W(0UL).W((ushort)p.SkipSlots).W((ushort)p.DailyActivity[(int)fcE_DAILY_ACTIVITY_TYPE.DAT_SKIP]));
				_SendMoney(c, p);
			});
			// A revive costs the carats the client's result screen names: ResurrectionCost, in a battle zone (or a guild's) ResurrectionCostInBattlezone.
			_On(fcPacketType.Packet_ResurrectionReq, (c, r) =>
			{
				string sub = GameData.Row("Mission", c.MissionKey)["SubMissionType"];
				c.Player.Carat -= _DataInt(sub == "BattleZone" || sub == "GuildBattleZone" ? "ResurrectionCostInBattlezone" : "ResurrectionCost");
				_SendMoney(c, c.Player);
				c.HeroHp = 1000;
				c.Send(new GameAck(fcPacketType.Packet_ResurrectionAck).W(0L).W((short)1).W(c.HeroX).W(c.HeroZ));
				_SendRoomState(c, fcE_BATTLEROOM_STATE.Run);
				_SendAI(c, new CharacterAIInfoData { state = (byte)fcE_AI_STATE.Wait, battle_uid = 1, pos_x = c.HeroX, pos_z = c.HeroZ });
			});
			_On(fcPacketType.Packet_FinishBattleReq, (c, r) =>
			{
				bool move_main = r.Skip(10).Bool();
				c.MissionKey = c.OpponentKey = 0;
				c.BattleNo++;
				c.Send(new GameAck(fcPacketType.Packet_FinishBattleAck).W(0L).W((byte)0).W(move_main));
			});
			_AddPvPHandlers();
		}

		// The battle of c.MissionKey starts afresh (for a raid party's member: of that party).
		void _StartBattle(GameConnection c, ulong party_no = 0)
		{
			c.MonsterHp = State.MonsterHp;
			c.HeroX = c.HeroZ = 0f;
			c.HeroMana = 100;
			c.HeroHp = 1000;
			c.Potions = State.Potions;
			c.BossKey = 0;
			c.TrainingHost = null;
			c.BattleNo++;
			c.Auto = false;
			c.Send(new GameAck(fcPacketType.Packet_StartBattleAck).W(0UL).W((byte)0).W(c.MissionKey).W((ushort)0).W((ushort)0).W(false).W((byte)0).W(false).W(party_no));
		}

		// The server decides every unit's AI state (and a walk's path).
		void _SendAI(GameConnection c, params CharacterAIInfoData[] infos)
		{
			GameAck ack = new GameAck(fcPacketType.Packet_CharacterAIInfoAck).W(0L).W((byte)infos.Length);
			foreach (CharacterAIInfoData info in infos)
				info.Serialize(ack.Body);
			c.Send(ack);
		}

		// The stamina a start or skip costs (of the mission's stamina type, see _StaminaOf).
		void _Consume(GameConnection c, int stamina, fcE_STAMINA_TYPE type = fcE_STAMINA_TYPE.Normal)
		{
			type = _StaminaTypeOf(type);
			c.Send(new GameAck(fcPacketType.Packet_GetLatestActivityAck).W(0UL).W((byte)type).W(_StaminaOf(c.Player, type) -= (short)stamina).W(_NextStaminaSeconds(c.Player, type)));
		}

		// The cleared mission's record (a mission key is stage * 100 + mission index): graded 4, one more play.
		void _RecordClear(GameConnection c, GamePlayer p)
		{
			byte stage = (byte)(c.MissionKey / 100), mission = (byte)(c.MissionKey % 100);
			BattleRecordInfo record = p.Records.Find(x => x.stage == stage && x.mission == mission);
			if (record == null)
				p.Records.Add(record = new BattleRecordInfo { stage = stage, mission = mission });
			record.grade = 4;
			record.play_count++;
			c.Send(new GameAck(fcPacketType.Packet_UpdatePlayerBattleRecordGradeAck).W(0UL).W(stage).W(mission).W(record.grade));
			c.Send(new GameAck(fcPacketType.Packet_UpdatePlayerBattleRecordPlayCountAck).W(0UL).W(stage).W(mission).W(record.play_count));
		}

		// Once the battle runs, each second (the data's AttSpeed 1.0) until it ends or is left: the living monster swings at the living hero for its data's attack,
		// and a hero on auto swings at it first; not while the client has the battle stopped, nor in the battle tutorial (its boss fights apart).
		void _Fight(GameConnection c)
		{
			int battle = c.BattleNo, attack = _MonsterAttack(c);
			if (_MissionType(c) == fcE_MISSION_TYPE.Tutorial)
				return;
			Task.Run(async () =>
			{
				try
				{
					while (c.BattleNo == battle && c.Client.Connected)
					{
						await Task.Delay(1000);
						lock (c.Fight)
						{
							if (c.BattleNo != battle || c.Stopped || c.HeroHp <= 0)
								continue;
							if (c.Auto)
								_Hit(c, 0);
							if (c.MonsterHp <= 0)
								continue;
							_SendAI(c, new CharacterAIInfoData { state = (byte)fcE_AI_STATE.Attack, battle_uid = 2, target_uid = 1, pos_z = 5, target_pos_x = c.HeroX, target_pos_z = c.HeroZ });
							_HitBack(c, 2, attack);
						}
					}
				}
				catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
				{
				}
			});
		}

		// The battle's monster (or opponent) hits for its Character row's Attack, and its level's AttackPerLevel over level 1 (its CharacterLevelStat row).
		int _MonsterAttack(GameConnection c)
		{
			Dictionary<string, string> data = GameData.Row("Character", c.OpponentKey > 0 ? c.OpponentKey : _MonsterKey(c));
			Dictionary<string, string> stat = GameData.Row("CharacterLevelStat", int.Parse(data["LevelStatKey"]));
			return (int)(int.Parse(data["Attack"]) + (stat == null ? 0 : float.Parse(stat["AttackPerLevel"], System.Globalization.CultureInfo.InvariantCulture) * (_MonsterLevel(c) - 1)));
		}

		// An attacker hits the hero; at 0 hp the hero dies and the room is over (the tutorial's ends with its own finish request).
		void _HitBack(GameConnection c, ushort attacker, int hit)
		{
			int damage = Math.Min(hit, c.HeroHp);
			c.HeroHp -= damage;
			c.Send(new GameAck(fcPacketType.Packet_AttackListAck).W(0L).W((byte)1).W(attacker).W((ushort)1).W(c.HeroHp).W(damage).W((byte)0).W(0));
			c.Send(new GameAck(fcPacketType.Packet_UpdateHpAndManaAck).W(0L).W((byte)1).W((ushort)1).W(true).W(c.HeroHp).W(-damage).W(1000));
			if (c.HeroHp > 0)
				return;
			_SendAI(c, new CharacterAIInfoData { state = (byte)fcE_AI_STATE.Dead, battle_uid = 1, pos_x = c.HeroX, pos_z = c.HeroZ, ai_param1 = attacker });
			if (_MissionType(c) != fcE_MISSION_TYPE.Tutorial && !_RankingMatchResult(c, false))
				_SendRoomState(c, fcE_BATTLEROOM_STATE.GameOver);
		}

		void _SendPotions(GameConnection c, fcE_SET_POTION_TYPE type)
		{
			c.Send(new GameAck(fcPacketType.Packet_SetPotionInfoAck).W(0L).W((ushort)1).W(c.Potions).W(c.HeroX).W(c.HeroZ).W((byte)type));
		}

		void _SendRoomState(GameConnection c, fcE_BATTLEROOM_STATE state)
		{
			c.Send(new GameAck(fcPacketType.Packet_BattleRoomStateAck).W(0L).W((byte)state));
		}

		// The hero hits the monster; at 0 hp the room is cleared and the rewards are given.
		void _Hit(GameConnection c, int skill_key)
		{
			lock (c.Fight)
				_HitMonster(c, skill_key);
		}

		void _HitMonster(GameConnection c, int skill_key)
		{
			if (c.MonsterHp <= 0)
				return;
			_SendAI(c, new CharacterAIInfoData { state = (byte)(skill_key > 0 ? fcE_AI_STATE.SkillAttack : fcE_AI_STATE.Attack), battle_uid = 1, target_uid = 2,
				skill_key = skill_key, pos_x = c.HeroX, pos_z = c.HeroZ, target_pos_z = 5 });
			if (skill_key > 0)
			{
				c.HeroMana -= State.SkillMana;
				c.Send(new GameAck(fcPacketType.Packet_UpdateHpAndManaAck).W(0L).W((byte)1).W((ushort)1).W(false).W(c.HeroMana).W(-State.SkillMana).W(100));
				if (State.SkillAbnormal > 0)
					c.Send(new GameAck(fcPacketType.Packet_AbnormalInfoAck).W(0L).W((byte)1).Do(new AbnormalInfoData { abnormal_key = State.SkillAbnormal,
						abnormal_uid = (ulong)++c.AbnormalUid, attacker_uid = 1, target_uid = 2, abnormal_time = State.SkillAbnormalTime, stack_count = 1, skill_level = 1, skill_grade = 1 }.Serialize));
			}
			// The tutorial's monster falls to the one skill its step lets the hero use.
			int damage = _MissionType(c) == fcE_MISSION_TYPE.Tutorial ? c.MonsterHp : Math.Min(State.HeroDamage, c.MonsterHp);
			c.MonsterHp -= damage;
			c.Send(new GameAck(fcPacketType.Packet_AttackListAck).W(0L).W((byte)1).W((ushort)1).W((ushort)2).W(c.MonsterHp).W(damage).W((byte)0).W(skill_key));
			c.Send(new GameAck(fcPacketType.Packet_UpdateHpAndManaAck).W(0L).W((byte)1).W((ushort)2).W(true).W(c.MonsterHp).W(-damage).W(State.MonsterHp));
			_RaidMonsterHp(c);
			CharacterAIInfoData wait = new CharacterAIInfoData { state = (byte)fcE_AI_STATE.Wait, battle_uid = 1, target_uid = 2, pos_x = c.HeroX, pos_z = c.HeroZ, target_pos_z = 5 };
			if (c.MonsterHp > 0)
			{
				_SendAI(c, wait);
				return;
			}
			wait.target_uid = 0;
			_SendAI(c, new CharacterAIInfoData { state = (byte)fcE_AI_STATE.Dead, battle_uid = 2, pos_z = 5, ai_param1 = 1 }, wait);
			if (_PvPCleared(c) || _GuildWarKill(c) || _MissionType(c) == fcE_MISSION_TYPE.Tutorial)
				return;
			_ModeCleared(c);
			_SendRoomState(c, fcE_BATTLEROOM_STATE.GameClear);
			_Reward(c, c.Player, BATTLE_REWARD_TYPE.NONE);
			_QuestCleared(c);
		}

		// The clear's gold and exp (the mission row's RewardGold and Exp), a drop of each of its ClearDropKey groups (one #RandomGroup row drawn by Rate) in the result's list,
		// and record (also for a skip, whose result shows on the play count).
		void _Reward(GameConnection c, GamePlayer p, BATTLE_REWARD_TYPE type)
		{
			Dictionary<string, string> mission = GameData.Row("Mission", c.MissionKey);
			int gold = int.Parse(mission["RewardGold"]), exp = int.Parse(mission["Exp"]);
			p.Gold += gold;
			p.HeroExp += (uint)exp;
			List<RewardDataInfo> rewards = new List<RewardDataInfo> { new RewardDataInfo { reward_type = (int)fcE_REWARD_TYPE.Gold, reward_count = gold } };
			foreach (string key in mission["ClearDropKey"].Split(',', StringSplitOptions.RemoveEmptyEntries))
			{
				Dictionary<string, string> drop = _Draw(GameData.Rows("RandomGroup").FindAll(x => x["GroupKey"] == key));
				fcE_REWARD_TYPE reward;
				Enum.TryParse(drop["RandomGroupType"], out reward);
				RewardDataInfo paid = new RewardDataInfo { reward_type = (int)reward, reward_value = int.Parse(drop["ValueKey"]), reward_count = int.Parse(drop["Count"]) };
				rewards.Add(paid);
				_Reward(c, reward, paid.reward_value, paid.reward_count);
			}
			// The hero levels up as the CharacterLevel rows say: a level's HeroMaxExp is spent to reach the next level (the last row's level is the highest).
			Dictionary<string, string> level;
			while ((level = GameData.Row("CharacterLevel", p.HeroLevel)) != null && GameData.Row("CharacterLevel", p.HeroLevel + 1) != null && p.HeroExp >= uint.Parse(level["HeroMaxExp"]))
			{
				p.HeroExp -= uint.Parse(level["HeroMaxExp"]);
				p.HeroLevel++;
			}
			c.Send(new GameAck(fcPacketType.Packet_BattleRewardListAck).W(0L).W((byte)type).W(gold).W(0).W(0).W(0).W(0).W(0).W(0f)
				.W((byte)rewards.Count).Do(s => rewards.ForEach(x => x.Serialize(s))));
			c.Send(new GameAck(fcPacketType.Packet_UpdateHeroLevelAndExpAck).W(0UL).W(p.HeroNo).W(1).W(p.HeroLevel).W(p.HeroExp).W(1000).W(100));
			c.Send(new GameAck(fcPacketType.Packet_BattleRewardExpAck).W(0L).W(exp).W(0).W(0).W(0).W(0));
			_SendMoney(c, p);
			_RecordClear(c, p);
		}
	}
}
