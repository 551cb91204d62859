// Stand-in for the game's servers: a simple battle (battle_id 1 = the player's hero, 2 = one monster): start, character list and run on LoadComplete,
// a move request moves the hero straight there, every attack or skill hits the monster, its death clears the room with rewards,
// finish returns to the main scene; the battle's fire-and-forget requests get no answer.
using System;
using System.Collections.Generic;

namespace Servers
{
	public partial class GameServer
	{
		void _AddBattleHandlers()
		{
			_On(fcPacketType.Packet_StartBattleReq, (c, r) =>
			{
				c.MissionKey = r.Skip(10).I32();
				c.MonsterHp = State.MonsterHp;
				c.Send(new GameAck(fcPacketType.Packet_StartBattleAck).W(0UL).W((byte)0).W(c.MissionKey).W((ushort)0).W((ushort)0).W(false).W((byte)0).W(false).W(0UL));
			});
			_On(fcPacketType.Packet_BattleClientStateReq, (c, r) =>
			{
				if (r.Skip(10).U8() != (byte)fcE_BATTLE_CLIENT_STATE.LoadComplete)
					return;
				GamePlayer p = c.Player;
				_SendRoomState(c, fcE_BATTLEROOM_STATE.GameStart);
				GameAck list = new GameAck(fcPacketType.Packet_CharacterListAck).W(0L).W((byte)2);
				new CharacterBattleInfo { player_no = p.PlayerNo, hero_no = p.HeroNo, battle_id = 1, character_key = p.HeroKey, level = p.HeroLevel, name = GameAck.Chars(p.Name, 13),
					sex = p.Sex, hp = 1000, max_hp = 1000, mana = 100, max_mana = 100, team_id = 0, dir_z = 1, move_speed = 3, attack_speed = 1 }.Serialize(list.Body);
				new CharacterBattleInfo { battle_id = 2, character_key = State.MonsterKey, level = 1, hp = c.MonsterHp, max_hp = State.MonsterHp, team_id = (byte)fcE_TEAM.Enemy,
					pos_z = 5, dir_z = -1, move_speed = 2, attack_speed = 1 }.Serialize(list.Body);
				c.Send(list);
				c.Send(new GameAck(fcPacketType.Packet_BattleRunAck).W(0L));
				_SendRoomState(c, fcE_BATTLEROOM_STATE.Run);
			});
			_On(fcPacketType.Packet_ChangeTargetReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_ChangeTargetAck).W(0L).W(1).W((int)r.Skip(10).U16()));
			});
			_On(fcPacketType.Packet_NormalAttackTargetReq, (c, r) => _Hit(c, 0));
			_On(fcPacketType.Packet_UseSkillReq, (c, r) => _Hit(c, r.Skip(10).I32()));
			_On(fcPacketType.Packet_MovePositionReq, (c, r) =>
			{
				MovePosInfo to = new MovePosInfo { x = r.Skip(10).F32(), z = r.F32() };
				c.Send(new GameAck(fcPacketType.Packet_MovePathAck).W(0L).W((ushort)1).W(true).W((byte)1).Do(to.Serialize));
			});
			_On(fcPacketType.Packet_SetBattleSpeedReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_BattleSpeedAck).W(0L).W((byte)r.Skip(10).I16()));
			});
			foreach (fcPacketType id in new[] { fcPacketType.Packet_MoveDirectionReq, fcPacketType.Packet_AutoTargetReq, fcPacketType.Packet_AutoSkillReq,
				fcPacketType.Packet_HeroTargetTypeReq, fcPacketType.Packet_SetNextTargetReq, fcPacketType.Packet_SetBattleLocationPointReq,
				fcPacketType.Packet_PlayerDisconnectedReq, fcPacketType.Packet_DisconnectReq })
				_On(id, (c, r) => { });
			_On(fcPacketType.Packet_FinishBattleReq, (c, r) =>
			{
				bool move_main = r.Skip(10).Bool();
				c.MissionKey = 0;
				c.Send(new GameAck(fcPacketType.Packet_FinishBattleAck).W(0L).W((byte)0).W(move_main));
			});
		}

		void _SendRoomState(GameConnection c, fcE_BATTLEROOM_STATE state)
		{
			c.Send(new GameAck(fcPacketType.Packet_BattleRoomStateAck).W(0L).W((byte)state));
		}

		// The hero hits the monster; at 0 hp the room is cleared and the rewards are given.
		void _Hit(GameConnection c, int skill_key)
		{
			if (c.MonsterHp <= 0)
				return;
			int damage = Math.Min(State.HeroDamage, c.MonsterHp);
			c.MonsterHp -= damage;
			c.Send(new GameAck(fcPacketType.Packet_AttackListAck).W(0L).W((byte)1).W((ushort)1).W((ushort)2).W(c.MonsterHp).W(damage).W((byte)0).W(skill_key));
			c.Send(new GameAck(fcPacketType.Packet_UpdateHpAndManaAck).W(0L).W((byte)1).W((ushort)2).W(true).W(c.MonsterHp).W(-damage).W(State.MonsterHp));
			if (c.MonsterHp > 0)
				return;
			GamePlayer p = c.Player;
			p.Gold += State.RewardGold;
			p.Exp += (uint)State.RewardExp;
			_SendRoomState(c, fcE_BATTLEROOM_STATE.GameClear);
			c.Send(new GameAck(fcPacketType.Packet_BattleRewardListAck).W(0L).W((byte)BATTLE_REWARD_TYPE.NONE).W(State.RewardGold).W(0).W(State.RewardGold).W(0).W(0).W(0).W(0f)
				.W((byte)1).Do(new RewardDataInfo { reward_type = (int)fcE_REWARD_TYPE.Gold, reward_count = State.RewardGold }.Serialize));
			c.Send(new GameAck(fcPacketType.Packet_BattleRewardExpAck).W(0L).W(State.RewardExp).W(0).W(0).W(0).W(0));
			_SendMoney(c, p);
		}
	}
}
