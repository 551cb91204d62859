// Stand-in for the game's servers: hero change and slots, equipment lists and slot expansion.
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
		}
	}
}
