// Stand-in for the game's servers: guild handlers (list, search and detailed search, create for its gold, info and members, join, grades and master, level, quit, delete, told to the members), guild points from cleared missions, the guild match, its kills and points and its start at its scheduled time.
using System;
using System.Collections.Generic;

namespace Servers
{
	public partial class GameServer
	{
		void _AddGuildHandlers()
		{
			_AddGuildMatchHandlers();
			_On(fcPacketType.Packet_GetGuildListReq, (c, r) =>
			{
				c.Send(_GuildList(new GameAck(fcPacketType.Packet_GetGuildListAck).W(0UL), ""));
			});
			_On(fcPacketType.Packet_SearchGuildReq, (c, r) =>
			{
				string word = r.Skip(10).S(19);
				c.Send(_GuildList(new GameAck(fcPacketType.Packet_SearchGuildAck).W(0UL).S(word, 19), word));
			});
			// The detailed search: the guilds of the country (none: all), join type and asked leader level (0 asks level 1) in the range,
			// in pages of five after the last guild the client holds (0: the first page).
			_On(fcPacketType.Packet_SearchGuildAdvancedReq, (c, r) =>
			{
				string nation = r.Skip(10).S(11);
				short min = r.I16(), max = r.I16();
				byte join_type = r.U8();
				long last = r.I64();
				List<GameGuild> list;
				lock (State)
					list = State.Guilds.FindAll(g => g.Info.public_info.no > last && (nation == "" || new string(g.Info.public_info.nation_code).TrimEnd('\0') == nation)
						&& g.Info.public_info.join_info.join_type == join_type && min <= Math.Max((short)1, g.Info.public_info.join_info.acceptable_leader_hero_level)
						&& Math.Max((short)1, g.Info.public_info.join_info.acceptable_leader_hero_level) <= max);
				list.Sort((a, b) => a.Info.public_info.no.CompareTo(b.Info.public_info.no));
				GameAck ack = new GameAck(fcPacketType.Packet_SearchGuildAdvancedAck).W(0UL).W(last == 0).W(list.Count <= 5).W(Math.Min(5, list.Count));
				foreach (GameGuild guild in list.GetRange(0, Math.Min(5, list.Count)))
					guild.Info.public_info.Serialize(ack.Body);
				c.Send(ack);
			});
			_On(fcPacketType.Packet_CreateGuildReq, (c, r) =>
			{
				string name = r.Skip(10).S(19);
				byte join_type = r.U8();
				bool taken;
				lock (State)
					taken = State.Guilds.Exists(g => new string(g.Info.public_info.name).TrimEnd('\0') == name);
				int cost = _DataInt("GoldCostForCreateGuild");
				// 4: gameplay_update_gold_faild (short of the creation's gold).
				byte result = (byte)(name.Trim().Length == 0 || taken || c.Player.GuildNo != 0 ? 1 : c.Player.Gold < cost ? 4 : 0);
				GameGuild guild = null;
				if (result == 0)
				{
					c.Player.Gold -= cost;
					_SendMoney(c, c.Player);
					guild = State.AddGuild(c.Player, name, join_type);
					for (int i = 0; i < 4; i++)
						guild.Info.public_info.symbol.symbol[i] = r.I16();
				}
				c.Send(new GameAck(fcPacketType.Packet_CreateGuildAck).W(0UL).W(result).W(guild == null ? 0L : guild.Info.public_info.no).W(0));
			});
			_On(fcPacketType.Packet_GetGuildInfoReq, (c, r) =>
			{
				GameGuild guild = State.FindGuild((ulong)r.Skip(10).I64());
				c.Send(new GameAck(fcPacketType.Packet_GetGuildInfoAck).W(0UL).W((byte)(guild == null ? 1 : 0)).Do((guild == null ? new GuildInfo() : guild.Info).Serialize));
				if (guild == null)
					return;
				List<GamePlayer> members = guild.Members.ConvertAll(State.FindPlayer).FindAll(x => x != null);
				GameAck ack = new GameAck(fcPacketType.Packet_GetGuildMemberListAck).W(0UL).W(guild.Info.public_info.no).W(true).W(true).W(members.Count);
				foreach (GamePlayer p in members)
					new GuildMemberInfo { account_no = (ulong)p.AccountNo, player_no = p.PlayerNo, player_level = (short)p.Level, name = GameAck.Chars(p.Name, 13),
						leader_hero_no = p.HeroNo, leader_hero_level = (short)p.HeroLevel, leader_hero_key = (short)p.HeroKey, sex = p.Sex,
						grade = _GradeOf(guild, p.PlayerNo), nation_code = GameAck.Chars(p.Nation, 11), guild_point_accumulate = _MemberPoint(guild, p.PlayerNo) }.Serialize(ack.Body);
				c.Send(ack);
			});
			_On(fcPacketType.Packet_RequestToJoinGuildReq, (c, r) =>
			{
				GameGuild guild = State.FindGuild((ulong)r.Skip(10).I64());
				bool ok = guild != null && c.Player.GuildNo == 0;
				if (ok && guild.Info.public_info.join_info.join_type == (byte)fcE_GUILD_JOIN_TYPE.AUTO)
				{
					State.JoinGuild(guild, c.Player);
					_GuildLog(guild, c.Player, fcE_COMMUNITY_CAST_TYPE.CAST_ADD_GUILD_MEMBER, c.Player.Name, 0);
				}
				else if (ok)
					lock (State)
						guild.Requests.Add(c.Player.PlayerNo);
				c.Send(new GameAck(fcPacketType.Packet_RequestToJoinGuildAck).W(0UL).W((byte)(ok ? 0 : 1)).W(0));
			});
			_On(fcPacketType.Packet_GetRequestsToJoinGuildReq, (c, r) =>
			{
				GameGuild guild = State.FindGuild(c.Player.GuildNo);
				List<GamePlayer> list = guild == null ? new List<GamePlayer>() : guild.Requests.ConvertAll(State.FindPlayer).FindAll(x => x != null);
				_SendPages(c, fcPacketType.Packet_GetRequestsToJoinGuildAck, list, 5, (p, ack) => new GuildRequestsToJoin { player_no = p.PlayerNo, level = (short)p.HeroLevel,
					leader_hero_key = (short)p.HeroKey, sex = p.Sex, name = GameAck.Chars(p.Name, 13) }.Serialize(ack.Body));
			});
			_On(fcPacketType.Packet_AcceptRequestToJoinGuildReq, (c, r) => _AnswerJoinRequest(c, r.Skip(10).U64(), true));
			_On(fcPacketType.Packet_RejectRequestToJoinGuildReq, (c, r) => _AnswerJoinRequest(c, r.Skip(10).U64(), false));
			_On(fcPacketType.Packet_SetGuildNoticeReq, (c, r) =>
			{
				GameGuild guild = _MasteredGuild(c);
				string notice = r.Skip(10).S(101);
				if (guild != null)
					guild.Info.notice = GameAck.Chars(notice, 101);
				c.Send(new GameAck(fcPacketType.Packet_SetGuildNoticeAck).W(0UL).W((byte)(guild == null ? 1 : 0)).S(notice, 101));
			});
			_On(fcPacketType.Packet_SetGuildIntroductionReq, (c, r) =>
			{
				GameGuild guild = _MasteredGuild(c);
				string introduction = r.Skip(10).S(101);
				if (guild != null)
					guild.Info.public_info.introduction = GameAck.Chars(introduction, 101);
				c.Send(new GameAck(fcPacketType.Packet_SetGuildIntroductionAck).W(0UL).W((byte)(guild == null ? 1 : 0)).S(introduction, 101));
			});
			_On(fcPacketType.Packet_SetGuildMemberGradeReq, (c, r) =>
			{
				GameGuild guild = _MasteredGuild(c);
				ulong no = r.Skip(10).U64();
				byte grade = r.U8();
				bool ok = guild != null && guild.Members.Contains(no) && no != c.Player.PlayerNo && grade != (byte)fcE_GUILD_MEMBER_GRADE.MASTER;
				if (ok)
				{
					lock (State)
						guild.Grades[no] = grade;
					_GuildLog(guild, State.FindPlayer(no), fcE_COMMUNITY_CAST_TYPE.CAST_SET_GUILD_MEMBER_GRADE, c.Player.Name, grade);
				}
				c.Send(new GameAck(fcPacketType.Packet_SetGuildMemberGradeAck).W(0UL).W((byte)(ok ? 0 : 1)).W(no).W(grade));
			});
			_On(fcPacketType.Packet_SetGuildInfoReq, (c, r) =>
			{
				GameGuild guild = _MasteredGuild(c);
				r.Skip(10 + 8);
				if (guild != null)
					lock (State)
					{
						for (int i = 0; i < 4; i++)
							guild.Info.public_info.symbol.symbol[i] = r.I16();
						guild.Info.public_info.join_info.join_type = r.U8();
						guild.Info.public_info.join_info.acceptable_leader_hero_level = r.I16();
					}
				c.Send(new GameAck(fcPacketType.Packet_SetGuildInfoAck).W(0UL).W((byte)(guild == null ? 1 : 0)));
			});
			// united: the guild is open to every country (no code); otherwise it takes its master's country.
			_On(fcPacketType.Packet_SetGuildNationCodeReq, (c, r) =>
			{
				GameGuild guild = _MasteredGuild(c);
				string nation = r.Skip(10).Bool() ? "" : c.Player.Nation;
				if (guild != null)
					guild.Info.public_info.nation_code = GameAck.Chars(nation, 11);
				c.Send(new GameAck(fcPacketType.Packet_SetGuildNationCodeAck).W(0UL).W((byte)(guild == null ? 1 : 0)).S(nation, 11));
			});
			_On(fcPacketType.Packet_GuildSkillListReq, (c, r) =>
			{
				GameGuild guild = State.FindGuild(c.Player.GuildNo);
				GameAck ack = new GameAck(fcPacketType.Packet_GuildSkillListAck).W(0UL).W(c.Player.GuildNo).W(true).W(true).W(guild == null ? 0 : guild.Skills.Count);
				if (guild != null)
					foreach (KeyValuePair<int, ushort> skill in guild.Skills)
						new GuildSkillInfo { skill_key = skill.Key, skill_level = skill.Value }.Serialize(ack.Body);
				c.Send(ack);
			});
			// A level costs the guild 500 + 250 * the current level in points (the GuildSkill rows' Point / PlusPoint); short of points the level stays.
			_On(fcPacketType.Packet_GuildSkillLevelUpReq, (c, r) =>
			{
				GameGuild guild = _MasteredGuild(c);
				int key = r.Skip(10).I32();
				ushort level = 0;
				int point = 0;
				if (guild != null)
					lock (State)
					{
						guild.Skills.TryGetValue(key, out level);
						int cost = 500 + 250 * level;
						if (guild.Info.public_info.point >= cost)
						{
							guild.Info.public_info.point -= cost;
							guild.Skills[key] = ++level;
						}
						point = guild.Info.public_info.point;
					}
				c.Send(new GameAck(fcPacketType.Packet_GuildSkillLevelUpAck).W(0UL).W((uint)key).W(level).W((uint)point));
			});
			// A member leaves by itself (the master deletes instead); a master or staff expels a lower grade. The guild is told (the one who left too).
			_On(fcPacketType.Packet_QuitGuildReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				GamePlayer p = State.FindPlayer(no);
				GameGuild guild = p == null ? null : State.FindGuild(p.GuildNo);
				bool self = no == c.Player.PlayerNo;
				if (guild != null && (self ? no == guild.MasterNo : p.GuildNo != c.Player.GuildNo || _GradeOf(guild, c.Player.PlayerNo) <= _GradeOf(guild, no)))
					guild = null;
				c.Send(new GameAck(fcPacketType.Packet_QuitGuildAck).W(0UL).W((byte)(guild == null ? 1 : 0)).W(no));
				if (guild != null)
				{
					lock (State)
					{
						guild.Members.Remove(no);
						guild.Grades.Remove(no);
						guild.Info.public_info.member_count = (byte)guild.Members.Count;
						p.GuildNo = 0;
					}
					_GuildLog(guild, p, self ? fcE_COMMUNITY_CAST_TYPE.CAST_REMOVE_GUILD_MEMBER : fcE_COMMUNITY_CAST_TYPE.CAST_REMOVE_GUILD_MEMBER_BY_STAFF, c.Player.Name, 0);
					SyncGuildMemberStaffName about = new SyncGuildMemberStaffName { player_no = no, player_name = GameAck.Chars(p.Name, 13), staff_name = GameAck.Chars(c.Player.Name, 13) };
					_GuildCast(guild, self ? fcE_COMMUNITY_CAST_TYPE.CAST_REMOVE_GUILD_MEMBER : fcE_COMMUNITY_CAST_TYPE.CAST_REMOVE_GUILD_MEMBER_BY_STAFF,
						self ? new SyncGuildMember { player_no = no, player_name = about.player_name } : about);
				}
			});
			// A leader (master or staff, as the info page shows the button) raises the level for the next GuildLevel row's Point;
			// short of points, or at the last level, it stays.
			_On(fcPacketType.Packet_GuildLevelUpReq, (c, r) =>
			{
				GameGuild guild = State.FindGuild(c.Player.GuildNo);
				GuildPublicInfo info = guild == null ? new GuildPublicInfo() : guild.Info.public_info;
				lock (State)
				{
					Dictionary<string, string> next = GameData.Row("GuildLevel", info.level + 1);
					if (guild != null && _GradeOf(guild, c.Player.PlayerNo) != (byte)fcE_GUILD_MEMBER_GRADE.MEMBER && next != null && info.point >= int.Parse(next["Point"]))
					{
						info.point -= int.Parse(next["Point"]);
						info.level++;
					}
				}
				c.Send(new GameAck(fcPacketType.Packet_GuildLevelUpAck).W(0UL).W((ushort)info.level).W((uint)info.point));
			});
			_On(fcPacketType.Packet_HandOverGuildMasterReq, (c, r) =>
			{
				GameGuild guild = _MasteredGuild(c);
				ulong no = r.Skip(10).U64();
				GamePlayer p = State.FindPlayer(no);
				bool ok = guild != null && p != null && guild.Members.Contains(no) && no != c.Player.PlayerNo;
				if (ok)
				{
					lock (State)
					{
						guild.MasterNo = no;
						guild.Grades.Remove(no);
						guild.Info.public_info.master_name = GameAck.Chars(p.Name, 13);
					}
					_GuildLog(guild, p, fcE_COMMUNITY_CAST_TYPE.CAST_SET_GUILD_MEMBER_GRADE, c.Player.Name, (long)fcE_GUILD_MEMBER_GRADE.MASTER);
				}
				c.Send(new GameAck(fcPacketType.Packet_HandOverGuildMasterAck).W(0UL).W((byte)(ok ? 0 : 1)).W(no));
			});
			_On(fcPacketType.Packet_DeleteGuildReq, (c, r) =>
			{
				ulong no = c.Player.GuildNo;
				GameGuild guild = State.FindGuild(no);
				bool ok = guild != null && guild.MasterNo == c.Player.PlayerNo;
				if (ok)
					lock (State)
					{
						State.Guilds.Remove(guild);
						foreach (ulong member in guild.Members)
							State.FindPlayer(member).GuildNo = 0;
					}
				// Each member is told it has left (the client has no cast for a deleted guild); the master has the answer.
				if (ok)
					foreach (ulong member in guild.Members)
						if (member != guild.MasterNo)
							_GuildCast(guild, fcE_COMMUNITY_CAST_TYPE.CAST_REMOVE_GUILD_MEMBER, new SyncGuildMember { player_no = member, player_name = GameAck.Chars(State.FindPlayer(member).Name, 13) });
				c.Send(new GameAck(fcPacketType.Packet_DeleteGuildAck).W(0UL).W(no).W((byte)(ok ? 0 : 1)));
			});
		}

