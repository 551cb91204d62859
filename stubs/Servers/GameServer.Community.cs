// Stand-in for the game's servers: community handlers on the chat connections: group registration, unicasts (receiver gets result 0,
// the sender 1 = delivered or 2 = not connected) and groupcasts to the connections registered in the group.
using System;
using System.Collections.Generic;

namespace Servers
{
	public partial class GameServer
	{
		void _AddCommunityHandlers()
		{
			_On(fcPacketType.Packet_RegisterToStringGroupReq, (c, r) =>
			{
				int game_id = r.I32(), world_no = r.I32(), group_type = r.I32();
				ulong account_no = r.U64();
				string name = r.S(13), old_group = r.S(25);
				bool move = r.Bool();
				string group = r.S(25);
				byte group_no = r.U8();
				r.Bool();
				bool notify = r.Bool();
				lock (c.Groups)
				{
					if (move)
						c.Groups.Remove(_GroupKey(group_type, old_group));
					c.Groups.Add(_GroupKey(group_type, group));
				}
				c.Send(new GameAck(fcPacketType.Packet_RegisterToStringGroupAck).W((byte)0).W(game_id).W(world_no).W(group_type).W(account_no)
					.S(name, 13).S(old_group, 25).W(move).S(group, 25).W(group_no).W(_GroupMembers(group_type, group).Count).W(notify));
			});
			_On(fcPacketType.Packet_RegisterToScalarGroupReq, (c, r) =>
			{
				int game_id = r.I32(), world_no = r.I32(), group_type = r.I32();
				ulong account_no = r.U64();
				string name = r.S(13);
				long group = r.I64();
				bool notify = r.Bool();
				lock (c.Groups)
					c.Groups.Add(_GroupKey(group_type, group));
				c.Send(new GameAck(fcPacketType.Packet_RegisterToScalarGroupAck).W((byte)0).W(game_id).W(world_no).W(group_type).W(account_no)
					.S(name, 13).W(group).W(_GroupMembers(group_type, group).Count).W(notify));
			});
			_On(fcPacketType.Packet_UnicastStringReq, (c, r) =>
			{
				int game_id = r.I32(), world_no = r.I32(), group_type = r.I32();
				ulong sender_account = r.U64();
				string sender = r.S(13);
				ulong sender_player = r.U64();
				GamePlayer to = State.FindPlayer(r.S(13));
				byte cast_type = r.U8();
				string message = r.S(65);
				_Unicast(c, to, result => new GameAck(fcPacketType.Packet_UnicastStringAck).W(result).W(game_id).W(world_no).W(group_type).W(sender_account)
					.S(sender, 13).W(sender_player).W(to == null ? 0UL : (ulong)to.AccountNo).S(to == null ? "" : to.Name, 13).W(cast_type).S(message, 65));
			});
			_On(fcPacketType.Packet_UnicastScalarReq, (c, r) => _UnicastRaw(c, r, fcPacketType.Packet_UnicastScalarAck));
			_On(fcPacketType.Packet_UnicastBinary16Req, (c, r) => _UnicastRaw(c, r, fcPacketType.Packet_UnicastBinary16Ack));
			_On(fcPacketType.Packet_StringGroupcastStringReq, (c, r) =>
			{
				string group = r.S(25);
				int game_id = r.I32(), world_no = r.I32(), group_type = r.I32();
				ulong sender_account = r.U64(), sender_player = r.U64();
				byte cast_type = r.U8();
				string message = r.S(65);
				GameAck ack = new GameAck(fcPacketType.Packet_StringGroupcastStringAck).S(group, 25).W(game_id).W(world_no).W(group_type).W(sender_account)
					.S(_NameOf(c), 13).W(sender_player).W(cast_type).S(message, 65);
				foreach (GameConnection target in _GroupMembers(group_type, group))
					target.Send(ack);
			});
			_On(fcPacketType.Packet_ScalarGroupcastStringReq, (c, r) =>
			{
				long group = r.I64();
				int game_id = r.I32(), world_no = r.I32(), group_type = r.I32();
				ulong sender_account = r.U64(), sender_player = r.U64();
				byte cast_type = r.U8();
				string message = r.S(65);
				GameAck ack = new GameAck(fcPacketType.Packet_ScalarGroupcastStringAck).W(group).W(game_id).W(world_no).W(group_type).W(sender_account)
					.S(_NameOf(c), 13).W(sender_player).W(cast_type).S(message, 65);
				foreach (GameConnection target in _GroupMembers(group_type, group))
					target.Send(ack);
			});
			_On(fcPacketType.Packet_ScalarGroupcastScalarReq, (c, r) => _GroupcastRaw(c, r, fcPacketType.Packet_ScalarGroupcastScalarAck));
			_On(fcPacketType.Packet_ScalarGroupcastBinary16Req, (c, r) => _GroupcastRaw(c, r, fcPacketType.Packet_ScalarGroupcastBinary16Ack));
			_On(fcPacketType.Packet_ScalarGroupcastBinary32Req, (c, r) => _GroupcastRaw(c, r, fcPacketType.Packet_ScalarGroupcastBinary32Ack));
			_On(fcPacketType.Packet_ScalarGroupcastBinary128Req, (c, r) => _GroupcastRaw(c, r, fcPacketType.Packet_ScalarGroupcastBinary128Ack));
		}

