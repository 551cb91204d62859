// Stand-in for the game's servers: lobby request handlers (main-scene info, tutorial, deck, player info, quests, mail, friends, items, heroes, shop, rankings).
using System;
using System.Collections.Generic;

namespace Servers
{
	public partial class GameServer
	{
		void _AddLobbyHandlers()
		{
			_On(fcPacketType.Packet_GetWorldBossInfoReq, (c, r) => _SendWorldBossInfo(c));
			_On(fcPacketType.Packet_DeathMatchInfoReq, (c, r) =>
			{
				// The rating, nothing to claim (rewarded 1) and the data's first DeathMatchOpenTime row.
				c.Send(new GameAck(fcPacketType.Packet_DeathMatchInfoAck).W(0UL).W(0).W(c.Player.DeathMatchRating).W(c.Player.DeathMatchRating).W(0).W(0).W(0).W(0).W((byte)1).W(1).W(0));
			});
			_On(fcPacketType.Packet_GetActiveEventsReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_GetActiveEventsAck).W(0UL).W(true).W(true).W(0));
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
				// What a change costs (data NickNameChangeCost, SexChangeCost in carats, ChangeCountryCost in gold); result 2 = nickname taken, 1 = refused.
				string cost_name = change_type == (byte)fcE_PLAYER_INFO_CHANGE_TYPE.NickName ? "NickNameChangeCost" : change_type == (byte)fcE_PLAYER_INFO_CHANGE_TYPE.Sex ? "SexChangeCost"
					: change_type == (byte)fcE_PLAYER_INFO_CHANGE_TYPE.Nation ? "ChangeCountryCost" : null;
				Dictionary<string, string> cost_row = cost_name == null ? null : GameData.Rows("OtherDataOne").Find(x => x["Name"] == cost_name);
				int cost = cost_row == null ? 0 : int.Parse(cost_row["Int1"]);
				bool gold = change_type == (byte)fcE_PLAYER_INFO_CHANGE_TYPE.Nation;
				if (cost > (gold ? p.Gold : p.Carat))
					result = 1;
				else if (change_type == (byte)fcE_PLAYER_INFO_CHANGE_TYPE.NickName)
				{
					if (nickname.Trim().Length == 0)
						result = 1;
					else if (State.FindPlayer(nickname) != null)
						result = 2;
					else
						p.Name = nickname;
				}
				else if (change_type == (byte)fcE_PLAYER_INFO_CHANGE_TYPE.Sex)
					p.Sex = sex;
				else if (change_type == (byte)fcE_PLAYER_INFO_CHANGE_TYPE.Nation)
					p.Nation = nation;
				if (result == 0 && gold)
					p.Gold -= cost;
				else if (result == 0)
					p.Carat -= cost;
				c.Send(new GameAck(fcPacketType.Packet_PlayerInfoChangeAck).W(0UL).W(result).W(change_type).S(nickname, 13).S(guildname, 19).S(nation, 11).W(sex));
				if (result == 0 && cost > 0)
					_SendMoney(c, p);
			});
			_On(fcPacketType.Packet_GetPlayerQuestReq, (c, r) =>
			{
				_QuestsNow(c.Player);
				GameAck ack = new GameAck(fcPacketType.Packet_GetPlayerQuestAck).W(0UL).W(true).W(true)
					.W((int)(DateTime.UtcNow.Date.AddDays(1) - DateTime.UtcNow).TotalSeconds).W(c.Player.Quests.Count);
				foreach (QuestInfo quest in c.Player.Quests)
					quest.Serialize(ack.Body);
				c.Send(ack);
			});
			_On(fcPacketType.Packet_RewardCompleteQuestReq, (c, r) =>
			{
				int key = r.Skip(10).I32();
				_QuestsNow(c.Player);
				QuestInfo quest = c.Player.Quests.Find(q => q.key == key);
				Dictionary<string, string> row = GameData.Row("Quest", key);
				fcE_REWARD_TYPE type;
				if (quest == null || quest.status != (int)fcE_QUEST_STATUS.Complete || row == null || !Enum.TryParse(row["RewardType"], out type))
				{
					_Nak(c, r.Id, 0);
					return;
				}
				quest.status = (int)fcE_QUEST_STATUS.Reward;
				_Reward(c, type, int.Parse(row["Value"]), int.Parse(row["Count"]));
				c.Send(new GameAck(fcPacketType.Packet_RewardCompleteQuestAck).W(0UL).W(key));
				_SendMoney(c, c.Player);
			});
			_On(fcPacketType.Packet_GetPresentListReq, (c, r) =>
			{
				ulong last = r.Skip(10).U64();
				// Newest first; a page is 10 mails plus the 11th, whose number starts the next page.
				List<PresentInfo> list = c.Player.Presents.FindAll(x => last == 0 || x.no <= last);
				list.Sort((x, y) => y.no.CompareTo(x.no));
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
				c.Send(_Buddies(new GameAck(fcPacketType.Packet_BuddyListAck).W(0UL).W(true).W(true), c.Player.Friends, c.Player));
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
				{
					State.AddFriend(c.Player, p);
					_Quest(c.Player, fcE_QUEST_TYPE.BuddyRegister);
					_Quest(p, fcE_QUEST_TYPE.BuddyRegister);
				}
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
			_On(fcPacketType.Packet_HelpBuddyReq, (c, r) =>
			{
				// Player number 0 sends to every friend that may be sent to.
				ulong no = r.Skip(10).U64();
				GamePlayer me = c.Player;
				int sent = 0;
				lock (State)
					foreach (ulong friend in me.Friends.FindAll(x => (no == 0 || x == no) && _HelpRemain(me, x) == 0))
					{
						GamePlayer p = State.FindPlayer(friend);
						me.HelpSent[friend] = DateTime.UtcNow;
						if (p != null && !p.HelpFrom.Contains(me.PlayerNo))
							p.HelpFrom.Add(me.PlayerNo);
						sent++;
					}
				c.Send(new GameAck(fcPacketType.Packet_HelpBuddyAck).W(0UL).W((byte)(sent > 0 ? 0 : 1)).W(no));
				if (sent > 0)
					_Quest(me, fcE_QUEST_TYPE.SendBuddyHelpPoint, sent);
			});
			_On(fcPacketType.Packet_ReceiveBuddyHelpReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				byte is_all = r.U8();
				GamePlayer me = c.Player;
				int got;
				lock (State)
					got = me.HelpFrom.RemoveAll(x => is_all != 0 || x == no);
				me.FriendPoint += got * _DataInt("FriendHelpPoint");
				_SendContentsPoints(c, me);
				c.Send(new GameAck(fcPacketType.Packet_ReceiveBuddyHelpAck).W(0UL).W((byte)(got > 0 ? 0 : 1)).W(no).W(is_all).W((uint)me.FriendPoint));
			});
			// Friendship reward: FriendGamblePoint points (none in the tutorial) for one reward. No sheet says what the box holds
			// (VIP BuddyRandomBoxGrade only picks its look), so the stand-in gives that many gold.
			_On(fcPacketType.Packet_BuddyRewardReq, (c, r) =>
			{
				bool tutorial = r.Skip(10).Bool();
				GamePlayer me = c.Player;
				int price = _DataInt("FriendGamblePoint"), cost = tutorial ? 0 : price;
				bool ok = me.FriendPoint >= cost;
				if (ok)
				{
					me.FriendPoint -= cost;
					me.Gold += price;
					_SendMoney(c, me);
					_SendContentsPoints(c, me);
				}
				c.Send(new GameAck(fcPacketType.Packet_BuddyRewardAck).W(0UL).W((byte)(ok ? 0 : 1)).W((byte)fcE_REWARD_TYPE.Gold).W(0u).W((uint)(ok ? price : 0))
					.W((uint)me.FriendPoint));
			});
			// Monthly attendance (data #Attendance, table 1): one day's reward a day, in order.
			_On(fcPacketType.Packet_AttendanceReceiveReq, (c, r) =>
			{
				int type = r.Skip(10).I32();
				GamePlayer p = c.Player;
				// The new player's attendance (its own table) works as the monthly one.
				bool is_new = type == (int)fcE_ATTENDANCE_STATE_TYPE.New;
				int table = is_new ? p.NewAttendanceTable : 1, count = is_new ? p.NewAttendanceCount : p.AttendanceCount;
				Dictionary<string, string> row = GameData.Rows("Attendance").Find(x => x["TableNumber"] == table.ToString() && x["Day"] == (count + 1).ToString());
				fcE_REWARD_TYPE reward;
				if ((type != (int)fcE_ATTENDANCE_STATE_TYPE.Nomal && !is_new) || (is_new ? p.NewAttendanceDay : p.AttendanceDay) == _Today() || row == null
					|| !Enum.TryParse(row["RewardType"], out reward))
				{
					_Nak(c, r.Id, 0);
					return;
				}
				if (is_new)
				{
					p.NewAttendanceDay = _Today();
					p.NewAttendanceCount++;
				}
				else
				{
					p.AttendanceDay = _Today();
					p.AttendanceCount++;
				}
				_Reward(c, reward, int.Parse(row["RewardValue"]), int.Parse(row["RewardCount"]));
				_SendMoney(c, p);
				if (is_new)
				{
					_SendExpandable(c, p);
					c.Send(new GameAck(fcPacketType.Packet_EventDataInfoAck).W(0UL).W(type).W((short)table).W((byte)p.NewAttendanceCount).W((byte)1));
				}
				else
					_SendAttendance(c, p);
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
				ItemProperty worn = c.Player.Items.Find(x => x != item && x.hero_no == c.Player.HeroNo && x.position == slot && GameState.ItemKind(x.key) == GameState.ItemKind(item.key));
				if (worn != null)
				{
					worn.position = 0;
					c.Send(new GameAck(fcPacketType.Packet_EquipOffAck).W(0UL).W(worn.no));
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
					item.position = 0;
				c.Send(new GameAck(fcPacketType.Packet_EquipOffAck).W(0UL).W(no));
			});
			_On(fcPacketType.Packet_SellItemReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				uint count = r.U32();
				ItemProperty item = c.Player.Items.Find(x => x.no == no);
				if (item != null)
					lock (State)
						c.Player.Gold += _SalePrice(item.key, count == 0 ? item.stack_count : Math.Min(count, item.stack_count));
				if (item != null && (count == 0 || count >= item.stack_count))
					lock (State)
						c.Player.Items.Remove(item);
				else if (item != null)
					item.stack_count -= count;
				c.Send(new GameAck(fcPacketType.Packet_SellItemAck).W(0UL).W(no).W((uint)(item == null ? 1 : 0)));
				_SendMoney(c, c.Player);
			});
			_On(fcPacketType.Packet_GetHeroListReq, (c, r) =>
			{
				GamePlayer p = c.Player;
				GameAck ack = new GameAck(fcPacketType.Packet_GetHeroListAck).W(0UL).W((byte)p.Heroes.Count);
				foreach (HeroInfo hero in p.Heroes)
					new HeroInfo { hero_no = hero.hero_no, hero_key = hero.hero_key, level = hero.hero_no == p.HeroNo ? p.HeroLevel : hero.level, name = GameAck.Chars(p.Name, 13),
						sex = hero.sex }.Serialize(ack.Body);
				c.Send(ack);
			});
			_On(fcPacketType.Packet_SetLeaderHeroReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				bool ok = c.Player.Heroes.Exists(h => h.hero_no == no);
				if (ok)
					c.Player.LeaderNo = no;
				c.Send(new GameAck(fcPacketType.Packet_SetLeaderHeroAck).W(0UL).W((byte)(ok ? 0 : 1)).W(no).W(r.I16()));
			});
			_On(fcPacketType.Packet_PurchaseShopItemReq, (c, r) =>
			{
				int key = r.Skip(10).I32();
				int carat = r.I32(), gold = r.I32();
				GamePlayer p = c.Player;
				Dictionary<string, string> row = GameData.Row("Shop", key);
				// A stamina refill counts in the day's purchases of its VIP right (the one named after its stamina type, as the client's purchase popup pairs them; a type with none, as RankingMatch, is not counted); none left: refused.
				string right_name = row == null || row["Type"] != "Stamina" ? null
					: Array.Find(Enum.GetNames(typeof(fcE_VIP_CONTENTS_TYPE)), x => x.StartsWith(row["Param2"], StringComparison.OrdinalIgnoreCase) && x.EndsWith("PurchaseRight"));
				fcE_VIP_CONTENTS_TYPE right = right_name == null ? fcE_VIP_CONTENTS_TYPE.None : Enum.Parse<fcE_VIP_CONTENTS_TYPE>(right_name);
				if (carat > p.Carat || gold > p.Gold || (right != fcE_VIP_CONTENTS_TYPE.None && _VipLeft(p, right) <= 0))
				{
					_Nak(c, r.Id, 0);
					return;
				}
				p.Carat -= carat;
				p.Gold -= gold;
				if (right != fcE_VIP_CONTENTS_TYPE.None)
				{
					p.Purchases[(int)right]++;
					c.Send(new GameAck(fcPacketType.Packet_VipContentsAck).W(0UL).Do(new VipContentsInfo { _refresh_day = _Today(), _vip_type = (byte)right, _value = (ushort)_VipLeft(p, right) }.Serialize));
				}
				// A multi draw (an Item row with a random group and Param1 draws) answers with the drawn item keys and counts.
				int draws = row != null && row["Type"] == "Item" && row["RandomGroupKey"] != "0" ? Math.Min(10, int.Parse(row["Param1"])) : 0;
				if (draws > 0)
				{
					ushort[] keys = new ushort[10];
					uint[] counts = new uint[10];
					for (int i = 0; i < draws; i++)
					{
						fcRewardData drawn = _ShopReward(key);
						_Reward(c, drawn.type, drawn.value, drawn.count);
						keys[i] = (ushort)drawn.value;
						counts[i] = (uint)drawn.count;
					}
					GameAck multi = new GameAck(fcPacketType.Packet_ItemPurchaseMultiAck).W(0UL);
					Array.ForEach(keys, x => multi.W(x));
					Array.ForEach(counts, x => multi.W(x));
					c.Send(multi);
					_SendMoney(c, p);
					return;
				}
				fcRewardData reward = _ShopReward(key);
				_Reward(c, reward.type, reward.value, reward.count);
				c.Send(new GameAck(fcPacketType.Packet_PurchaseShopItemAck).W(0UL).W((byte)reward.type).W(reward.value).W(reward.count));
				_SendMoney(c, p);
			});
			// A cash purchase: the ack carries a new payload for the store; a failed store purchase is reported back and counted.
			_On(fcPacketType.Packet_PurchaseCashItemReq, (c, r) =>
			{
				r.Skip(10).I32();
				r.U8();
				r.S(34);
				byte store_type = r.U8();
				short product_type = r.I16();
				int payload = (int)State.NextNo();
				lock (_payloads)
					_payloads[payload] = Tuple.Create(c.Player, product_type);
				c.Send(new GameAck(fcPacketType.Packet_PurchaseCashItemAck).W(0UL).W((byte)0).W(store_type).W(product_type).W(payload));
			});
			// A paid store purchase: its payload, once, for the player and product it was made for; the product goes into the buyer's mail
			// (message 32 names the shop key) and the client is told of new mail.
			_On(fcPacketType.Packet_ConsumeGooglePlayCashItemReq, (c, r) =>
			{
				short product_type = r.Skip(10 + 4).I16();
				int payload = r.Skip(2 * 1025 + 2 * 51).I32();
				Tuple<GamePlayer, short> made;
				byte result;
				lock (_payloads)
				{
					result = (byte)(!_payloads.TryGetValue(payload, out made) ? fcPacket_ConsumePurchaseCashItemAck.result_type.used_payload
						: made.Item1 != c.Player || made.Item2 != product_type ? fcPacket_ConsumePurchaseCashItemAck.result_type.invalid_payload : 0);
					if (result == 0)
						_payloads.Remove(payload);
				}
				if (result == 0)
				{
					PresentInfo mail = State.AddPresent(c.Player, fcE_REWARD_TYPE.ShopProduct, product_type, 1);
					mail.message_key = 32;
					mail.message_substitution = GameAck.Chars(product_type.ToString(), 25);
					c.Send(new GameAck(fcPacketType.Packet_GetNewPresentAck).W(0UL));
				}
				c.Send(new GameAck(fcPacketType.Packet_ConsumePurchaseCashItemAck).W(0UL).W(result).W((short)0).W((byte)1).W(product_type));
			});
			_On(fcPacketType.Packet_FailPurchaseCashItemReq, (c, r) =>
			{
				lock (State)
					c.Player.FailedPurchases++;
				_Nak(c, r.Id, 0);
			});
			// A player's world boss and death match ranks and scores (its profile's rank page).
			_On(fcPacketType.Packet_GetPlayerRankingReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				GamePlayer p = State.FindPlayer(no) ?? new GamePlayer();
				c.Send(new GameAck(fcPacketType.Packet_GetPlayerRankingAck).W(0UL).W(no).W((int)_WorldBossRank(p, out _)).W(p.WorldBossPoint)
					.W(_Ranked(p, 0, x => x.DeathMatchRating).IndexOf(p) + 1).W(p.DeathMatchRating));
			});
			_On(fcPacketType.Packet_GetPlayerAdditoryInfoReq, (c, r) => _SendMoney(c, c.Player));
			_On(fcPacketType.Packet_GetPlayerExpandableInfoReq, (c, r) => _SendExpandable(c, c.Player));
			_On(fcPacketType.Packet_GetPlayerBattleRecordReq, (c, r) => _SendDailyContents(c, c.Player));
			_On(fcPacketType.Packet_VipContentsListReq, (c, r) => _SendDailyContents(c, c.Player));
			// Death match rankings by DeathMatchRating: all players (paged) and friends.
			_On(fcPacketType.Packet_DeathMatchPlayerRankingReq, (c, r) =>
			{
				List<GamePlayer> list = _Ranked(c.Player, 0, x => x.DeathMatchRating);
				_SendRanking(c, list, r.Skip(10).I16(), (start, end, count) => new GameAck(fcPacketType.Packet_DeathMatchPlayerRankingAck).W(0UL).W(start).W(end).W(list.Count)
					.W(count), _DeathMatchRow);
			});
			// Guilds by their members' summed rating (paged), and the player's guild members.
			_On(fcPacketType.Packet_DeathMatchGuildRankingReq, (c, r) =>
			{
				List<GameGuild> list = _RankedGuilds(x => x.DeathMatchRating);
				_SendRanking(c, list, r.Skip(10).I16(), (start, end, count) => new GameAck(fcPacketType.Packet_DeathMatchGuildRankingAck).W(0UL).W(start).W(end).W(list.Count)
					.W(count), (ack, rank, g) => new DeathMatchGuildRankingInfo { ranking = rank, rating = _GuildScore(g, x => x.DeathMatchRating), guild_no = g.Info.public_info.no, guild_name = g.Info.public_info.name,
					guild_symbol = g.Info.public_info.symbol, guild_nation_code = g.Info.public_info.nation_code, guild_level = g.Info.public_info.level }.Serialize(ack.Body));
			});
			_On(fcPacketType.Packet_DeathMatchBuddyRankingReq, (c, r) =>
			{
				_SendRanking(c, _Ranked(c.Player, 1, x => x.DeathMatchRating), 1, (start, end, count) => new GameAck(fcPacketType.Packet_DeathMatchBuddyRankingAck).W(0UL)
					.W(start).W(end).W(count), _DeathMatchRow);
			});
			_On(fcPacketType.Packet_DeathMatchGuildMemberRankingReq, (c, r) =>
			{
				_SendRanking(c, _Ranked(c.Player, 3, x => x.DeathMatchRating), 1, (start, end, count) => new GameAck(fcPacketType.Packet_DeathMatchGuildMemberRankingAck).W(0UL)
					.W(start).W(end).W(count), _DeathMatchRow);
			});
			// World boss ranking by WorldBossPoint: 0 all, 1 friends (and self), 3 guild members; 2 guilds by their members' summed points (an ack of its own).
			_On(fcPacketType.Packet_RequestWorldBossRankingInfoReq, (c, r) =>
			{
				byte type = r.Skip(10).U8();
				if (type == 2)
				{
					List<GameGuild> guilds = _RankedGuilds(x => x.WorldBossPoint);
					_SendRanking(c, guilds, r.I16(), (start, end, count) => new GameAck(fcPacketType.Packet_RequestWorldBossGuildRankingInfoAck).W(0UL).W(start).W(end).W(guilds.Count)
						.W((byte)count), (ack, rank, g) => new WorldBossGuildRankingInfo { rank = (uint)rank, guild_no = (ulong)g.Info.public_info.no, guild_name = g.Info.public_info.name,
						symbol = g.Info.public_info.symbol, point = (uint)_GuildScore(g, x => x.WorldBossPoint), nation_code = g.Info.public_info.nation_code,
						guild_level = g.Info.public_info.level }.Serialize(ack.Body));
					return;
				}
				List<GamePlayer> list = _Ranked(c.Player, type, x => x.WorldBossPoint);
				_SendRanking(c, list, r.I16(), (start, end, count) => new GameAck(fcPacketType.Packet_RequestWorldBossRankingInfoAck).W(0UL).W(start).W(end).W(type)
					.W(list.Count).W((byte)count), (ack, rank, p) =>
				{
					GameGuild guild = State.FindGuild(p.GuildNo);
					new WorldBossRankingInfo { player_no = p.PlayerNo, name = GameAck.Chars(p.Name, 13), rank = (uint)rank, leader_key = p.HeroKey, sex = (byte)(p.Sex ? 1 : 0),
						guild_name = guild == null ? new char[19] : guild.Info.public_info.name, point = (uint)p.WorldBossPoint, nation_code = GameAck.Chars(p.Nation, 11),
						player_level = (short)p.Level, hero_no = p.HeroNo, symbol = guild == null ? new GuildSymbol() : guild.Info.public_info.symbol,
						guild_level = guild == null ? (short)0 : guild.Info.public_info.level }.Serialize(ack.Body);
				});
			});
			_On(fcPacketType.Packet_RandomShopListReq, (c, r) => _SendRandomShop(c, r.Skip(10).U16(), false));
			_On(fcPacketType.Packet_RandomShopRefreshReq, (c, r) =>
			{
				ushort shop = r.Skip(10).U16();
				RandomShopInfo info = _RandomShop(c.Player, shop, false);
				Dictionary<string, string> cost = GameData.Rows("OtherDataList").Find(x => x["Type"] == "ShopInitCost" && x["Param1"] == shop.ToString()
					&& x["Param2"] == (info.refresh_random_shop_cnt + 1).ToString());
				if (cost == null || int.Parse(cost["Param3"]) > c.Player.Carat)
				{
					_Nak(c, r.Id, 0);
					return;
				}
				c.Player.Carat -= int.Parse(cost["Param3"]);
				c.Send(new GameAck(fcPacketType.Packet_RandomShopRefreshAck).W(0UL));
				_SendMoney(c, c.Player);
				_SendRandomShop(c, shop, true);
			});
			_On(fcPacketType.Packet_RandomShopPurchaseReq, (c, r) =>
			{
				ushort shop = r.Skip(10).U16();
				byte index = r.U8();
				RandomShopInfoDetail slot = Array.Find(_RandomShop(c.Player, shop, false).random_shop_info_detail, x => x.index == index && x.type != 0);
				GamePlayer p = c.Player;
				bool gold = slot != null && slot.buy_type == (ushort)fcE_RANDOMSHOP_BUY_TYPE.Gold;
				if (slot == null || !slot.is_sell || slot.buy_value > (gold ? p.Gold : p.Carat))
				{
					_Nak(c, r.Id, 0);
					return;
				}
				if (gold)
					p.Gold -= slot.buy_value;
				else
					p.Carat -= slot.buy_value;
				slot.is_sell = false;
				_Reward(c, (fcE_REWARD_TYPE)slot.type, slot.value, slot.count);
				c.Send(new GameAck(fcPacketType.Packet_RandomShopPurchaseAck).W(0UL).W(shop).W(index));
				_SendMoney(c, p);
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
				// A ranking row's request names its hero (the one its player uses) before the info case.
				_SendPlayerSkills(c, p, r.Id == fcPacketType.Packet_GetRankingHeroInfoReq ? r.Skip(8).U8() : r.U8());
			});
			_On(fcPacketType.Packet_GetRankingHeroInfoReq, _handlers[fcPacketType.Packet_GetHeroInfoReq]);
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

		// Gives a reward to the connection's player (stamina to the stamina type its value names, as the client reads it); an item is pushed with AddItemAck and its key returned.
		ushort _Reward(GameConnection c, fcE_REWARD_TYPE type, int value, int count)
		{
			GamePlayer p = c.Player;
			if (type == fcE_REWARD_TYPE.ShopProduct)
			{
				fcRewardData product = _ShopReward(value);
				return _Reward(c, product.type, product.value, product.count * count);
			}
			if (type == fcE_REWARD_TYPE.Gold)
				p.Gold += count;
			else if (type == fcE_REWARD_TYPE.CaratPurchase || type == fcE_REWARD_TYPE.CaratReward)
				p.Carat += count;
			else if (type == fcE_REWARD_TYPE.PlayerExp)
				p.Exp += (uint)count;
			else if (type == fcE_REWARD_TYPE.Stamina)
			{
				fcE_STAMINA_TYPE stamina = _StaminaTypeOf((fcE_STAMINA_TYPE)value);
				_StaminaOf(p, stamina) += (short)count;
				if (stamina >= fcE_STAMINA_TYPE.ActivityCount)
					c.Send(new GameAck(fcPacketType.Packet_ConsumeDailyActivityAck).W(0UL).W((short)fcDataInfoMission.GetDailyActivityType(stamina)).W(_StaminaOf(p, stamina)));
				else
					c.Send(new GameAck(fcPacketType.Packet_GetLatestActivityAck).W(0UL).W((byte)stamina).W(_StaminaOf(p, stamina)).W(_NextStaminaSeconds(p, stamina)));
			}
			else if (type == fcE_REWARD_TYPE.SkipCard)
			{
				fcE_DAILY_ACTIVITY_TYPE skip = fcE_DAILY_ACTIVITY_TYPE.DAT_SKIP;
				c.Send(new GameAck(fcPacketType.Packet_ConsumeDailyActivityAck).W(0UL).W((short)skip).W(p.DailyActivity[(int)skip] += (short)count));
			}
			else if (type == fcE_REWARD_TYPE.Item && _ContentsPointOf(value) != fcE_CONTENTS_POINT_TYPE.Count)
			{
				p.ContentsPoints[(int)_ContentsPointOf(value)] += count;
				_SendContentsPoints(c, p);
				return (ushort)value;
			}
			else if (type == fcE_REWARD_TYPE.Item)
			{
				// A consumable adds to its stack in the inventory (the client's data stacks consumables and counts a material on one stack).
				ItemProperty item = GameData.Row("Item", value)?["ItemType"] == "Consumable" ? p.Items.Find(x => x.key == value && x.hero_no == p.HeroNo) : null;
				if (item != null)
					item.stack_count += (uint)count;
				else
					_DrawOptions(item = State.AddItem(p, (ushort)value, (uint)count));
				c.Send(new GameAck(fcPacketType.Packet_AddItemAck).W(0UL).Do(item.Serialize).W((byte)0));
				return item.key;
			}
			return 0;
		}

		// The cash purchases' payloads not paid yet: payload -> the buyer and the shop key.
		readonly Dictionary<int, Tuple<GamePlayer, short>> _payloads = new Dictionary<int, Tuple<GamePlayer, short>>();

		// A new equipment item or avatar comes with as many options as the client's fcDataInfoItem.GetOptionCount gives its type and grade, each a different one
		// of its option group (#RandomGroup ItemOption rows) at a value within its #ItemOption range.
		static readonly Dictionary<string, int> _option_counts = new Dictionary<string, int> { { "Equip Rare", 1 }, { "Equip Epic", 3 }, { "Equip Legend", 3 },
			{ "Avatar Common", 1 }, { "Avatar Rare", 1 }, { "Avatar Epic", 2 }, { "Avatar Legend", 2 }, { "Avatar FiveStar", 3 } };

		void _DrawOptions(ItemProperty item)
		{
			Dictionary<string, string> row = GameData.Row("Item", item.key);
			int count;
			if (row == null || !_option_counts.TryGetValue(row["ItemType"] + " " + row["ItemGrade"], out count))
				return;
			List<Dictionary<string, string>> options = GameData.Rows("RandomGroup").FindAll(x => x["RandomGroupType"] == "ItemOption" && x["GroupKey"] == row["OptionGroupKey"]);
			for (; item.option_count < count && options.Count > 0; item.option_count++)
				item.item_options[item.option_count] = _DrawOption(options);
		}

		// One of the option rows (taken out of the list) at a value within its #ItemOption range; an avatar option's in tenths, as the client reads it.
		ItemOption _DrawOption(List<Dictionary<string, string>> options)
		{
			Dictionary<string, string> pick = options[_random.Next(options.Count)], data = GameData.Row("ItemOption", int.Parse(pick["ValueKey"]));
			options.Remove(pick);
			int scale = data["IsAvatarOption"] == "1" ? 10 : 1;
			return new ItemOption { item_option_no = ushort.Parse(data["Key"]), item_option_value = (ushort)_random.Next(int.Parse(data["MinValue"]) * scale, int.Parse(data["MaxValue"]) * scale + 1) };
		}

		// The contents point a Consumable item counts as (its SubType, as the client's item data reads it; ItemOptionChange: OptionChange), else Count.
		static fcE_CONTENTS_POINT_TYPE _ContentsPointOf(int key)
		{
			Dictionary<string, string> row = GameData.Row("Item", key);
			fcE_CONTENTS_POINT_TYPE point;
			if (row == null || row["ItemType"] != "Consumable")
				return fcE_CONTENTS_POINT_TYPE.Count;
			return row["SubType"] == "ItemOptionChange" ? fcE_CONTENTS_POINT_TYPE.OptionChange : Enum.TryParse(row["SubType"], out point) ? point : fcE_CONTENTS_POINT_TYPE.Count;
		}

		// What a shop row (data #Shop) sells: gold, carats, stamina (the MissionInfo maximum of its Param2 type), or an item (one of its random group).
		static fcRewardData _ShopReward(int key)
		{
			Dictionary<string, string> row = GameData.Row("Shop", key);
			fcE_REWARD_TYPE type;
			if (row == null || !Enum.TryParse(row["Type"] == "Carat" ? "CaratPurchase" : row["Type"], out type))
				return new fcRewardData(fcE_REWARD_TYPE.None, key, 0);
			int value = int.Parse(row["Value"]);
			if (type == fcE_REWARD_TYPE.Stamina)
			{
				Dictionary<string, string> info = _MissionInfo(row["Param2"]);
				return new fcRewardData(type, (int)fcDataType.GetStaminaType(row["Param2"]), info == null ? 0 : int.Parse(info["Param2"]));
			}
			List<Dictionary<string, string>> group = GameData.Rows("RandomGroup").FindAll(x => x["GroupKey"] == row["RandomGroupKey"]);
			if (group.Count > 0)
			{
				Dictionary<string, string> pick = group[new Random().Next(group.Count)];
				Enum.TryParse(pick["RandomGroupType"], out type);
				return new fcRewardData(type, int.Parse(pick["ValueKey"]), int.Parse(pick["Count"]));
			}
			return type == fcE_REWARD_TYPE.Item ? new fcRewardData(type, value, 1) : new fcRewardData(type, 0, value);
		}

		// A player's random shop (data #RandomShop: one slot a row, is_sell while it can be bought, its offer drawn from the row's random group; the stand-in's price is 1000 gold or 10 carats).
		// A new day starts a new list with no refreshes used (the reset hours of ConfigContentsDataAck are 0: midnight UTC), as the quests start again.
		RandomShopInfo _RandomShop(GamePlayer p, ushort shop, bool refresh)
		{
			lock (State)
			{
				RandomShopInfo info;
				if (p.RandomShops.TryGetValue(shop, out info) && !refresh && info.random_shop_cnt_refresh_day == _Today())
					return info;
				RandomShopInfo old = info;
				info = new RandomShopInfo { random_shop_cnt_refresh_day = _Today(), refresh_random_shop_cnt = (byte)(old == null || !refresh ? 0 : old.refresh_random_shop_cnt + 1) };
				List<Dictionary<string, string>> rows = GameData.Rows("RandomShop").FindAll(x => x["ShopKey"] == shop.ToString());
				for (int i = 0; i < rows.Count && i < 10; i++)
				{
					List<Dictionary<string, string>> group = GameData.Rows("RandomGroup").FindAll(x => x["GroupKey"] == rows[i]["RandomGroupKey"]);
					Dictionary<string, string> pick = group[new Random().Next(group.Count)];
					fcE_REWARD_TYPE type;
					fcE_RANDOMSHOP_BUY_TYPE buy;
					Enum.TryParse(pick["RandomGroupType"], out type);
					Enum.TryParse(rows[i]["BuyType"], out buy);
					info.random_shop_info_detail[i] = new RandomShopInfoDetail { type = (ushort)type, value = int.Parse(pick["ValueKey"]), count = int.Parse(pick["Count"]),
						buy_type = (ushort)buy, buy_value = buy == fcE_RANDOMSHOP_BUY_TYPE.Gold ? 1000 : 10, index = (ushort)i, is_sell = true };
				}
				info.able_random_shop_index = (byte)Math.Min(rows.Count, 10);
				p.RandomShops[shop] = info;
				return info;
			}
		}

		void _SendRandomShop(GameConnection c, ushort shop, bool refresh)
		{
			c.Send(new GameAck(fcPacketType.Packet_RandomShopListAck).W(0UL).W(shop).Do(_RandomShop(c.Player, shop, refresh).Serialize));
		}

		// Seconds until the player may send stamina to that friend again (data FriendHelpRemainTime, in hours as the client reads it).
		static int _HelpRemain(GamePlayer p, ulong friend)
		{
			DateTime sent;
			if (!p.HelpSent.TryGetValue(friend, out sent))
				return 0;
			int hours = _DataInt("FriendHelpRemainTime");
			return Math.Max(0, (int)(sent.AddHours(hours) - DateTime.UtcNow).TotalSeconds);
		}

		// Boss i is the WorldBoss mission of stage 200 + i; the rank reward is for the current rank (the "before" rank the reward window shows).
		void _SendWorldBossInfo(GameConnection c)
		{
			GameAck ack = new GameAck(fcPacketType.Packet_GetWorldBossInfoAck).W(0UL);
			List<Dictionary<string, string>> bosses = GameData.Rows("Mission").FindAll(x => x["MissionType"] == "WorldBoss");
			uint participants, rank = _WorldBossRank(c.Player, out participants);
			byte count = 0;
			for (int i = 0; i < 5; i++)
			{
				Dictionary<string, string> boss = bosses.Find(x => x["StageLevel"] == (200 + i).ToString());
				new WorldBossInfo { boss_no = (ushort)(boss == null ? 0 : i + 1), boss_map_key = (ushort)(boss == null ? 0 : int.Parse(boss["Key"])), total_participant = participants, player_rank = rank }.Serialize(ack.Body);
				count += (byte)(boss == null ? 0 : 1);
			}
			c.Send(ack.W(count).W(rank).W(participants).W(rank).W(participants));
		}

		// Players with a hero ranked by a score: scope 0 all, 1 friends and self, 3 guild members.
		List<GamePlayer> _Ranked(GamePlayer me, int scope, Func<GamePlayer, int> score)
		{
			List<GamePlayer> list;
			lock (State)
				list = State.Players.FindAll(x => x.HeroNo != 0 && (scope == 0 || (scope == 1 && (x == me || me.Friends.Contains(x.PlayerNo)))
					|| (scope == 3 && me.GuildNo != 0 && x.GuildNo == me.GuildNo)));
			list.Sort((a, b) => score(b).CompareTo(score(a)));
			return list;
		}

		// One page (50, as the client counts pages) of a ranking, in acks of at most 20 rows: head(start, end, rows) and row(ack, rank, player or guild).
		void _SendRanking<T>(GameConnection c, List<T> list, int page, Func<bool, bool, int, GameAck> head, Action<GameAck, int, T> row)
		{
			int first = (Math.Max(1, page) - 1) * 50, last = Math.Min(list.Count, first + 50), i = first;
			do
			{
				int count = Math.Max(0, Math.Min(20, last - i));
				GameAck ack = head(i == first, i + count >= last, count);
				for (int n = i; n < i + count; n++)
					row(ack, n + 1, list[n]);
				c.Send(ack);
				i += count;
			}
			while (i < last);
		}

		void _DeathMatchRow(GameAck ack, int rank, GamePlayer p)
		{
			GameGuild guild = State.FindGuild(p.GuildNo);
			new DeathMatchPlayerRankingInfo { ranking = rank, rating = p.DeathMatchRating, player_no = p.PlayerNo, player_name = GameAck.Chars(p.Name, 13), player_level = (short)p.Level,
				hero_key = (short)p.HeroKey, sex = p.Sex, player_nation_code = GameAck.Chars(p.Nation, 11), guild_name = guild == null ? new char[19] : guild.Info.public_info.name,
				hero_no = p.HeroNo, guild_symbol = guild == null ? new GuildSymbol() : guild.Info.public_info.symbol, guild_level = guild == null ? (short)0 : guild.Info.public_info.level }.Serialize(ack.Body);
		}

		// All guilds ranked by their members' summed score.
		List<GameGuild> _RankedGuilds(Func<GamePlayer, int> score)
		{
			List<GameGuild> list;
			lock (State)
				list = new List<GameGuild>(State.Guilds);
			list.Sort((a, b) => _GuildScore(b, score).CompareTo(_GuildScore(a, score)));
			return list;
		}

		int _GuildScore(GameGuild guild, Func<GamePlayer, int> score)
		{
			int sum = 0;
			foreach (GamePlayer p in guild.Members.ConvertAll(State.FindPlayer))
				sum += p == null ? 0 : score(p);
			return sum;
		}

		// attendance_count is the day the client marks as today: the days received plus one.
		void _SendAttendance(GameConnection c, GamePlayer p)
		{
			c.Send(new GameAck(fcPacketType.Packet_EventDataInfoAck).W(0UL).W((int)fcE_ATTENDANCE_STATE_TYPE.Nomal).W((short)1).W((byte)(p.AttendanceCount + 1))
				.W((byte)(p.AttendanceDay == _Today() ? 1 : 0)));
		}

		BuddyInfo _Buddy(GamePlayer p, GamePlayer viewer = null)
		{
			if (p == null)
				return new BuddyInfo();
			return new BuddyInfo { help_remain_sec = viewer == null ? 0 : _HelpRemain(viewer, p.PlayerNo), can_get_stamina = (byte)(viewer != null && viewer.HelpFrom.Contains(p.PlayerNo) ? 1 : 0), name = GameAck.Chars(p.Name, 13), account_no = (ulong)p.AccountNo, player_no = p.PlayerNo, player_level = (short)p.Level,
				level = p.HeroLevel, image = p.HeroKey, sex = (byte)(p.Sex ? 1 : 0), is_login = (byte)(p.Online || _GameConnectionOf(p.PlayerNo) != null ? 1 : 0),
				guild_no = p.GuildNo, nation_code = GameAck.Chars(p.Nation, 11) };
		}

		GameAck _Buddies(GameAck ack, List<ulong> player_nos, GamePlayer viewer = null)
		{
			List<GamePlayer> list = player_nos.ConvertAll(State.FindPlayer).FindAll(x => x != null);
			ack.W((byte)list.Count);
			foreach (GamePlayer p in list)
				_Buddy(p, viewer).Serialize(ack.Body);
			return ack;
		}
	}
}
