// Stand-in for the game's servers: the player-versus-player modes on the simple battle of GameServer.Battle (the opponent is its monster).
// Ranking match: a rank no player holds is the data's RankingMatchDummy opponent of that rank range; a new player enters below every rank;
// the info lists the player and the three ranks above; a start fights that rank's hero (a dummy's character key) and its death is won:
// a higher opponent swaps ranks with the player, the history keeps the battle, and the result is sent instead of the room's clear;
// the hero's death loses it (the ranks stay), its result sent instead of the room's game over.
// Death match: no other party is queued, so a search is matched at once against a team of one hero of the player's kind; its death
// wins the match (team score, the room's time over, the rating up by the data's DeathMatchApplyPoint).
using System;
using System.Collections.Generic;

namespace Servers
{
	public partial class GameServer
	{
		void _AddPvPHandlers()
		{
			_On(fcPacketType.Packet_GetRankingMatchInfoReq, (c, r) => _SendRankingMatchInfo(c));
			_On(fcPacketType.Packet_RefreshRankingMatchInfoReq, (c, r) => _SendRankingMatchInfo(c));
			_On(fcPacketType.Packet_StartRankingMatchReq, (c, r) =>
			{
				int mission_key = r.Skip(10).I32(), rank = r.I32();
				short consume = short.Parse(GameData.Row("Mission", mission_key)["StaminaValue"]);
				GamePlayer p = c.Player, opponent = _RankedPlayer(rank);
				Dictionary<string, string> dummy = opponent == null ? _RankingDummy(rank) : null;
				if (_StaminaOf(p, fcE_STAMINA_TYPE.RankingMatch) < consume || rank >= _RankOf(p) || (opponent == null && dummy == null))
				{
					_Nak(c, r.Id, (uint)fcE_NAK_TYPE.StartBattleError);
					return;
				}
				_Consume(c, consume, fcE_STAMINA_TYPE.RankingMatch);
				c.MissionKey = mission_key;
				c.OpponentRank = rank;
				c.OpponentKey = opponent != null ? opponent.HeroKey : int.Parse(dummy["Param3"]);
				c.Send(new GameAck(fcPacketType.Packet_RankingMatchCharacterListAck).W(0UL)
					.Do(new RankingMatchPlayer { hero_key = p.HeroKey, name = GameAck.Chars(p.Name, 13) }.Serialize)
					.Do(new RankingMatchPlayer { hero_key = c.OpponentKey, name = GameAck.Chars(opponent == null ? "" : opponent.Name, 13) }.Serialize));
				_StartBattle(c);
			});
			_On(fcPacketType.Packet_CreateDeathMatchPartyReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_CreateDeathMatchPartyAck).W(0UL).W((byte)0).W(State.NextNo()).W((byte)0));
			});
			_On(fcPacketType.Packet_FindDeathMatchPartyReq, (c, r) =>
			{
				ulong party_no = r.Skip(10).U64();
				GamePlayer p = c.Player;
				Dictionary<string, string> mission = GameData.Rows("Mission").Find(x => x["MissionType"] == fcE_MISSION_TYPE.DeathMatch.ToString());
				short consume = short.Parse(mission["StaminaValue"]);
				int daily = (int)fcE_DAILY_ACTIVITY_TYPE.DAT_DEATHMATCH;
				c.Send(new GameAck(fcPacketType.Packet_FindDeathMatchPartyAck).W(0UL).W((byte)(p.DailyActivity[daily] < consume ? 1 : 0)));
				if (p.DailyActivity[daily] < consume)
					return;
				c.Send(new GameAck(fcPacketType.Packet_NotifyFindingDeathMatchPartyAck).W(0UL));
				c.Send(new GameAck(fcPacketType.Packet_ConsumeDailyActivityAck).W(0UL).W((short)daily).W(p.DailyActivity[daily] -= consume));
				c.MissionKey = int.Parse(mission["Key"]);
				c.OpponentKey = p.HeroKey;
				GameAck list = new GameAck(fcPacketType.Packet_DeathMatchCharacterListAck).W(0UL);
				new DeathMatchPlayer { party_no = party_no, player_no = p.PlayerNo, player_level = (short)p.Level, level = (short)p.HeroLevel, hero_key = p.HeroKey, name = GameAck.Chars(p.Name, 13), sex = p.Sex }.Serialize(list.Body);
				new DeathMatchPlayer { party_no = party_no + 1, level = 1, hero_key = c.OpponentKey }.Serialize(list.Body);
				for (int i = 2; i < 6; i++)
					new DeathMatchPlayer().Serialize(list.Body);
				c.Send(list);
				_StartBattle(c);
			});
			// One page of up to ten battles.
			_On(fcPacketType.Packet_GetRankingMatchHistoryReq, (c, r) =>
			{
				List<RankingMatchHistoryInfo> list = c.Player.RankingHistory;
				GameAck ack = new GameAck(fcPacketType.Packet_GetRankingMatchHistoryAck).W(0UL).W(Math.Min(list.Count, 10));
				for (int i = 0; i < 10; i++)
					(i < list.Count ? list[i] : new RankingMatchHistoryInfo()).Serialize(ack.Body);
				c.Send(ack.W(true).W(true));
			});
		}

		// The player's rank; a player not ranked yet enters below the dummies' ranks and every ranked player.
		int _RankOf(GamePlayer p)
		{
			lock (State)
			{
				if (p.RankingRank == 0)
				{
					int last = 0;
					foreach (Dictionary<string, string> row in GameData.Rows("OtherDataList").FindAll(x => x["Type"] == "RankingMatchDummy"))
						last = Math.Max(last, int.Parse(row["Param2"]));
					foreach (GamePlayer other in State.Players)
						last = Math.Max(last, other.RankingRank);
					p.RankingRank = last + 1;
				}
				return p.RankingRank;
			}
		}

		GamePlayer _RankedPlayer(int rank)
		{
			lock (State)
				return State.Players.Find(x => x.RankingRank == rank);
		}

		static Dictionary<string, string> _RankingDummy(int rank)
		{
			return GameData.Rows("OtherDataList").Find(x => x["Type"] == "RankingMatchDummy" && int.Parse(x["Param1"]) <= rank && rank <= int.Parse(x["Param2"]));
		}

		// The player and the (up to) three ranks above it, players or dummies (hero_no 0: the client shows the dummy of that rank).
		void _SendRankingMatchInfo(GameConnection c)
		{
			GamePlayer p = c.Player;
			int rank = _RankOf(p), count = Math.Min(4, rank);
			GameAck ack = new GameAck(fcPacketType.Packet_GetRankingMatchInfoAck).W(0UL).W(false).W(0).W(count);
			for (int i = 0; i < 4; i++)
			{
				GamePlayer holder = i < count ? _RankedPlayer(rank - i) : null;
				RankingMatchCandidateInfo info = new RankingMatchCandidateInfo { rank = i < count ? rank - i : 0 };
				if (holder != null)
				{
					info.player_no = holder.PlayerNo;
					info.name = GameAck.Chars(holder.Name, 13);
					info.hero_no = holder.HeroNo;
					info.hero_key = (short)holder.HeroKey;
					info.hero_level = (short)holder.HeroLevel;
				}
				info.Serialize(ack.Body);
			}
			c.Send(ack.W(true).W(true));
		}

		// The opponent died: a player-versus-player battle ends with its own result (true), not the room's clear and rewards.
		bool _PvPCleared(GameConnection c)
		{
			if (_MissionType(c) == fcE_MISSION_TYPE.DeathMatch)
			{
				int old_rating = c.Player.DeathMatchRating;
				Dictionary<string, string> point = GameData.Rows("OtherDataOne").Find(x => x["Name"] == "DeathMatchApplyPoint");
				c.Player.DeathMatchRating += point == null ? 0 : int.Parse(point["Int1"]);
				c.Send(new GameAck(fcPacketType.Packet_NotifyUpdateTeamScoreAck).W(0L).W(1).W(0).W(0).W(true));
				_SendRoomState(c, fcE_BATTLEROOM_STATE.TimeOver);
				c.Send(new GameAck(fcPacketType.Packet_NotifyFinishedDeathMatchAck).W(0L).W(old_rating).W(c.Player.DeathMatchRating).W(c.HeroHp / 10).W(0).W((byte)0));
				return true;
			}
			return _RankingMatchResult(c, true);
		}

		// A ranking match is over (the hero died: lost, the ranks stay): its result is sent instead of the room's clear or game over.
		bool _RankingMatchResult(GameConnection c, bool win)
		{
			if (_MissionType(c) != fcE_MISSION_TYPE.RankingMatch)
				return false;
			GamePlayer p = c.Player, opponent = _RankedPlayer(c.OpponentRank);
			int before = _RankOf(p), opponent_before = c.OpponentRank;
			bool swap = win && opponent_before < before;
			lock (State)
			{
				if (swap)
				{
					p.RankingRank = opponent_before;
					if (opponent != null)
						opponent.RankingRank = before;
				}
				p.RankingHistory.Insert(0, new RankingMatchHistoryInfo { _opponent_player_no = opponent == null ? 0 : opponent.PlayerNo, _result = (byte)(win ? 1 : 0), _before_rank = before,
					_after_rank = p.RankingRank, _opponent_player_name = GameAck.Chars(opponent == null ? "" : opponent.Name, 13), _opponent_hero_no = opponent == null ? 0 : opponent.HeroNo,
					_opponent_hero_key = (short)c.OpponentKey });
			}
			c.Send(new GameAck(fcPacketType.Packet_RankingMatchResultAck).W(0UL).W(win).W(before).W(p.RankingRank).W(opponent_before).W(swap ? before : opponent_before));
			return true;
		}
	}
}