		// The guild match: a guild (its leader) asks for a map and time and is queued until another guild asks for the same;
		// both are then matched, and their members enter the battle (the map's GuildMatchMap mission) once WarBattle is set.
		void _AddGuildMatchHandlers()
		{
			_On(fcPacketType.Packet_GetGuildWarInfoReq, (c, r) => _SendGuildWarInfo(c, State.FindGuild(c.Player.GuildNo)));
			_On(fcPacketType.Packet_RequestGuildWarReq, (c, r) =>
			{
				GameGuild guild = State.FindGuild(c.Player.GuildNo);
				int continent = r.Skip(10 + 8).I32(), time = r.I32();
				bool ok = guild != null && _GradeOf(guild, c.Player.PlayerNo) != (byte)fcE_GUILD_MEMBER_GRADE.MEMBER && guild.WarContinent == 0
					&& GameData.Rows("OtherDataList").Exists(x => x["Type"] == "GuildMatchMap" && x["Param1"] == continent.ToString());
				if (ok)
					lock (State)
					{
						guild.WarContinent = continent;
						guild.WarTime = time;
						GameGuild rival = State.Guilds.Find(g => g != guild && g.WarContinent == continent && g.WarTime == time && g.WarOpponent == null);
						if (rival != null)
						{
							rival.WarOpponent = guild;
							guild.WarOpponent = rival;
							guild.WarStart = rival.WarStart = _GuildWarStart(time);
						}
					}
				c.Send(new GameAck(fcPacketType.Packet_RequestGuildWarAck).W(0UL).W((byte)(ok ? 0 : 1)).W(guild == null ? 0L : guild.Info.public_info.no)
					.W(continent).W(time).W(guild == null ? 0 : guild.Info.public_info.point));
				if (ok && guild.WarOpponent != null)
				{
					_SendGuildWarInfo(c, guild);
					_StartGuildWarLater(guild, guild.WarOpponent);
				}
			});
			// Only a queued request is cancelled; a matched one stands.
			_On(fcPacketType.Packet_CancelGuildWarReq, (c, r) =>
			{
				GameGuild guild = State.FindGuild(c.Player.GuildNo);
				bool ok = guild != null && _GradeOf(guild, c.Player.PlayerNo) != (byte)fcE_GUILD_MEMBER_GRADE.MEMBER && guild.WarContinent != 0 && guild.WarOpponent == null;
				if (ok)
					guild.WarContinent = guild.WarTime = 0;
				c.Send(new GameAck(fcPacketType.Packet_CancelGuildWarAck).W(0UL).W((byte)(ok ? 0 : 1)).W(guild == null ? 0L : guild.Info.public_info.no)
					.W(guild == null ? 0 : guild.Info.public_info.point));
			});
			_On(fcPacketType.Packet_GetGuildWarMembersReq, (c, r) =>
			{
				GameGuild guild = State.FindGuild(c.Player.GuildNo);
				List<GamePlayer> list = guild == null ? new List<GamePlayer>() : guild.Members.ConvertAll(State.FindPlayer).FindAll(x => x != null);
				_SendPages(c, fcPacketType.Packet_GetGuildWarMembersAck, list, 10, (p, ack) => _GuildWarMember(p).Serialize(ack.Body));
			});
			// A member of a guild whose battle is on enters it: the battle of the map's mission starts (else result 3, as for one not in the match).
			_On(fcPacketType.Packet_EnterGuildWarReq, (c, r) =>
			{
				GameGuild guild = State.FindGuild(c.Player.GuildNo);
				Dictionary<string, string> map = guild == null || !guild.WarBattle ? null
					: GameData.Rows("OtherDataList").Find(x => x["Type"] == "GuildMatchMap" && x["Param1"] == guild.WarContinent.ToString());
				if (map == null)
				{
					c.Send(new GameAck(fcPacketType.Packet_StartBattleAck).W(0UL).W((byte)3).W(0).W((ushort)0).W((ushort)0).W(false).W((byte)0).W(false).W(0UL));
					return;
				}
				lock (State)
					if (!guild.WarMembers.Contains(c.Player.PlayerNo))
						guild.WarMembers.Add(c.Player.PlayerNo);
				c.MissionKey = int.Parse(map["Param2"]);
				c.OpponentKey = State.FindPlayer(guild.WarOpponent.MasterNo).HeroKey;
				_StartBattle(c);
			});
		}