		static string _GroupKey(int group_type, object group)
		{
			return group_type + ":" + group;
		}

		List<GameConnection> _GroupMembers(int group_type, object group)
		{
			string key = _GroupKey(group_type, group);
			lock (_connections)
				return _connections.FindAll(x => x.ServerType == CommunityGateway && x.Groups.Contains(key));
		}

		// The name of the player logged in on the game port with the chat connection's account.
		string _NameOf(GameConnection chat)
		{
			lock (_connections)
			{
				GameConnection game = _connections.Find(x => x.ServerType == Game && x.AccountNo == chat.AccountNo && x.Player != null);
				return game == null ? "" : game.Player.Name;
			}
		}

		void _Unicast(GameConnection c, GamePlayer to, Func<byte, GameAck> ack)
		{
			List<GameConnection> targets;
			lock (_connections)
				targets = _connections.FindAll(x => x.ServerType == CommunityGateway && to != null && x.AccountNo == to.AccountNo);
			foreach (GameConnection target in targets)
				target.Send(ack(0));
			c.Send(ack((byte)(targets.Count > 0 ? 1 : 2)));
		}

		// A party cast to a player of State who isn't connected is answered as that player would: an invitation is accepted
		// at once, and the request to join (after the inviter made the party) adds the player to the party, ready.
		bool _PartyBotAnswers(GameConnection c, int game_id, int world_no, int group_type, ulong sender_account, string sender, GamePlayer to, byte[] rest)
		{
			fcE_COMMUNITY_CAST_TYPE cast = (fcE_COMMUNITY_CAST_TYPE)rest[0];
			long scalar = BitConverter.ToInt64(rest, 1);
			bool online;
			lock (_connections)
				online = to != null && _connections.Exists(x => x.ServerType == CommunityGateway && x.AccountNo == to.AccountNo);
			if (to == null || online || (cast != fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_INVITATION && cast != fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_REQUEST_TO_ADD_PLAYER))
				return false;
			Func<byte, ulong, string, ulong, string, byte, GameAck> ack = (result, from_account, from, to_account, to_name, type) => new GameAck(fcPacketType.Packet_UnicastScalarAck)
				.W(result).W(game_id).W(world_no).W(group_type).W(from_account).S(from, 13).W(to_account).S(to_name, 13).W(type).W(0L);
			c.Send(ack(1, sender_account, sender, (ulong)to.AccountNo, to.Name, (byte)cast));
			if (cast == fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_INVITATION)
			{
				c.Send(ack(0, (ulong)to.AccountNo, to.Name, sender_account, sender, (byte)fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_ACCEPTANCE));
				return true;
			}
			GameParty party = _FindParty((ulong)scalar);
			if (party == null || party.Members.Count >= 3)
				return true;
			RaidPartyPlayerInfo info = new RaidPartyPlayerInfo { account_no = (ulong)to.AccountNo, player_no = to.PlayerNo, hero_key = to.HeroKey, hero_level = to.HeroLevel, connected = true, ready = true };
			lock (State)
				party.Members.Add(info);
			_SendParty(party, new GameAck(fcPacketType.Packet_AddRaidPartyPlayerAck).W(0UL).W(party.No).Do(info.Serialize));
			return true;
		}

		// Unicast requests whose ack is the request with result first and receiver_account_no after the receiver name.
		void _UnicastRaw(GameConnection c, GameRequest r, fcPacketType ack_id)
		{
			int game_id = r.I32(), world_no = r.I32(), group_type = r.I32();
			ulong sender_account = r.U64();
			string sender = r.S(13), to_name = r.S(13);
			GamePlayer to = State.FindPlayer(to_name);
			byte[] rest = r.Rest();
			if (ack_id == fcPacketType.Packet_UnicastScalarAck && _PartyBotAnswers(c, game_id, world_no, group_type, sender_account, sender, to, rest))
				return;
			if (ack_id == fcPacketType.Packet_UnicastScalarAck && _TrainingBotAnswers(c, game_id, world_no, group_type, sender_account, sender, to, rest))
				return;
			_Unicast(c, to, result => new GameAck(ack_id).W(result).W(game_id).W(world_no).W(group_type).W(sender_account).S(sender, 13)
				.W(to == null ? 0UL : (ulong)to.AccountNo).S(to == null ? to_name : to.Name, 13).Do(s => s.Write(rest)));
		}

		// Scalar groupcasts whose ack is the request with sender_name after sender_account_no.
		void _GroupcastRaw(GameConnection c, GameRequest r, fcPacketType ack_id)
		{
			long group = r.I64();
			int game_id = r.I32(), world_no = r.I32(), group_type = r.I32();
			ulong sender_account = r.U64();
			GameAck ack = new GameAck(ack_id).W(group).W(game_id).W(world_no).W(group_type).W(sender_account).S(_NameOf(c), 13).Do(s => s.Write(r.Rest()));
			foreach (GameConnection target in _GroupMembers(group_type, group))
				target.Send(ack);
		}
	}
}
