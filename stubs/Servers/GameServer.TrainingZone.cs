// Stand-in for the game's servers: another player's training zone and the casts the server sends a player itself. An invited player's OK
// (EnterTrainingzoneReq with the inviter's player no) starts the inviter's running training-zone mission for the invited player; once it runs,
// each hero joins the other's zone and the inviter's hero is the invited player's host (result 1, NotFoundPlayer: the inviter runs none).
using System.Collections.Generic;

namespace Servers
{
	public partial class GameServer
	{
		void _AddTrainingZoneHandlers()
		{
			_On(fcPacketType.Packet_EnterTrainingzoneReq, (c, r) =>
			{
				GameConnection host = _GameConnectionOf(r.Skip(10).U64());
				bool open = host != null && host != c && _MissionType(host) == fcE_MISSION_TYPE.TrainingZone;
				c.Send(new GameAck(fcPacketType.Packet_EnterTrainingzoneAck).W(0UL).W((byte)(open ? 0 : 1)));
				if (!open)
					return;
				c.MissionKey = host.MissionKey;
				_StartBattle(c);
				c.TrainingHost = host;
			});
		}

		// The training zone runs: its host is the player's own hero, or for an invited player the host's hero, who joins the zone as the
		// invited player's hero joins the host's.
		void _SetTrainingHost(GameConnection c)
		{
			int host_uid = 1;
			if (c.TrainingHost != null && c.TrainingHost.Player != null)
			{
				host_uid = _JoinTrainingZone(c, c.TrainingHost.Player);
				_JoinTrainingZone(c.TrainingHost, c.Player);
			}
			c.Send(new GameAck(fcPacketType.Packet_SetTrainingzoneHostUidAck).W(0UL).W(host_uid));
		}

		// Another player's hero enters the zone (or raid) running on c (its character, its battle info, its wait); its battle id, 3 on, is its place among the players.
		int _JoinTrainingZone(GameConnection c, GamePlayer p)
		{
			int battle_id;
			lock (State)
				battle_id = 3 + State.Players.IndexOf(p);
			GameAck list = new GameAck(fcPacketType.Packet_CharacterListAck).W(0L).W((byte)1);
			new CharacterBattleInfo { player_no = p.PlayerNo, hero_no = p.HeroNo, battle_id = battle_id, character_key = p.HeroKey, level = p.HeroLevel, name = GameAck.Chars(p.Name, 13),
				sex = p.Sex, hp = 1000, max_hp = 1000, mana = 100, max_mana = 100, pos_x = 1, dir_z = 1, move_speed = 3, attack_speed = 1 }.Serialize(list.Body);
			c.Send(list);
			c.Send(new GameAck(fcPacketType.Packet_PlayerHeroBattleInfoListAck).W(0L).W((byte)1).Do(new PlayerHeroBattleInfo { battle_id = battle_id, player_level = p.HeroLevel }.Serialize));
			_SendAI(c, new CharacterAIInfoData { state = (byte)fcE_AI_STATE.Wait, battle_uid = (short)battle_id, pos_x = 1 });
			return battle_id;
		}

		// A unicast from the server to a player's chat connections, as a scalar cast from another player (result 0: delivered to it).
		void _CastTo(GamePlayer to, GamePlayer from, fcE_COMMUNITY_CAST_TYPE cast, long scalar)
		{
			GameAck ack = new GameAck(fcPacketType.Packet_UnicastScalarAck).W((byte)0).W(0).W(0).W((int)fcE_COMMUNITY_GROUP_TYPE.STRING_GROUP_UNICAST)
				.W((ulong)from.AccountNo).S(from.Name, 13).W((ulong)to.AccountNo).S(to.Name, 13).W((byte)cast).W(scalar);
			List<GameConnection> targets;
			lock (_connections)
				targets = _connections.FindAll(x => x.ServerType == CommunityGateway && x.AccountNo == to.AccountNo);
			foreach (GameConnection target in targets)
				target.Send(ack);
		}
	}
}