		// A hero's kill in a guild match counts for its guild, a kill and the data's GuildMatchGetPointPlayer points (the room is not cleared).
		// Both guilds' members in the match are told: the kills by guild number, the points as their team board's (its own guild first).
		bool _GuildWarKill(GameConnection c)
		{
			GameGuild guild = _MissionType(c) == fcE_MISSION_TYPE.GuildMatch ? State.FindGuild(c.Player.GuildNo) : null;
			if (guild == null)
				return false;
			lock (State)
			{
				guild.WarKills++;
				guild.WarPoint += _DataInt("GuildMatchGetPointPlayer");
			}
			GameGuild rival = guild.WarOpponent;
			if (rival != null)
				foreach (GameGuild g in new[] { guild, rival })
					foreach (GameConnection member in g.WarMembers.ConvertAll(_GameConnectionOf).FindAll(x => x != null))
					{
						member.Send(new GameAck(fcPacketType.Packet_NotifyGuildWarKillPointAck).W(0UL).W(guild.Info.public_info.no).W(guild.WarKills));
						member.Send(new GameAck(fcPacketType.Packet_NotifyUpdateTeamScoreAck).W(0L).W(g.WarPoint).W((g == guild ? rival : guild).WarPoint).W(0).W(false));
					}
			return true;
		}

