// Stand-in for the game's servers: raid party handlers (create, players, add, remove, ready, find, start battle, each member spending the raid stamina); members are told on their game connections.
// The started raid is one battle: each member's client is sent the other members' heroes, and the members share its monster.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Servers
{
	public partial class GameServer
	{
		void _AddPartyHandlers()
		{
			_On(fcPacketType.Packet_CreateRaidPartyReq, (c, r) =>
			{
				RaidPartyPlayerInfo info = new RaidPartyPlayerInfo();
				r.Skip(10).Do(info.Deserialize);
				_LeaveParty(c.Player.PlayerNo, 0);
				GameParty party = new GameParty { No = State.NextNo(), MapKey = r.I32() };
				info.is_master = true;
				info.connected = true;
				party.Members.Add(info);
				lock (State)
					State.Parties.Add(party);
				c.Send(new GameAck(fcPacketType.Packet_CreateRaidPartyAck).W(0UL).W((byte)0).W(party.No));
			});
			_On(fcPacketType.Packet_GetRaidPartyPlayersReq, (c, r) =>
			{
				GameParty party = _FindParty(r.Skip(10).U64());
				RaidPartyInfo info = new RaidPartyInfo();
				if (party != null)
				{
					info.party_no = party.No;
					info.party_player_count = party.Members.Count;
					party.Members.CopyTo(info.party_players);
				}
				c.Send(new GameAck(fcPacketType.Packet_GetRaidPartyPlayersAck).W(0UL).Do(info.Serialize));
			});
			_On(fcPacketType.Packet_AddRaidPartyPlayerReq, (c, r) =>
			{
				GameParty party = _FindParty(r.Skip(10 + 4).U64());
				RaidPartyPlayerInfo info = new RaidPartyPlayerInfo();
				r.Do(info.Deserialize);
				if (party == null || party.Members.Count >= 3)
				{
					_Nak(c, r.Id, 0);
					return;
				}
				info.is_master = false;
				info.connected = true;
				lock (State)
					party.Members.Add(info);
				_SendParty(party, new GameAck(fcPacketType.Packet_AddRaidPartyPlayerAck).W(0UL).W(party.No).Do(info.Serialize));
			});
			_On(fcPacketType.Packet_RemoveRaidPartyPlayerReq, (c, r) =>
			{
				r.Skip(10).U64();
				_LeaveParty(c.Player.PlayerNo, r.U8());
			});
			// The sender's ready is answered to it and told to the party's members.
			_On(fcPacketType.Packet_RaidPartyPlayerReadyReq, (c, r) =>
			{
				GameParty party = _FindParty(r.Skip(10).U64());
				bool ready = r.Bool();
				RaidPartyPlayerInfo me = party == null ? null : party.Members.Find(x => x.player_no == c.Player.PlayerNo);
				c.Send(new GameAck(fcPacketType.Packet_RaidPartyPlayerReadyAck).W(0UL).W(ready));
				if (me == null)
					return;
				me.ready = ready;
				_SendParty(party, new GameAck(fcPacketType.Packet_NotifyPartyPlayerReadyAck).W(0UL).W(c.Player.PlayerNo).W(ready));
			});
			// No other players are queued, so the search runs until it is cancelled; the party's members are told it started.
			_On(fcPacketType.Packet_FindRaidPartyPlayersReq, (c, r) =>
			{
				GameParty party = _FindParty(r.Skip(10).U64());
				c.Send(new GameAck(fcPacketType.Packet_FindRaidPartyPlayersAck).W(0UL).W((byte)(party == null ? 1 : 0)));
				if (party != null)
					_SendParty(party, new GameAck(fcPacketType.Packet_NotifyFindingRaidPartyPlayersAck).W(0UL));
			});
			_On(fcPacketType.Packet_CancelFindingRaidPartyPlayersReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_CancelFindingRaidPartyPlayersAck).W(0UL));
			});
			_On(fcPacketType.Packet_StartRaidBattleReq, (c, r) =>
			{
				GameParty party = _FindParty(r.Skip(10).U64());
				byte consume = r.U8();
				List<GameConnection> members = party == null ? new List<GameConnection>() : _MemberConnections(party);
				// A member short of the raid stamina the start costs: no one starts.
				bool refused = party == null || members.Exists(mc => _StaminaOf(mc.Player, fcE_STAMINA_TYPE.Raid) < consume);
				c.Send(new GameAck(fcPacketType.Packet_StartRaidBattleAck).W(0UL).W((byte)(refused ? 1 : 0)));
				if (refused)
					return;
				foreach (GameConnection mc in members)
				{
					mc.MissionKey = party.MapKey;
					_Consume(mc, consume, fcE_STAMINA_TYPE.Raid);
					_StartBattle(mc, party.No);
				}
			});
		}

		GameParty _FindParty(ulong party_no)
		{
			lock (State)
				return State.Parties.Find(x => x.No == party_no);
		}

		// The party the player is a member of (null: none).
		GameParty _PartyOf(ulong player_no)
		{
			lock (State)
				return State.Parties.Find(x => x.Members.Exists(m => m.player_no == player_no));
		}

		// The other members of c's party whose game connections run c's raid battle (none outside a raid).
		List<GameConnection> _RaidMates(GameConnection c)
		{
			GameParty party = _PartyOf(c.Player.PlayerNo);
			if (party == null || _MissionType(c) != fcE_MISSION_TYPE.Raid)
				return new List<GameConnection>();
			return _MemberConnections(party).FindAll(mc => mc != c && mc.MissionKey == c.MissionKey);
		}

		// The game connections of the party's members who are connected.
		List<GameConnection> _MemberConnections(GameParty party)
		{
			List<GameConnection> connections = new List<GameConnection>();
			foreach (RaidPartyPlayerInfo member in party.Members.ToArray())
				if (_GameConnectionOf(member.player_no) is GameConnection mc)
					connections.Add(mc);
			return connections;
		}

		// A raid's members fight one monster: a member's hit leaves it its hp on each mate's screen too, and its death clears the raid for each
		// (each mate under its own fight lock, taken apart from the hitter's).
		void _RaidMonsterHp(GameConnection c)
		{
			int hp = c.MonsterHp;
			foreach (GameConnection mate in _RaidMates(c))
				Task.Run(() =>
				{
					lock (mate.Fight)
					{
						if (mate.MonsterHp <= hp)
							return;
						mate.Send(new GameAck(fcPacketType.Packet_UpdateHpAndManaAck).W(0L).W((byte)1).W((ushort)2).W(true).W(hp).W(hp - mate.MonsterHp).W(State.MonsterHp));
						if ((mate.MonsterHp = hp) > 0)
							return;
						_SendAI(mate, new CharacterAIInfoData { state = (byte)fcE_AI_STATE.Dead, battle_uid = 2, pos_z = 5, ai_param1 = 1 });
						_ModeCleared(mate);
						_SendRoomState(mate, fcE_BATTLEROOM_STATE.GameClear);
						_Reward(mate, mate.Player, BATTLE_REWARD_TYPE.NONE);
						_QuestCleared(mate);
					}
				});
		}

		void _SendParty(GameParty party, GameAck ack)
		{
			foreach (GameConnection mc in _MemberConnections(party))
				mc.Send(ack);
		}

		// Takes the player out of its party (telling every member, the player too); an emptied party is dropped, a leaving master is replaced (the
		// members told the new one).
		void _LeaveParty(ulong player_no, byte reason)
		{
			GameParty party = _PartyOf(player_no);
			if (party == null)
				return;
			_SendParty(party, new GameAck(fcPacketType.Packet_RemoveRaidPartyPlayerAck).W(0UL).W(party.No).W(player_no).W(reason));
			lock (State)
			{
				party.Members.RemoveAll(m => m.player_no == player_no);
				if (party.Members.Count == 0)
					State.Parties.Remove(party);
				if (party.Members.Count == 0 || party.Members.Exists(m => m.is_master))
					return;
				party.Members[0].is_master = true;
			}
			_SendParty(party, new GameAck(fcPacketType.Packet_NotifyPartyMasterChangedAck).W(player_no).W(party.No).W(party.Members[0].player_no));
		}
	}
}
