// Stand-in for the game's servers: lobby request handlers (main-scene info, tutorial, deck, player info, quests, mail, friends, items, heroes, shop, rankings).
using System;
using System.Collections.Generic;

namespace Servers
{
	public partial class GameServer
	{
		void _AddLobbyHandlers()
		{
			_On(fcPacketType.Packet_GetWorldBossInfoReq, (c, r) =>
			{
				GameAck ack = new GameAck(fcPacketType.Packet_GetWorldBossInfoAck).W(0UL);
				for (int i = 0; i < 5; i++)
					new WorldBossInfo().Serialize(ack.Body);
				c.Send(ack.W((byte)0).W(0u).W(0u).W(0u).W(0u));
			});
			_On(fcPacketType.Packet_DeathMatchInfoReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_DeathMatchInfoAck).W(0UL).W(0).W(1000).W(1000).W(0).W(0).W(0).W(0).W((byte)0).W(0).W(0));
			});
			_On(fcPacketType.Packet_GetActiveEventsReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_GetActiveEventsAck).W(0UL).W(true).W(true).W(0));
			});
			_On(fcPacketType.Packet_GetGuildWarInfoReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_GetGuildWarInfoNoneAck).W(0UL));
			});
			_On(fcPacketType.Packet_TutorialCompleteReq, (c, r) =>
			{
				uint key = r.Skip(10).U32();
				lock (State)
					if (!c.Player.Tutorials.Contains(key))
						c.Player.Tutorials.Add(key);
				c.Send(new GameAck(fcPacketType.Packet_TutorialCompleteAck).W(0UL).W(key));
			});
			_On(fcPacketType.Packet_UpdateDeckInfoReq, (c, r) =>
			{
				SkillDeckListInfo deck = new SkillDeckListInfo { type = r.Skip(10).U16() };
				foreach (SkillStoneDeckInfo info in deck.info)
				{
					r.Do(info.Deserialize);
					if (info.skill_key != 0)
						deck.count++;
				}
				lock (State)
					c.Player.Decks[deck.type] = deck;
				c.Send(new GameAck(fcPacketType.Packet_UpdateDeckInfoAck).W(0UL).W(c.Player.PlayerNo).Do(deck.Serialize));
			});
			_On(fcPacketType.Packet_PlayerInfoChangeReq, (c, r) =>
			{
				r.Skip(10).S(21);
				byte change_type = r.U8();
				string nickname = r.S(13), guildname = r.S(19), nation = r.S(11);
				bool sex = r.Bool();
				byte result = 0;
				GamePlayer p = c.Player;
				if (change_type == (byte)fcE_PLAYER_INFO_CHANGE_TYPE.NickName)
				{
					if (nickname.Trim().Length == 0 || State.FindPlayer(nickname) != null)
						result = 1;
					else
						p.Name = nickname;
				}
				else if (change_type == (byte)fcE_PLAYER_INFO_CHANGE_TYPE.Sex)
					p.Sex = sex;
				else if (change_type == (byte)fcE_PLAYER_INFO_CHANGE_TYPE.Nation)
					p.Nation = nation;
				c.Send(new GameAck(fcPacketType.Packet_PlayerInfoChangeAck).W(0UL).W(result).W(change_type).S(nickname, 13).S(guildname, 19).S(nation, 11).W(sex));
			});
			_On(fcPacketType.Packet_GetPlayerQuestReq, (c, r) =>
			{
				GameAck ack = new GameAck(fcPacketType.Packet_GetPlayerQuestAck).W(0UL).W(true).W(true)
					.W((int)(DateTime.UtcNow.Date.AddDays(1) - DateTime.UtcNow).TotalSeconds).W(c.Player.Quests.Count);
				foreach (QuestInfo quest in c.Player.Quests)
					quest.Serialize(ack.Body);
				c.Send(ack);
			});
			_On(fcPacketType.Packet_RewardCompleteQuestReq, (c, r) =>
			{
				int key = r.Skip(10).I32();
				QuestInfo quest = c.Player.Quests.Find(q => q.key == key);
				if (quest != null)
					quest.status = (int)fcE_QUEST_STATUS.Reward;
				c.Send(new GameAck(fcPacketType.Packet_RewardCompleteQuestAck).W(0UL).W(key));
			});
			_On(fcPacketType.Packet_GetPresentListReq, (c, r) =>
			{
				ulong last = r.Skip(10).U64();
				List<PresentInfo> list = c.Player.Presents.FindAll(x => last == 0 || x.no > last);
				int count = Math.Min(11, list.Count);
				GameAck ack = new GameAck(fcPacketType.Packet_GetPresentListAck).W(0UL);
				for (int i = 0; i < 11; i++)
					(i < count ? list[i] : new PresentInfo()).Serialize(ack.Body);
				c.Send(ack.W((byte)count));
			});
			_On(fcPacketType.Packet_OpenPresentReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				GamePlayer p = c.Player;
				PresentInfo present = p.Presents.Find(x => x.no == no);
				ushort item_key = 0;
				if (present != null)
				{
					p.Presents.Remove(present);
					item_key = _Reward(c, (fcE_REWARD_TYPE)present.attach_type, present.attach_value, present.attach_count);
				}
				c.Send(new GameAck(fcPacketType.Packet_OpenPresentAck).W(0UL).W((byte)(present == null ? 1 : 0)).W(no).W(0).W(p.Gold).W(0).W(p.Carat)
					.Z(2 * 8 + 2 * 14).W(item_key));
			});
			_On(fcPacketType.Packet_BuddyListReq, (c, r) =>
			{
				c.Send(_Buddies(new GameAck(fcPacketType.Packet_BuddyListAck).W(0UL).W(true).W(true), c.Player.Friends));
			});
			_On(fcPacketType.Packet_GetBuddyReceiveListReq, (c, r) =>
			{
				c.Send(_Buddies(new GameAck(fcPacketType.Packet_GetBuddyReceiveListAck).W(0UL).W((byte)0).W(true).W(true), c.Player.FriendRequests));
			});
			_On(fcPacketType.Packet_GetBuddyRequestListReq, (c, r) =>
			{
				List<ulong> asked;
				lock (State)
					asked = State.Players.FindAll(x => x.FriendRequests.Contains(c.Player.PlayerNo)).ConvertAll(x => x.PlayerNo);
				c.Send(_Buddies(new GameAck(fcPacketType.Packet_GetBuddyRequestListAck).W(0UL).W((byte)0).W(true).W(true), asked));
			});
			_On(fcPacketType.Packet_RecommendBuddyListReq, (c, r) =>
			{
				GamePlayer me = c.Player;
				List<GamePlayer> list;
				lock (State)
					list = State.Players.FindAll(x => x != me && x.HeroNo != 0 && !me.Friends.Contains(x.PlayerNo));
				int count = Math.Min(30, list.Count);
				GameAck ack = new GameAck(fcPacketType.Packet_RecommendBuddyListAck).W(0UL).W((byte)count);
				for (int i = 0; i < 30; i++)
				{
					RecommendBuddyInfo info = new RecommendBuddyInfo();
					if (i < count)
					{
						GamePlayer p = list[i];
						info = new RecommendBuddyInfo { buddy_player_no = p.PlayerNo, name = GameAck.Chars(p.Name, 13), player_level = (short)p.Level, leader_key = p.HeroKey,
							sex = (byte)(p.Sex ? 1 : 0), level = p.HeroLevel, nation_code = GameAck.Chars(p.Nation, 11) };
					}
					info.Serialize(ack.Body);
				}
				c.Send(ack);
			});
			_On(fcPacketType.Packet_SearchBuddyReq, (c, r) =>
			{
				GamePlayer p = State.FindPlayer(r.Skip(10).S(13));
				c.Send(new GameAck(fcPacketType.Packet_SearchBuddyAck).W(0UL).Do(_Buddy(p).Serialize).S(p == null ? "" : p.Message, 33).W((byte)(p == null ? 1 : 0)));
			});
			_On(fcPacketType.Packet_RequestBuddyReq, (c, r) =>
			{
				string name = r.Skip(10).S(13);
				GamePlayer p = State.FindPlayer(name);
				bool ok = p != null && p != c.Player && !p.Friends.Contains(c.Player.PlayerNo);
				if (ok)
					lock (State)
						if (!p.FriendRequests.Contains(c.Player.PlayerNo))
							p.FriendRequests.Add(c.Player.PlayerNo);
				c.Send(new GameAck(fcPacketType.Packet_RequestBuddyAck).W(0UL).W((byte)(ok ? 0 : 1)).S(name, 13));
			});
			_On(fcPacketType.Packet_AcceptBuddyReq, (c, r) =>
			{
				GamePlayer p = State.FindPlayer(r.Skip(10).U64());
				bool ok = p != null && c.Player.FriendRequests.Remove(p.PlayerNo);
				if (ok)
					State.AddFriend(c.Player, p);
				c.Send(new GameAck(fcPacketType.Packet_AcceptBuddyAck).W(0UL).W((byte)(ok ? 0 : 1)).W(ok ? (ulong)p.AccountNo : 0UL).W(ok ? p.PlayerNo : 0UL).S(ok ? p.Name : "", 13));
			});
			_On(fcPacketType.Packet_RefuseBuddyReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				lock (State)
					c.Player.FriendRequests.Remove(no);
				c.Send(new GameAck(fcPacketType.Packet_RefuseBuddyAck).W(0UL).W((byte)0).W(no));
			});
			_On(fcPacketType.Packet_DeleteBuddyReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				GamePlayer p = State.FindPlayer(no);
				lock (State)
				{
					c.Player.Friends.Remove(no);
					if (p != null)
						p.Friends.Remove(c.Player.PlayerNo);
				}
				c.Send(new GameAck(fcPacketType.Packet_DeleteBuddyAck).W(0UL).W((byte)0).W(no));
			});
			_On(fcPacketType.Packet_EquipOnReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				byte slot = r.U8();
				ItemProperty item = c.Player.Items.Find(x => x.no == no);
				if (item == null)
				{
					_Nak(c, r.Id, 0);
					return;
				}
				item.hero_no = c.Player.HeroNo;
				item.position = slot;
				c.Send(new GameAck(fcPacketType.Packet_EquipOnAck).W(0UL).W(no).W(slot));
			});
			_On(fcPacketType.Packet_EquipOffReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				ItemProperty item = c.Player.Items.Find(x => x.no == no);
				if (item != null)
					item.hero_no = 0;
				c.Send(new GameAck(fcPacketType.Packet_EquipOffAck).W(0UL).W(no));
			});
			_On(fcPacketType.Packet_SellItemReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				uint count = r.U32();
				ItemProperty item = c.Player.Items.Find(x => x.no == no);
				if (item != null && (count == 0 || count >= item.stack_count))
					lock (State)
						c.Player.Items.Remove(item);
				else if (item != null)
					item.stack_count -= count;
				c.Send(new GameAck(fcPacketType.Packet_SellItemAck).W(0UL).W(no).W((uint)(item == null ? 1 : 0)));
			});
			_On(fcPacketType.Packet_GetHeroListReq, (c, r) =>
			{
				GamePlayer p = c.Player;
				GameAck ack = new GameAck(fcPacketType.Packet_GetHeroListAck).W(0UL).W((byte)(p.HeroNo != 0 ? 1 : 0));
				if (p.HeroNo != 0)
					new HeroInfo { hero_no = p.HeroNo, hero_key = p.HeroKey, level = p.HeroLevel, name = GameAck.Chars(p.Name, 13), sex = p.Sex }.Serialize(ack.Body);
				c.Send(ack);
			});
			_On(fcPacketType.Packet_SetLeaderHeroReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				c.Send(new GameAck(fcPacketType.Packet_SetLeaderHeroAck).W(0UL).W((byte)0).W(no).W(r.I16()));
			});
			_On(fcPacketType.Packet_PurchaseShopItemReq, (c, r) =>
			{
				r.Skip(10).I32();
				int carat = r.I32(), gold = r.I32();
				GamePlayer p = c.Player;
				if (carat > p.Carat || gold > p.Gold)
				{
					_Nak(c, r.Id, 0);
					return;
				}
				p.Carat -= carat;
				p.Gold -= gold;
				c.Send(new GameAck(fcPacketType.Packet_PurchaseShopItemAck).W(0UL).W((byte)0).W(0).W(0));
				_SendMoney(c, p);
			});
			_On(fcPacketType.Packet_GetPlayerRankingReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_GetPlayerRankingAck).W(0UL).W(r.Skip(10).U64()).W(0).W(0).W(0).W(0));
			});
			_On(fcPacketType.Packet_GetPlayerAdditoryInfoReq, (c, r) => _SendMoney(c, c.Player));
			_On(fcPacketType.Packet_GetPlayerExpandableInfoReq, (c, r) => _SendExpandable(c, c.Player));
			_On(fcPacketType.Packet_GetPlayerBattleRecordReq, (c, r) => _SendDailyContents(c, c.Player));
			_On(fcPacketType.Packet_VipContentsListReq, (c, r) => _SendDailyContents(c, c.Player));
			_On(fcPacketType.Packet_DeathMatchPlayerRankingReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_DeathMatchPlayerRankingAck).W(0UL).W(true).W(true).W(0).W(0));
			});
			_On(fcPacketType.Packet_DeathMatchGuildRankingReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_DeathMatchGuildRankingAck).W(0UL).W(true).W(true).W(0).W(0));
			});
			_On(fcPacketType.Packet_DeathMatchBuddyRankingReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_DeathMatchBuddyRankingAck).W(0UL).W(true).W(true).W(0));
			});
			_On(fcPacketType.Packet_DeathMatchGuildMemberRankingReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_DeathMatchGuildMemberRankingAck).W(0UL).W(true).W(true).W(0));
			});
			_On(fcPacketType.Packet_RequestWorldBossRankingInfoReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_RequestWorldBossRankingInfoAck).W(0UL).W(true).W(true).W(r.Skip(10).U8()).W(0).W((byte)0));
			});
			_On(fcPacketType.Packet_RandomShopListReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_RandomShopListAck).W(0UL).W(r.Skip(10).U16()).Do(new RandomShopInfo { random_shop_cnt_refresh_day = _Today() }.Serialize));
			});
			_On(fcPacketType.Packet_GetHeroInfoReq, (c, r) =>
			{
				GamePlayer p = State.FindPlayer(r.Skip(10).U64());
				if (p == null)
				{
					_Nak(c, r.Id, 0);
					return;
				}
				GameGuild guild = State.FindGuild(p.GuildNo);
				c.Send(new GameAck(fcPacketType.Packet_GetHeroInfoAck).W(0UL).W(p.PlayerNo).W(p.HeroNo).S(p.Name, 13).W((short)p.Level).W((short)p.HeroKey).W(p.Sex)
					.W((short)p.HeroLevel).W((long)p.GuildNo).S(guild == null ? "" : new string(guild.Info.public_info.name), 19)
					.Do((guild == null ? new GuildSymbol() : guild.Info.public_info.symbol).Serialize).S(p.Nation, 11));
				List<ItemProperty> equipped = p.Items.FindAll(x => x.hero_no == p.HeroNo && p.HeroNo != 0);
				GameAck items = new GameAck(fcPacketType.Packet_GetHeroEquipItemListAck).W(0UL).W(p.PlayerNo).W(true).W(true).W((byte)equipped.Count);
				foreach (ItemProperty item in equipped)
					item.Serialize(items.Body);
				c.Send(items);
			});
			_On(fcPacketType.Packet_GetHeroSkillListReq, (c, r) =>
			{
				GamePlayer p = State.FindPlayer(r.Skip(10).U64());
				List<SkillInfo> skills = p == null ? new List<SkillInfo>() : p.Skills;
				GameAck ack = new GameAck(fcPacketType.Packet_GetHeroSkillListAck).W(0UL).W(r.U64()).W(true).W(true).W(skills.Count);
				foreach (SkillInfo skill in skills)
					skill.Serialize(ack.Body);
				c.Send(ack);
			});
		}

		// Gives a reward to the connection's player; an item is pushed with AddItemAck and its key returned.
		ushort _Reward(GameConnection c, fcE_REWARD_TYPE type, int value, int count)
		{
			GamePlayer p = c.Player;
			if (type == fcE_REWARD_TYPE.Gold)
				p.Gold += count;
			else if (type == fcE_REWARD_TYPE.CaratPurchase || type == fcE_REWARD_TYPE.CaratReward)
				p.Carat += count;
			else if (type == fcE_REWARD_TYPE.PlayerExp)
				p.Exp += (uint)count;
			else if (type == fcE_REWARD_TYPE.Item)
			{
				ItemProperty item = State.AddItem(p, (ushort)value, (uint)count);
				c.Send(new GameAck(fcPacketType.Packet_AddItemAck).W(0UL).Do(item.Serialize).W((byte)0));
				return item.key;
			}
			return 0;
		}

		BuddyInfo _Buddy(GamePlayer p)
		{
			if (p == null)
				return new BuddyInfo();
			return new BuddyInfo { name = GameAck.Chars(p.Name, 13), account_no = (ulong)p.AccountNo, player_no = p.PlayerNo, player_level = (short)p.Level,
				level = p.HeroLevel, image = p.HeroKey, sex = (byte)(p.Sex ? 1 : 0), is_login = (byte)(_GameConnectionOf(p.PlayerNo) != null ? 1 : 0),
				guild_no = p.GuildNo, nation_code = GameAck.Chars(p.Nation, 11) };
		}

		GameAck _Buddies(GameAck ack, List<ulong> player_nos)
		{
			List<GamePlayer> list = player_nos.ConvertAll(State.FindPlayer).FindAll(x => x != null);
			ack.W((byte)list.Count);
			foreach (GamePlayer p in list)
				_Buddy(p).Serialize(ack.Body);
			return ack;
		}
	}
}