		// The match lasts State.GuildMatchPlayTime seconds from the member's run: the room's time is over, the finish notice follows,
		// and both guilds' match is over (the one with more kills wins; a member who entered later only gets its notices).
		void _EndGuildWarLater(GameConnection c)
		{
			GameGuild guild = State.FindGuild(c.Player.GuildNo);
			if (guild == null || guild.WarOpponent == null)
				return;
			int continent = guild.WarContinent;
			System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(State.GuildMatchPlayTime)).ContinueWith(t =>
			{
				lock (State)
				{
					GameGuild rival = guild.WarOpponent;
					if (rival != null && guild.WarKills != rival.WarKills)
					{
						(guild.WarKills > rival.WarKills ? guild : rival).Info.public_info.guild_war_win_count++;
						(guild.WarKills > rival.WarKills ? rival : guild).Info.public_info.guild_war_lose_count++;
					}
					foreach (GameGuild g in rival == null ? new GameGuild[0] : new[] { guild, rival })
					{
						g.WarContinent = g.WarTime = g.WarPoint = g.WarKills = 0;
						g.WarOpponent = null;
						g.WarBattle = false;
						g.WarMembers.Clear();
					}
				}
				try
				{
					_SendRoomState(c, fcE_BATTLEROOM_STATE.TimeOver);
					c.Send(new GameAck(fcPacketType.Packet_NotifyGuildWarFinishedAck).W(0UL).W(continent));
				}
				catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException || e is InvalidOperationException)
				{
				}
			});
		}

		// The client's schedule: a time key's GuildMatchTime hour (server time, UTC here) next to come; no key (0): GuildMatchWaitTime after the match.
		DateTime _GuildWarStart(int time)
		{
			Dictionary<string, string> hour = GameData.Rows("OtherDataList").Find(x => x["Type"] == "GuildMatchTime" && x["Param2"] == time.ToString());
			DateTime now = DateTime.UtcNow, start = hour == null ? now.AddSeconds(State.GuildMatchWaitTime) : now.Date.AddHours(int.Parse(hour["Param3"]));
			return start > now || hour == null ? start : start.AddDays(1);
		}

		// At its start the matched guilds' battle is on (unless the match has ended meanwhile), and their members are told.
		void _StartGuildWarLater(GameGuild guild, GameGuild rival)
		{
			DateTime start = guild.WarStart;
			foreach (GameGuild g in new[] { guild, rival })
				_GuildCast(g, fcE_COMMUNITY_CAST_TYPE.CAST_GUILD_WAR_MATCHED);
			System.Threading.Tasks.Task.Delay(TimeSpan.FromTicks(Math.Max(0, (start - DateTime.UtcNow).Ticks))).ContinueWith(t =>
			{
				lock (State)
				{
					if (guild.WarOpponent != rival || guild.WarStart != start)
						return;
					guild.WarBattle = rival.WarBattle = true;
				}
				foreach (GameGuild g in new[] { guild, rival })
					_GuildCast(g, fcE_COMMUNITY_CAST_TYPE.CAST_GUILD_WAR_BATTLE_STARTED);
			});
		}

		// A guild event cast to the members on chat (the guild's scalar group), as a member's groupcast reaches them: a scalar one, or one about a member in 64 bytes.
		void _GuildCast(GameGuild guild, fcE_COMMUNITY_CAST_TYPE type, SyncGuildMember about = null)
		{
			int group_type = (int)fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_GUILD;
			fcByteStream binary = new fcByteStream();
			about?.Serialize(binary);
			GameAck ack = new GameAck(about == null ? fcPacketType.Packet_ScalarGroupcastScalarAck : fcPacketType.Packet_ScalarGroupcastBinary64Ack)
				.W(guild.Info.public_info.no).W(0).W(0).W(group_type).W(0UL).S("", 13).W((byte)type);
			if (about == null)
				ack.W(0L);
			else
				ack.W((byte)binary.p_size).Do(s => s.Write(binary.p_data)).Z(64 - binary.p_size);
			foreach (GameConnection target in _GroupMembers(group_type, guild.Info.public_info.no))
			{
				try
				{
					target.Send(ack);
				}
				catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException || e is InvalidOperationException)
				{
				}
			}
		}

		// A cleared mission gives the player's guild the mission's GuildPoint (as the result screen shows it), counted for the member too.
		void _GuildPointOfClear(GameConnection c)
		{
			GameGuild guild = State.FindGuild(c.Player.GuildNo);
			int point = int.Parse(GameData.Row("Mission", c.MissionKey)["GuildPoint"]);
			if (guild != null)
				lock (State)
				{
					guild.Info.public_info.point += point;
					guild.MemberPoints[c.Player.PlayerNo] = _MemberPoint(guild, c.Player.PlayerNo) + point;
				}
		}

		static int _MemberPoint(GameGuild guild, ulong player_no)
		{
			int point;
			return guild.MemberPoints.TryGetValue(player_no, out point) ? point : 0;
		}

		// none / queued / matched (the time left to its start) / battle (with both guilds' points and the members in it).
		void _SendGuildWarInfo(GameConnection c, GameGuild guild)
		{
			GameGuild rival = guild == null ? null : guild.WarOpponent;
			if (guild == null || guild.WarContinent == 0)
				c.Send(new GameAck(fcPacketType.Packet_GetGuildWarInfoNoneAck).W(0UL));
			else if (rival == null)
				c.Send(new GameAck(fcPacketType.Packet_GetGuildWarInfoQueuedAck).W(0UL).W(guild.WarContinent).W(guild.WarTime));
			else if (!guild.WarBattle)
			{
				long remain = Math.Max(0, (long)(guild.WarStart - DateTime.UtcNow).TotalSeconds);
				GameAck ack = new GameAck(fcPacketType.Packet_GetGuildWarInfoMatchedAck).W(0UL).W(guild.WarContinent).W(guild.WarTime).W(remain).W((ulong)Math.Min(guild.Info.public_info.no, rival.Info.public_info.no));
				_GuildWarOpponent(rival).Serialize(ack.Body);
				foreach (GameGuild g in new[] { guild, rival })
					new GuildWarBuffInfo { guild_no = g.Info.public_info.no }.Serialize(ack.Body);
				c.Send(ack);
			}
			else
			{
				GameAck ack = new GameAck(fcPacketType.Packet_GetGuildWarInfoBattleAck).W(0UL).W(guild.WarContinent).W(guild.WarTime).W(0L);
				_GuildWarOpponent(rival).Serialize(ack.Body);
				foreach (GameGuild g in new[] { guild, rival })
					new GuildWarBattleInfo { guild_no = g.Info.public_info.no, point = g.WarPoint, kills = g.WarKills, player_count = (byte)g.WarMembers.Count }.Serialize(ack.Body);
				c.Send(ack);
				List<GamePlayer> members = guild.WarMembers.ConvertAll(State.FindPlayer).FindAll(x => x != null);
				GameAck list = new GameAck(fcPacketType.Packet_GetGuildWarInfoBattleMembersAck).W(0UL).W(guild.Info.public_info.no).W(Math.Min(10, members.Count));
				foreach (GamePlayer p in members.GetRange(0, Math.Min(10, members.Count)))
					_GuildWarMember(p).Serialize(list.Body);
				c.Send(list);
			}
		}

		static GuildWarOpponent _GuildWarOpponent(GameGuild guild)
		{
			GuildPublicInfo info = guild.Info.public_info;
			return new GuildWarOpponent { guild_no = info.no, guild_name = info.name, guild_nation_code = info.nation_code, guild_symbol = info.symbol,
				guild_war_win_count = (short)info.guild_war_win_count, guild_war_lose_count = (short)info.guild_war_lose_count };
		}

		static GuildWarMember _GuildWarMember(GamePlayer p)
		{
			return new GuildWarMember { player_no = p.PlayerNo, player_name = GameAck.Chars(p.Name, 13), player_level = (short)p.Level, player_nation_code = GameAck.Chars(p.Nation, 11),
				player_leader_hero_no = p.HeroNo, player_leader_hero_key = (short)p.HeroKey, player_leader_hero_sex = p.Sex, player_leader_hero_level = (short)p.HeroLevel };
		}

		// A list in acks of at most `page` rows (one ack when it is empty), each with its start and end flags and its count.
		static void _SendPages<T>(GameConnection c, fcPacketType id, List<T> list, int page, Action<T, GameAck> write)
		{
			int i = 0;
			do
			{
				int count = Math.Min(page, list.Count - i);
				GameAck ack = new GameAck(id).W(0UL).W(i == 0).W(i + count >= list.Count).W(count);
				for (int n = i; n < i + count; n++)
					write(list[n], ack);
				c.Send(ack);
				i += count;
			}
			while (i < list.Count);
		}

		// The master's answer to a join request; an accepted player who joined another guild meanwhile is refused (3: joined_other_guild_already).
		void _AnswerJoinRequest(GameConnection c, ulong player_no, bool accept)
		{
			GameGuild guild = State.FindGuild(c.Player.GuildNo);
			GamePlayer p = State.FindPlayer(player_no);
			byte result = (byte)(guild == null || p == null || guild.MasterNo != c.Player.PlayerNo || !guild.Requests.Contains(player_no) ? 1 : accept && p.GuildNo != 0 ? 3 : 0);
			if (guild != null)
				lock (State)
					guild.Requests.Remove(player_no);
			if (result == 0 && accept)
			{
				State.JoinGuild(guild, p);
				_GuildLog(guild, p, fcE_COMMUNITY_CAST_TYPE.CAST_ADD_GUILD_MEMBER, c.Player.Name, 0);
				_CastTo(p, c.Player, fcE_COMMUNITY_CAST_TYPE.CAST_ADD_GUILD_MEMBER, guild.Info.public_info.no);
			}
			c.Send(new GameAck(accept ? fcPacketType.Packet_AcceptRequestToJoinGuildAck : fcPacketType.Packet_RejectRequestToJoinGuildAck).W(0UL).W(result).W(player_no));
		}

		// Writes an entry of the guild's log board (the web stand-in's guild logs), when it is joined: the player it is about,
		// the member who did it (the {Staff} of its text) and a grade for grade changes.
		public Action<long, long, string, short, string, long> GuildLogged;

		void _GuildLog(GameGuild guild, GamePlayer about, fcE_COMMUNITY_CAST_TYPE type, string by, long value)
		{
			if (GuildLogged != null && about != null)
				GuildLogged(guild.Info.public_info.no, about.AccountNo, about.Name, (short)type, by, value);
		}

		GameGuild _MasteredGuild(GameConnection c)
		{
			GameGuild guild = State.FindGuild(c.Player.GuildNo);
			return guild != null && guild.MasterNo == c.Player.PlayerNo ? guild : null;
		}

		static byte _GradeOf(GameGuild guild, ulong player_no)
		{
			byte grade;
			if (player_no == guild.MasterNo)
				return (byte)fcE_GUILD_MEMBER_GRADE.MASTER;
			return guild.Grades.TryGetValue(player_no, out grade) ? grade : (byte)fcE_GUILD_MEMBER_GRADE.MEMBER;
		}

		GameAck _GuildList(GameAck ack, string word)
		{
			List<GameGuild> list;
			lock (State)
				list = State.Guilds.FindAll(g => new string(g.Info.public_info.name).Contains(word));
			ack.W(true).W(true).W(list.Count);
			foreach (GameGuild guild in list)
				guild.Info.public_info.Serialize(ack.Body);
			return ack;
		}
	}
}
