// Stand-in for the game's servers: hero change and slots, equipment lists, slot expansion, player skills, skill stones, item lock, warehouse moves and reinforce.
using System;
using System.Collections.Generic;

namespace Servers
{
	public partial class GameServer
	{
		void _AddHeroHandlers()
		{
			// The change is answered with ChangeHeroAck, then the hero is rebuilt with AddHeroAck (which reloads the lobby) and its items.
			_On(fcPacketType.Packet_ChangeHeroReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				GamePlayer p = c.Player;
				HeroInfo hero = p.Heroes.Find(h => h.hero_no == no);
				if (hero == null)
				{
					_Nak(c, r.Id, 0);
					return;
				}
				lock (State)
					State.UseHero(p, hero);
				c.Send(new GameAck(fcPacketType.Packet_ChangeHeroAck).W(0UL).W(no).W(p.HeroKey));
				_SendHero(c, p);
			});
			_On(fcPacketType.Packet_CharacterEquipListReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				List<ItemProperty> equipped = c.Player.Items.FindAll(x => x.hero_no == no && x.position != 0);
				GameAck ack = new GameAck(fcPacketType.Packet_CharacterEquipListAck).W(0UL).W(no).W((byte)equipped.Count);
				foreach (ItemProperty item in equipped)
					ack.W((uint)item.key);
				c.Send(ack);
			});
			// Type 1 the hero's inventory, 2 the warehouse (10 slots each), 3 one hero slot; paid in carats.
			_On(fcPacketType.Packet_ExpandItemSlotReq, (c, r) =>
			{
				byte type = r.Skip(10).U8();
				GamePlayer p = c.Player;
				int cost = type == 3 ? State.HeroSlotCost : State.ItemSlotCost;
				if (type < 1 || type > 3 || p.Carat < cost)
				{
					_Nak(c, r.Id, 0);
					return;
				}
				uint size;
				lock (State)
				{
					p.Carat -= cost;
					size = (uint)(type == 1 ? (p.MaxInvenSlot += 10) : type == 2 ? (p.WarehouseSlots += 10) : ++p.HeroSlots);
				}
				c.Send(new GameAck(fcPacketType.Packet_ExpandItemSlotAck).W(0UL).W(type).W(size));
				_SendMoney(c, p);
			});
			// The request carries the points added; the ack the skill's new total.
			_On(fcPacketType.Packet_SetPlayerSkillPointReq, (c, r) =>
			{
				PlayerSkillInfo skill = new PlayerSkillInfo();
				r.Skip(10).Do(skill.Deserialize);
				GamePlayer p = c.Player;
				lock (State)
				{
					short point;
					p.PlayerSkills.TryGetValue(skill.skill_key, out point);
					skill.point = p.PlayerSkills[skill.skill_key] = (short)(point + skill.point);
				}
				c.Send(new GameAck(fcPacketType.Packet_SetPlayerSkillPointAck).W(0UL).W((byte)0).Do(skill.Serialize));
			});
			_On(fcPacketType.Packet_ClearPlayerSkillPointReq, (c, r) =>
			{
				GamePlayer p = c.Player;
				bool ok = p.Gold >= State.SkillResetGold;
				if (ok)
					lock (State)
					{
						p.Gold -= State.SkillResetGold;
						p.PlayerSkills.Clear();
					}
				c.Send(new GameAck(fcPacketType.Packet_ClearPlayerSkillPointAck).W(0UL).W((byte)(ok ? 0 : 1)));
				_SendMoney(c, p);
			});
			// Skill stones: learning (grade 0 -> 1) and each grade after; the level goes up by add_level, not past the hero's level.
			_On(fcPacketType.Packet_AngelStoneGradeUpReq, (c, r) =>
			{
				int key = r.Skip(10).I32();
				GamePlayer p = c.Player;
				SkillInfo skill = p.Skills.Find(x => x.skill_key == key);
				if (skill == null || skill.grade >= State.MaxSkillGrade || skill.point < State.SkillGradePoints[skill.grade] || p.Gold < State.SkillGradeGold[skill.grade])
				{
					_Nak(c, r.Id, 0);
					return;
				}
				lock (State)
				{
					skill.point -= State.SkillGradePoints[skill.grade];
					p.Gold -= State.SkillGradeGold[skill.grade];
					skill.grade++;
					if (skill.level == 0)
						skill.level = 1;
				}
				c.Send(new GameAck(fcPacketType.Packet_AngelStoneGradeUpAck).W(0L).Do(skill.Serialize));
				_SendMoney(c, p);
			});
			_On(fcPacketType.Packet_AngelStoneLevelUpReq, (c, r) =>
			{
				int key = r.Skip(10).I32(), add_level = r.I32(), auto_count = r.I32();
				GamePlayer p = c.Player;
				SkillInfo skill = p.Skills.Find(x => x.skill_key == key);
				// Each level costs the gold of its CharacterLevel row (SkillUpgradeGold).
				int gold = 0;
				for (int level = skill == null ? 0 : skill.level + 1; skill != null && level <= skill.level + add_level; level++)
				{
					Dictionary<string, string> row = GameData.Row("CharacterLevel", level);
					gold += row == null ? 0 : int.Parse(row["SkillUpgradeGold"]);
				}
				if (skill == null || skill.grade == 0 || add_level <= 0 || skill.level + add_level > p.HeroLevel || gold > p.Gold)
				{
					_Nak(c, r.Id, 0);
					return;
				}
				lock (State)
				{
					p.Gold -= gold;
					skill.level += (ushort)add_level;
				}
				c.Send(new GameAck(fcPacketType.Packet_AngelStoneLevelUpAck).W(0L).Do(skill.Serialize).W(auto_count));
				_SendMoney(c, p);
			});
			// The item popup's lock button always sends is_lock, so it toggles the lock.
			_On(fcPacketType.Packet_UpdateStateItemReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				bool is_lock = r.Bool();
				ItemProperty item = c.Player.Items.Find(x => x.no == no);
				if (item == null)
				{
					_Nak(c, r.Id, 0);
					return;
				}
				lock (State)
					item.state = (byte)(is_lock ? item.state ^ (byte)fcE_ITEM_STATE.Lock : item.state & ~(byte)fcE_ITEM_STATE.Lock);
				c.Send(new GameAck(fcPacketType.Packet_UpdateStateItemAck).W(0UL).W(no).W(item.state));
			});
			// Between the hero's inventory (hero_no) and the shared warehouse (hero_no 0).
			_On(fcPacketType.Packet_MoveItemPositionReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64(), hero_no = r.U64();
				ItemProperty item = c.Player.Items.Find(x => x.no == no && x.position == 0);
				if (item == null || (hero_no != 0 && hero_no != c.Player.HeroNo))
				{
					_Nak(c, r.Id, 0);
					return;
				}
				lock (State)
					item.hero_no = hero_no;
				c.Send(new GameAck(fcPacketType.Packet_MoveItemPositionAck).W(0UL).W(no).W(hero_no));
			});
			// One reinforce step, paid with the gold the client sends; the gain is drawn from State's range.
			_On(fcPacketType.Packet_ReinforceReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				int gold = r.I32();
				GamePlayer p = c.Player;
				ItemProperty item = p.Items.Find(x => x.no == no);
				int stones = item == null ? 0 : item.reinforce + 1;
				if (item == null || item.reinforce >= State.MaxReinforce || gold < 0 || gold > p.Gold || p.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.Reinforce] < stones)
				{
					_Nak(c, r.Id, 0);
					return;
				}
				ushort gain;
				lock (State)
				{
					gain = (ushort)_random.Next(State.ReinforceMin, State.ReinforceMax + 1);
					p.Gold -= gold;
					p.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.Reinforce] -= stones;
					item.item_reinforce[item.reinforce++].reinforce_value = gain;
					item.reinforce_value += gain;
				}
				c.Send(new GameAck(fcPacketType.Packet_ReinforceAck).W(0UL).W(no).W(item.reinforce).W(item.reinforce_value).W(gain));
				_SendMoney(c, p);
				_SendContentsPoints(c, p);
			});
		}

		readonly Random _random = new Random();

		// The player's counted materials (reinforce stones, option-change stones, points), fcE_CONTENTS_POINT_TYPE order.
		void _SendContentsPoints(GameConnection c, GamePlayer p)
		{
			GameAck ack = new GameAck(fcPacketType.Packet_ContentsPointAck).W(0UL);
			foreach (int point in p.ContentsPoints)
				ack.W((uint)point);
			c.Send(ack);
		}
	}
}
