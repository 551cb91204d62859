// Stand-in for the game's servers: guild handlers (list, search, create, info and members, join, quit, delete).
using System;
using System.Collections.Generic;

namespace Servers
{
	public partial class GameServer
	{
		void _AddGuildHandlers()
		{
			_On(fcPacketType.Packet_GetGuildListReq, (c, r) =>
			{
				c.Send(_GuildList(new GameAck(fcPacketType.Packet_GetGuildListAck).W(0UL), ""));
			});
			_On(fcPacketType.Packet_SearchGuildReq, (c, r) =>
			{
				string word = r.Skip(10).S(19);
				c.Send(_GuildList(new GameAck(fcPacketType.Packet_SearchGuildAck).W(0UL).S(word, 19), word));
			});
			_On(fcPacketType.Packet_CreateGuildReq, (c, r) =>
			{
				string name = r.Skip(10).S(19);
				byte join_type = r.U8();
				bool taken;
				lock (State)
					taken = State.Guilds.Exists(g => new string(g.Info.public_info.name).TrimEnd('\0') == name);
				byte result = (byte)(name.Trim().Length == 0 || taken || c.Player.GuildNo != 0 ? 1 : 0);
				GameGuild guild = null;
				if (result == 0)
				{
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
						grade = _GradeOf(guild, p.PlayerNo), nation_code = GameAck.Chars(p.Nation, 11) }.Serialize(ack.Body);
				c.Send(ack);
			});
			_On(fcPacketType.Packet_RequestToJoinGuildReq, (c, r) =>
			{
				GameGuild guild = State.FindGuild((ulong)r.Skip(10).I64());
				bool ok = guild != null && c.Player.GuildNo == 0;
				if (ok && guild.Info.public_info.join_info.join_type == (byte)fcE_GUILD_JOIN_TYPE.AUTO)
					State.JoinGuild(guild, c.Player);
				else if (ok)
					lock (State)
						guild.Requests.Add(c.Player.PlayerNo);
				c.Send(new GameAck(fcPacketType.Packet_RequestToJoinGuildAck).W(0UL).W((byte)(ok ? 0 : 1)).W(0));
			});
			_On(fcPacketType.Packet_GetRequestsToJoinGuildReq, (c, r) =>
			{
				GameGuild guild = State.FindGuild(c.Player.GuildNo);
				List<GamePlayer> list = guild == null ? new List<GamePlayer>() : guild.Requests.ConvertAll(State.FindPlayer).FindAll(x => x != null);
				int i = 0;
				do
				{
					int count = Math.Min(5, list.Count - i);
					GameAck ack = new GameAck(fcPacketType.Packet_GetRequestsToJoinGuildAck).W(0UL).W(i == 0).W(i + count >= list.Count).W(count);
					for (int n = i; n < i + count; n++)
						new GuildRequestsToJoin { player_no = list[n].PlayerNo, level = (short)list[n].HeroLevel, leader_hero_key = (short)list[n].HeroKey, sex = list[n].Sex,
							name = GameAck.Chars(list[n].Name, 13) }.Serialize(ack.Body);
					c.Send(ack);
					i += count;
				}
				while (i < list.Count);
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
					lock (State)
						guild.Grades[no] = grade;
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
			_On(fcPacketType.Packet_QuitGuildReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				GamePlayer p = State.FindPlayer(no);
				GameGuild guild = p == null ? null : State.FindGuild(p.GuildNo);
				if (guild != null)
					lock (State)
					{
						guild.Members.Remove(no);
						guild.Info.public_info.member_count = (byte)guild.Members.Count;
						p.GuildNo = 0;
					}
				c.Send(new GameAck(fcPacketType.Packet_QuitGuildAck).W(0UL).W((byte)(guild == null ? 1 : 0)).W(no));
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
				c.Send(new GameAck(fcPacketType.Packet_DeleteGuildAck).W(0UL).W(no).W((byte)(ok ? 0 : 1)));
			});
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
				State.JoinGuild(guild, p);
			c.Send(new GameAck(accept ? fcPacketType.Packet_AcceptRequestToJoinGuildAck : fcPacketType.Packet_RejectRequestToJoinGuildAck).W(0UL).W(result).W(player_no));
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
