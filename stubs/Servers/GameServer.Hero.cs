// Stand-in for the game's servers: hero change and slots, equipment lists, slot expansion, player skills, skill stones, item lock, warehouse moves, reinforce, re-option, option change, combination, alchemy, dismantle, artifact level-up, rank-up, combination and transcendence, avatar rank-up, reinforce option and transfer option, item use, sale prices, selling all sell items and selling several equipment items.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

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
			// The item popup's lock button sends the lock state it asks for.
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
					item.state = (byte)(is_lock ? item.state | (byte)fcE_ITEM_STATE.Lock : item.state & ~(byte)fcE_ITEM_STATE.Lock);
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
			// One reinforce step, paid with the gold the client sends; the gain is drawn from the range the client forecasts: the item's AbilityValue times the
			// Param2 (least) and Param3 (most) percent of its part's ItemReinforceValue row, each rounded up.
			_On(fcPacketType.Packet_ReinforceReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				int gold = r.I32();
				GamePlayer p = c.Player;
				ItemProperty item = p.Items.Find(x => x.no == no);
				int stones = item == null ? 0 : item.reinforce + 1;
				Dictionary<string, string> row = item == null ? null : GameData.Row("Item", item.key);
				Dictionary<string, string> range = row == null ? null : GameData.Rows("OtherDataList").Find(x => x["Type"] == "ItemReinforceValue" && x["Param1"] == row["SubType"]);
				if (range == null || item.reinforce >= State.MaxReinforce || gold < 0 || gold > p.Gold || p.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.Reinforce] < stones)
				{
					_Nak(c, r.Id, 0);
					return;
				}
				Func<string, int> value = param => (int)Math.Ceiling(int.Parse(row["AbilityValue"]) * float.Parse(range[param], CultureInfo.InvariantCulture) * 0.01f);
				ushort gain;
				lock (State)
				{
					gain = (ushort)_random.Next(value("Param2"), value("Param3") + 1);
					p.Gold -= gold;
					p.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.Reinforce] -= stones;
					item.item_reinforce[item.reinforce++].reinforce_value = gain;
					item.reinforce_value += gain;
				}
				c.Send(new GameAck(fcPacketType.Packet_ReinforceAck).W(0UL).W(no).W(item.reinforce).W(item.reinforce_value).W(gain));
				_SendMoney(c, p);
				_SendContentsPoints(c, p);
				_Quest(p, fcE_QUEST_TYPE.ItemReinforce);
				_Quest(p, fcE_QUEST_TYPE.OnceEquipReinforce);
			});
			// Re-option: a new value for one option slot, drawn from the item's option group (#RandomGroup ItemOption rows, less the options its other slots hold)
			// within the #ItemOption range; it waits for SelectReOptionReq. After the first try only that slot may be tried again, at most MaxItemReOption tries,
			// each paid as its OptionChangeCost row says (Param1 drop level, Param2 tries made, Param3 option-change stones, Param4 gold).
			_On(fcPacketType.Packet_ReOptionReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				byte slot = r.U8();
				GamePlayer p = c.Player;
				ItemProperty item = p.Items.Find(x => x.no == no);
				Dictionary<string, string> row = item == null ? null : GameData.Row("Item", item.key);
				Dictionary<string, string> cost = row == null ? null : _Cost("OptionChangeCost", row["DropGroupLevel"], item.reoption_value);
				List<Dictionary<string, string>> options = row == null ? new List<Dictionary<string, string>>() : GameData.Rows("RandomGroup").FindAll(x => x["GroupKey"] == row["OptionGroupKey"]
					&& x["RandomGroupType"] == "ItemOption" && Array.FindIndex(item.item_options, 0, item.option_count, o => o.item_option_no.ToString() == x["ValueKey"]) is int at && (at < 0 || at == slot - 1));
				if (cost == null || slot < 1 || slot > item.option_count || (item.reoption_no != 0 && item.reoption_no != slot) || item.reoption_value >= _DataInt("MaxItemReOption")
					|| options.Count == 0 || p.Gold < int.Parse(cost["Param4"]) || p.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.OptionChange] < int.Parse(cost["Param3"]))
				{
					_Nak(c, r.Id, 0);
					return;
				}
				ItemOption option = _DrawOption(options);
				lock (State)
				{
					p.Gold -= int.Parse(cost["Param4"]);
					p.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.OptionChange] -= int.Parse(cost["Param3"]);
					item.reoption_value++;
					_reoptions[no] = Tuple.Create(slot, option);
				}
				c.Send(new GameAck(fcPacketType.Packet_SelectReOptionInfoAck).W(0UL).W(no).Do(option.Serialize).W(item.reoption_value));
				_SendMoney(c, p);
				_SendContentsPoints(c, p);
			});
			// Takes the waiting option (original false) or keeps the old one; either way the slot becomes the item's re-option slot.
			_On(fcPacketType.Packet_SelectReOptionReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				bool original = r.Bool();
				ItemProperty item = c.Player.Items.Find(x => x.no == no);
				Tuple<byte, ItemOption> pending;
				lock (State)
				{
					if (item == null || !_reoptions.TryGetValue(no, out pending))
						pending = null;
					else
					{
						_reoptions.Remove(no);
						item.reoption_no = pending.Item1;
						if (!original)
							item.item_options[pending.Item1 - 1] = pending.Item2;
					}
				}
				if (pending == null)
					_Nak(c, r.Id, 0);
				else
					c.Send(new GameAck(fcPacketType.Packet_ReOptionAck).W(0UL).W(no).W(item.reoption_no).Do(item.item_options[item.reoption_no - 1].Serialize));
			});
			// Re-option count reset of an equipment item that used all MaxItemReOption tries on its re-option slot, for its grade's OptionChangeResetCaratCost
			// row (Param1 1) in carats. The chosen option key is read but the ack carries no option, so the slot keeps its option.
			_On(fcPacketType.Packet_InitOptionCountReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				byte slot = r.U8();
				GamePlayer p = c.Player;
				ItemProperty item = p.Items.Find(x => x.no == no);
				Dictionary<string, string> row = item == null ? null : GameData.Row("Item", item.key);
				Dictionary<string, string> cost = row == null || row["ItemType"] != "Equip" ? null
					: GameData.Rows("OtherDataList").Find(x => x["Type"] == "OptionChangeResetCaratCost" && x["Param1"] == "1" && x["Param2"] == row["ItemGrade"]);
				int carats = cost == null ? 0 : int.Parse(cost["Param3"]);
				if (row == null || row["ItemType"] != "Equip" || slot == 0 || slot != item.reoption_no || item.reoption_value < _DataInt("MaxItemReOption") || p.Carat < carats)
				{
					_Nak(c, r.Id, 0);
					return;
				}
				lock (State)
				{
					p.Carat -= carats;
					item.reoption_value = 0;
				}
				c.Send(new GameAck(fcPacketType.Packet_InitOptionCountAck).W(0UL).W(no).W(slot));
				_SendMoney(c, p);
			});
			// Combination: the item (its ItemCombineGroupKey, a #CombineGroup row that isn't alchemy) and the group's materials and gold make one of the group's
			// results for the hero's class (or for any class); the new item takes the old one's place and number (the client replaces the item of that number).
			_On(fcPacketType.Packet_CombinationItemReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				GamePlayer p = c.Player;
				ItemProperty item = p.Items.Find(x => x.no == no && x.position == 0);
				Dictionary<string, string> group = item == null ? null : GameData.Row("CombineGroup", int.Parse(GameData.Row("Item", item.key)["ItemCombineGroupKey"]));
				string hero_class = GameData.Row("Character", p.HeroKey)["CharacterType"];
				List<Dictionary<string, string>> results = group == null || group["IsAlchemy"] != "0" ? new List<Dictionary<string, string>>() : GameData.Rows("Combine").FindAll(x =>
					x["GroupKey"] == group["ResultGroupKey"] && GameData.Row("Item", int.Parse(x["ValueKey"]))["CharacterType"] is string type && (type == "None" || type == hero_class));
				if (results.Count == 0 || !_TakeMaterials(c, p, group, 1))
				{
					_Nak(c, r.Id, 0);
					return;
				}
				ItemProperty made = new ItemProperty { no = item.no, key = ushort.Parse(results[_random.Next(results.Count)]["ValueKey"]), stack_count = 1, hero_no = item.hero_no };
				lock (State)
					p.Items[p.Items.IndexOf(item)] = made;
				c.Send(new GameAck(fcPacketType.Packet_CombinationItemAck).W(0UL).Do(made.Serialize));
				_SendMoney(c, p);
			});
			// Alchemy: count times the alchemy group's materials and gold make its first result (the one the client shows as the group's product).
			_On(fcPacketType.Packet_CombinationConsumableReq, (c, r) =>
			{
				int key = r.Skip(10).I32(), count = r.I32();
				GamePlayer p = c.Player;
				Dictionary<string, string> group = GameData.Row("CombineGroup", key);
				Dictionary<string, string> result = group == null || group["IsAlchemy"] != "1" ? null : GameData.Rows("Combine").Find(x => x["GroupKey"] == group["ResultGroupKey"]);
				if (result == null || count <= 0 || !_TakeMaterials(c, p, group, count))
				{
					_Nak(c, r.Id, 0);
					return;
				}
				int made = count * int.Parse(result["Count"]);
				_Reward(c, fcE_REWARD_TYPE.Item, int.Parse(result["ValueKey"]), made);
				c.Send(new GameAck(fcPacketType.Packet_CombinationConsumableAck).W(0UL).W(int.Parse(result["ValueKey"])).W(made).W(key).W(int.Parse(group["LimitTime"])));
				_SendMoney(c, p);
			});
			// Option change: the item's skill effect becomes one of its AbnormalGroupKey group (#RandomGroup Abnormal rows) for the OptionSkillChangeCost row of its
			// grade (Param2 option-change stones, Param3 gold).
			_On(fcPacketType.Packet_SelectAbnormalKeyItemReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				uint key = r.U32();
				GamePlayer p = c.Player;
				ItemProperty item = p.Items.Find(x => x.no == no);
				Dictionary<string, string> row = item == null ? null : GameData.Row("Item", item.key);
				Dictionary<string, string> cost = row == null ? null : GameData.Rows("OtherDataList").Find(x => x["Type"] == "OptionSkillChangeCost" && x["Param1"] == row["ItemGrade"]);
				if (cost == null || key == item.abnormal_key || !GameData.Rows("RandomGroup").Exists(x => x["GroupKey"] == row["AbnormalGroupKey"] && x["RandomGroupType"] == "Abnormal"
					&& x["ValueKey"] == key.ToString()) || p.Gold < int.Parse(cost["Param3"]) || p.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.OptionChange] < int.Parse(cost["Param2"]))
				{
					_Nak(c, r.Id, 0);
					return;
				}
				lock (State)
				{
					p.Gold -= int.Parse(cost["Param3"]);
					p.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.OptionChange] -= int.Parse(cost["Param2"]);
					item.abnormal_key = key;
				}
				c.Send(new GameAck(fcPacketType.Packet_SelectAbnormalKeyItemAck).W(0UL).W(no).W(key));
				_SendMoney(c, p);
				_SendContentsPoints(c, p);
			});
			// Dismantle: up to ten unworn, unlocked items give the reinforce and option-change stones of their DecomposeRewardReinforce / DecomposeRewardOptionChange
			// rows (Param1 drop level, Param2 grade, Param3 stones; equipment only, as the client's forecast), the least of the range the client shows.
			_On(fcPacketType.Packet_DismantleReq, (c, r) =>
			{
				GamePlayer p = c.Player;
				r.Skip(10);
				ulong[] nos = new ulong[10];
				List<ItemProperty> items = new List<ItemProperty>();
				for (int i = 0; i < nos.Length; i++)
				{
					ulong no = nos[i] = r.U64();
					ItemProperty item = p.Items.Find(x => x.no == no && x.position == 0 && (x.state & (byte)fcE_ITEM_STATE.Lock) == 0);
					if (item != null && !items.Contains(item))
						items.Add(item);
				}
				if (items.Count == 0)
				{
					_Nak(c, r.Id, 0);
					return;
				}
				int stones = 0, option_stones = 0, artifacts = items.Count(x => GameState.ItemKind(x.key) == 1);
				foreach (ItemProperty item in items)
				{
					stones += _Decompose("DecomposeRewardReinforce", item.key);
					option_stones += _Decompose("DecomposeRewardOptionChange", item.key);
					_RemoveItem(c, p, item, item.stack_count);
				}
				lock (State)
				{
					p.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.Reinforce] += stones;
					p.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.OptionChange] += option_stones;
				}
				// Artifacts give ArtifactDecomposeRewardCount of the ArtifactDecomposeRewardKey item each, in place of the reinforce stones.
				int reward_key = artifacts > 0 ? _DataInt("ArtifactDecomposeRewardKey") : _ContentsPointKey("Reinforce");
				if (artifacts > 0)
					_Reward(c, fcE_REWARD_TYPE.Item, reward_key, stones = artifacts * _DataInt("ArtifactDecomposeRewardCount"));
				GameAck ack = new GameAck(fcPacketType.Packet_DismantleAck).W(0UL);
				Array.ForEach(nos, x => ack.W(x));
				c.Send(ack.W((byte)items.Count).W(reward_key).W(stones).W(_ContentsPointKey("ItemOptionChange")).W(option_stones).W(0u));
				_SendContentsPoints(c, p);
			});
			// Artifact level-up: the unworn, unlocked artifacts given as materials add the exp of their ArtifactReinforceApplyExp row (Param1 target grade, Param2 their
			// grade, Param3 + Param4 x their level); each level takes the ArtifactMaxExp row's exp (Param1 grade, Param2 the level reached, Param3 exp), up to
			// MaxArtifactReinforce plus the Param3 levels of the ArtifactTrans rows of its transcendences (as the client's GetArtifact_MaxReinforceLevel); each
			// material costs the grade's ArtifactReinforceCost (Param2 gold).
			_On(fcPacketType.Packet_ArtifactLevelUpReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				GamePlayer p = c.Player;
				List<ItemProperty> materials = new List<ItemProperty>();
				for (int i = 0; i < 12; i++)
				{
					ulong material = r.U64();
					ItemProperty found = p.Items.Find(x => x.no == material && x.no != no && x.position == 0 && GameState.ItemKind(x.key) == 1 && (x.state & (byte)fcE_ITEM_STATE.Lock) == 0);
					if (found != null && !materials.Contains(found))
						materials.Add(found);
				}
				ItemProperty item = p.Items.Find(x => x.no == no && GameState.ItemKind(x.key) == 1);
				string grade = item == null ? null : GameData.Row("Item", item.key)["ItemGrade"];
				Dictionary<string, string> cost = GameData.Rows("OtherDataList").Find(x => x["Type"] == "ArtifactReinforceCost" && x["Param1"] == grade);
				int gold = cost == null ? 0 : materials.Count * int.Parse(cost["Param2"]);
				int cap = cost == null ? 0 : _DataInt("MaxArtifactReinforce") + GameData.Rows("OtherDataList").FindAll(x => x["Type"] == "ArtifactTrans"
					&& int.Parse(x["Param1"]) <= item.reinforce_value).Sum(x => int.Parse(x["Param3"]));
				if (cost == null || materials.Count == 0 || item.reinforce >= cap || p.Gold < gold)
				{
					_Nak(c, r.Id, 0);
					return;
				}
				Func<string, string, string, string, int> value = (type, param1, param2, param3) =>
				{
					Dictionary<string, string> row = GameData.Rows("OtherDataList").Find(x => x["Type"] == type && x["Param1"] == param1 && x["Param2"] == param2);
					return row == null ? 0 : int.Parse(row[param3]);
				};
				lock (State)
				{
					p.Gold -= gold;
					foreach (ItemProperty material in materials)
						item.exp += (uint)(value("ArtifactReinforceApplyExp", grade, GameData.Row("Item", material.key)["ItemGrade"], "Param3")
							+ material.reinforce * value("ArtifactReinforceApplyExp", grade, GameData.Row("Item", material.key)["ItemGrade"], "Param4"));
					for (int need; item.reinforce < cap && (need = value("ArtifactMaxExp", grade, (item.reinforce + 1).ToString(), "Param3")) > 0
						&& item.exp >= need; item.reinforce++)
						item.exp -= (uint)need;
				}
				foreach (ItemProperty material in materials)
					_RemoveItem(c, p, material, 1);
				c.Send(new GameAck(fcPacketType.Packet_ArtifactLevelUpAck).W(0UL).W(no).W((ushort)item.reinforce).W(item.exp));
				_SendMoney(c, p);
			});
			// Artifact rank-up: a fully levelled artifact below Epic with a ChangeItemKey becomes that item (level and exp from 0), using up an artifact of the next grade;
			// combination: two fully levelled artifacts of one grade below Epic make an artifact of the next grade (of their group when there is one); both cost the
			// grade's ArtifactReinforceCost Param3 gold.
			_On(fcPacketType.Packet_ArtifactGradeUpReq, (c, r) => _ArtifactMerge(c, r, false));
			_On(fcPacketType.Packet_ArtifactCombinationReq, (c, r) => _ArtifactMerge(c, r, true));
			// Artifact transcendence: an Epic or higher artifact takes in a copy (same key, not above its level) for one more transcendence, as its ArtifactTrans row
			// (Param1 count, Param2 gold) says.
			_On(fcPacketType.Packet_ArtifactTransReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64(), material_no = r.U64();
				GamePlayer p = c.Player;
				ItemProperty item = p.Items.Find(x => x.no == no && GameState.ItemKind(x.key) == 1);
				ItemProperty material = item == null ? null : p.Items.Find(x => x.no == material_no && x != item && x.key == item.key && x.position == 0
					&& (x.state & (byte)fcE_ITEM_STATE.Lock) == 0 && x.reinforce <= item.reinforce && x.reinforce_value <= item.reinforce_value);
				fcE_ITEM_GRADE grade = fcE_ITEM_GRADE.Common;
				Dictionary<string, string> cost = material == null || !Enum.TryParse(GameData.Row("Item", item.key)["ItemGrade"], out grade) || grade < fcE_ITEM_GRADE.Epic ? null
					: GameData.Rows("OtherDataList").Find(x => x["Type"] == "ArtifactTrans" && x["Param1"] == (item.reinforce_value + 1).ToString());
				if (cost == null || p.Gold < int.Parse(cost["Param2"]))
				{
					_Nak(c, r.Id, 0);
					return;
				}
				lock (State)
				{
					p.Gold -= int.Parse(cost["Param2"]);
					item.reinforce_value++;
				}
				_RemoveItem(c, p, material, 1);
				c.Send(new GameAck(fcPacketType.Packet_ArtifactTransAck).W(0UL).W(no).W(item.reinforce_value));
				_SendMoney(c, p);
			});
			// Selling all: every unlocked sell item (Consumable, SpecialItemType Sell) in the hero's inventory goes for its sale price; the ack names them ten a page.
			_On(fcPacketType.Packet_SellItemMultiReq, (c, r) =>
			{
				GamePlayer p = c.Player;
				List<ItemProperty> sold;
				lock (State)
				{
					sold = p.Items.FindAll(x => x.hero_no == p.HeroNo && x.position == 0 && (x.state & (byte)fcE_ITEM_STATE.Lock) == 0
						&& GameData.Row("Item", x.key) is { } row && row["ItemType"] == "Consumable" && row["SpecialItemType"] == "Sell");
					foreach (ItemProperty item in sold)
					{
						p.Gold += _SalePrice(item.key, item.stack_count);
						p.Items.Remove(item);
					}
				}
				for (int i = 0; i == 0 || i < sold.Count; i += 10)
				{
					GameAck ack = new GameAck(fcPacketType.Packet_SellItemMultiAck).W(0UL).W(i == 0).W(i + 10 >= sold.Count).W((byte)Math.Min(10, sold.Count - i));
					foreach (ItemProperty item in sold.Skip(i).Take(10))
						ack.W(item.no);
					c.Send(ack);
				}
				_SendMoney(c, p);
			});
			// Selling several equipment items or artifacts (up to ten numbers, 0 for none): each unworn, unlocked one goes for its sale price.
			_On(fcPacketType.Packet_SellEquipItemMultiReq, (c, r) =>
			{
				GamePlayer p = c.Player;
				r.Skip(10);
				for (int i = 0; i < 10; i++)
				{
					ulong no = r.U64();
					ItemProperty item = p.Items.Find(x => x.no == no && x.position == 0 && (x.state & (byte)fcE_ITEM_STATE.Lock) == 0);
					if (no == 0 || item == null)
						continue;
					lock (State)
						p.Gold += _SalePrice(item.key, item.stack_count);
					_RemoveItem(c, p, item, item.stack_count);
				}
				c.Send(new GameAck(fcPacketType.Packet_SellEquipItemMultiAck).W(0UL));
				_SendMoney(c, p);
			});
			// Avatar rank-up (also the auto one): the avatar and five unworn, unlocked avatars of its grade become one avatar of the next grade (of the first's
			// part when original is asked), for the grade's AvatarUpgradeCost (Param2 gold); the client adds the new avatar from the ack itself.
			_On(fcPacketType.Packet_AvatarCombinationReq, (c, r) =>
			{
				bool original = r.Skip(10).Bool(), auto = r.Bool();
				ulong no = r.U64();
				GamePlayer p = c.Player;
				ItemProperty item = p.Items.Find(x => x.no == no && GameState.ItemKind(x.key) == 2 && x.position == 0);
				Dictionary<string, string> row = item == null ? null : GameData.Row("Item", item.key);
				List<ItemProperty> used = new List<ItemProperty> { item };
				for (int i = 0; i < 5; i++)
				{
					ulong material = r.U64();
					ItemProperty found = row == null ? null : p.Items.Find(x => x.no == material && x.position == 0 && (x.state & (byte)fcE_ITEM_STATE.Lock) == 0
						&& GameState.ItemKind(x.key) == 2 && GameData.Row("Item", x.key)["ItemGrade"] == row["ItemGrade"]);
					if (found != null && !used.Contains(found))
						used.Add(found);
				}
				fcE_ITEM_GRADE grade = fcE_ITEM_GRADE.Count;
				Dictionary<string, string> cost = row == null || !Enum.TryParse(row["ItemGrade"], out grade) ? null
					: GameData.Rows("OtherDataList").Find(x => x["Type"] == "AvatarUpgradeCost" && x["Param1"] == row["ItemGrade"]);
				List<Dictionary<string, string>> results = cost == null ? new List<Dictionary<string, string>>() : GameData.Rows("Item").FindAll(x => x["ItemType"] == "Avatar"
					&& x["ItemGrade"] == (grade + 1).ToString() && (!original || x["SubType"] == row["SubType"]));
				if (used.Count < 6 || results.Count == 0 || p.Gold < int.Parse(cost["Param2"]))
				{
					_Nak(c, r.Id, 0);
					return;
				}
				lock (State)
					p.Gold -= int.Parse(cost["Param2"]);
				foreach (ItemProperty x in used)
					_RemoveItem(c, p, x, 1);
				ItemProperty made = State.AddItem(p, ushort.Parse(results[_random.Next(results.Count)]["Key"]));
				_DrawOptions(made);
				c.Send(new GameAck(fcPacketType.Packet_AvatarCombinationAck).W(0UL).W(auto).Do(made.Serialize));
				_SendMoney(c, p);
			});
			// Avatar reinforce option: another unworn, unlocked avatar is used up for AvatarReinforceOptionExp exp (levels as the AvatarOptionUpgrade rows say: Param1
			// level, Param2 exp to the next, Param3 gold this costs; at most MaxAvatarReinforceOption) and draws new options from the avatar's option group, one per
			// option it has; they wait for AvatarSelectReOptionInfoReq.
			_On(fcPacketType.Packet_AvatarOptionChangeReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64(), material_no = r.U64();
				GamePlayer p = c.Player;
				ItemProperty item = p.Items.Find(x => x.no == no && GameState.ItemKind(x.key) == 2);
				ItemProperty material = item == null ? null : p.Items.Find(x => x.no == material_no && x != item && x.position == 0 && (x.state & (byte)fcE_ITEM_STATE.Lock) == 0
					&& GameState.ItemKind(x.key) == 2);
				Dictionary<string, string> cost = GameData.Rows("OtherDataList").Find(x => x["Type"] == "AvatarOptionUpgrade" && item != null && x["Param1"] == item.reinforce.ToString());
				List<Dictionary<string, string>> options = material == null ? new List<Dictionary<string, string>>() : GameData.Rows("RandomGroup").FindAll(x => x["RandomGroupType"] == "ItemOption"
					&& x["GroupKey"] == GameData.Row("Item", item.key)["OptionGroupKey"]);
				if (cost == null || item.option_count == 0 || options.Count < item.option_count || p.Gold < int.Parse(cost["Param3"]))
				{
					_Nak(c, r.Id, 0);
					return;
				}
				ItemProperty next = new ItemProperty { no = item.no, key = item.key, reinforce = item.reinforce, exp = item.exp + (uint)_DataInt("AvatarReinforceOptionExp"),
					option_count = item.option_count };
				for (Dictionary<string, string> level; next.reinforce < _DataInt("MaxAvatarReinforceOption") && (level = GameData.Rows("OtherDataList").Find(x =>
					x["Type"] == "AvatarOptionUpgrade" && x["Param1"] == next.reinforce.ToString())) != null && int.Parse(level["Param2"]) > 0 && next.exp >= uint.Parse(level["Param2"]); next.reinforce++)
					next.exp -= uint.Parse(level["Param2"]);
				GameAck ack = new GameAck(fcPacketType.Packet_AvatarOptionChangeAck).W(0UL).W(no).W(item.option_count);
				for (int i = 0; i < item.option_count; i++)
					(next.item_options[i] = _DrawOption(options)).Serialize(ack.Body);
				lock (State)
				{
					p.Gold -= int.Parse(cost["Param3"]);
					_avatar_options[no] = next;
				}
				_RemoveItem(c, p, material, 1);
				c.Send(ack);
				_SendMoney(c, p);
			});
			// Takes the waiting options (original false) or keeps the old ones; the level and exp gained stay either way.
			_On(fcPacketType.Packet_AvatarSelectReOptionInfoReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				bool original = r.Bool();
				ItemProperty item = c.Player.Items.Find(x => x.no == no), next;
				lock (State)
				{
					if (item == null || !_avatar_options.TryGetValue(no, out next))
						next = null;
					else
					{
						_avatar_options.Remove(no);
						item.reinforce = next.reinforce;
						item.exp = next.exp;
						if (!original)
							item.item_options = next.item_options;
					}
				}
				if (next == null)
					_Nak(c, r.Id, 0);
				else
					c.Send(new GameAck(fcPacketType.Packet_AvatarSelectReOptionInfoAck).W(0UL).Do(item.Serialize));
			});
			// Avatar transfer option: two avatars of one grade, part and class trade their options, level and exp, for the grade's AvatatTransferOptionCost (Param2 gold).
			_On(fcPacketType.Packet_AvatarOptionRelocationReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64(), material_no = r.U64();
				GamePlayer p = c.Player;
				ItemProperty item = p.Items.Find(x => x.no == no && GameState.ItemKind(x.key) == 2);
				Dictionary<string, string> row = item == null ? null : GameData.Row("Item", item.key);
				ItemProperty material = row == null ? null : p.Items.Find(x => x.no == material_no && x != item && x.position == 0 && GameState.ItemKind(x.key) == 2
					&& GameData.Row("Item", x.key) is Dictionary<string, string> other && other["ItemGrade"] == row["ItemGrade"] && other["SubType"] == row["SubType"]
					&& other["CharacterType"] == row["CharacterType"]);
				Dictionary<string, string> cost = material == null ? null : GameData.Rows("OtherDataList").Find(x => x["Type"] == "AvatatTransferOptionCost" && x["Param1"] == row["ItemGrade"]);
				if (cost == null || p.Gold < int.Parse(cost["Param2"]))
				{
					_Nak(c, r.Id, 0);
					return;
				}
				lock (State)
				{
					p.Gold -= int.Parse(cost["Param2"]);
					ItemOption[] options = item.item_options;
					byte count = item.option_count, level = item.reinforce;
					uint exp = item.exp;
					item.item_options = material.item_options;
					item.option_count = material.option_count;
					item.reinforce = material.reinforce;
					item.exp = material.exp;
					material.item_options = options;
					material.option_count = count;
					material.reinforce = level;
					material.exp = exp;
				}
				c.Send(new GameAck(fcPacketType.Packet_AvatarOptionRelocationAck).W(0UL).Do(item.Serialize).Do(material.Serialize));
				_SendMoney(c, p);
			});
			// Using a box: a Box gives every reward of its option group (data #RandomGroup), a RandomBox one of them by Rate; each reward has its own ack.
			_On(fcPacketType.Packet_UseItemReq, (c, r) =>
			{
				ulong no = r.Skip(10).U64();
				GamePlayer p = c.Player;
				ItemProperty item = p.Items.Find(x => x.no == no);
				Dictionary<string, string> row = item == null ? null : GameData.Row("Item", item.key);
				fcE_ITEM_USE_TYPE use = fcE_ITEM_USE_TYPE.None;
				List<Dictionary<string, string>> rewards = row == null || row["ItemType"] != "Use" || !Enum.TryParse(row["SubType"], out use) ? new List<Dictionary<string, string>>()
					: GameData.Rows("RandomGroup").FindAll(x => x["GroupKey"] == row["OptionGroupKey"]);
				if (rewards.Count == 0)
				{
					_Nak(c, r.Id, 0);
					return;
				}
				if (use == fcE_ITEM_USE_TYPE.RandomBox)
					rewards = new List<Dictionary<string, string>> { _Draw(rewards) };
				_RemoveItem(c, p, item, 1);
				foreach (Dictionary<string, string> reward in rewards)
				{
					fcE_REWARD_TYPE type;
					Enum.TryParse(reward["RandomGroupType"], out type);
					_Reward(c, type, int.Parse(reward["ValueKey"]), int.Parse(reward["Count"]));
					c.Send(new GameAck(fcPacketType.Packet_UseItemAck).W(0UL).W((byte)use).W((byte)type).W(uint.Parse(reward["ValueKey"])).W(uint.Parse(reward["Count"])));
				}
				_SendMoney(c, p);
			});
		}

		// Artifact rank-up (combination false) and combination (true); see their handlers.
		void _ArtifactMerge(GameConnection c, GameRequest r, bool combination)
		{
			ulong no = r.Skip(10).U64(), material_no = r.U64();
			GamePlayer p = c.Player;
			ItemProperty item = p.Items.Find(x => x.no == no && x.position == 0 && GameState.ItemKind(x.key) == 1);
			ItemProperty material = item == null ? null : p.Items.Find(x => x.no == material_no && x != item && x.position == 0 && (x.state & (byte)fcE_ITEM_STATE.Lock) == 0
				&& GameState.ItemKind(x.key) == 1);
			Dictionary<string, string> row = item == null ? null : GameData.Row("Item", item.key), other = material == null ? null : GameData.Row("Item", material.key);
			fcE_ITEM_GRADE grade = fcE_ITEM_GRADE.Count, other_grade = fcE_ITEM_GRADE.Count;
			bool ok = other != null && Enum.TryParse(row["ItemGrade"], out grade) && Enum.TryParse(other["ItemGrade"], out other_grade) && grade < fcE_ITEM_GRADE.Epic
				&& item.reinforce >= _DataInt("MaxArtifactReinforce") && (combination ? other_grade == grade && material.reinforce >= _DataInt("MaxArtifactReinforce")
				: other_grade == grade + 1 && row["ChangeItemKey"] != "0");
			Dictionary<string, string> cost = GameData.Rows("OtherDataList").Find(x => x["Type"] == "ArtifactReinforceCost" && x["Param1"] == grade.ToString());
			List<Dictionary<string, string>> results = GameData.Rows("Item").FindAll(x => x["ItemType"] == "Artifact" && x["ItemGrade"] == (grade + 1).ToString());
			if (results.Exists(x => x["GroupIndex"] == row["GroupIndex"]))
				results.RemoveAll(x => x["GroupIndex"] != row["GroupIndex"]);
			if (!ok || cost == null || p.Gold < int.Parse(cost["Param3"]) || (combination && results.Count == 0))
			{
				_Nak(c, r.Id, 0);
				return;
			}
			lock (State)
				p.Gold -= int.Parse(cost["Param3"]);
			_RemoveItem(c, p, material, 1);
			if (combination)
			{
				_RemoveItem(c, p, item, 1);
				ushort made = _Reward(c, fcE_REWARD_TYPE.Item, int.Parse(results[_random.Next(results.Count)]["Key"]), 1);
				c.Send(new GameAck(fcPacketType.Packet_ArtifactCombinationAck).W(0UL).W(p.Items.FindLast(x => x.key == made).no));
			}
			else
			{
				lock (State)
				{
					item.key = ushort.Parse(row["ChangeItemKey"]);
					item.reinforce = 0;
					item.exp = 0;
				}
				c.Send(new GameAck(fcPacketType.Packet_ArtifactGradeUpAck).W(0UL).W(no));
			}
			_SendMoney(c, p);
		}

		// One row of a random group's rows, drawn by their Rate (a RandomBox's reward, a clear's drop).
		Dictionary<string, string> _Draw(List<Dictionary<string, string>> rows)
		{
			int roll = _random.Next(rows.Sum(x => int.Parse(x["Rate"])));
			return rows.Find(x => (roll -= int.Parse(x["Rate"])) < 0);
		}

		readonly Random _random = new Random();
		// Re-option tries waiting for SelectReOptionReq: item no -> (slot, option).
		readonly Dictionary<ulong, Tuple<byte, ItemOption>> _reoptions = new Dictionary<ulong, Tuple<byte, ItemOption>>();
		// Avatar option draws waiting for AvatarSelectReOptionInfoReq: item no -> the avatar as it would become.
		readonly Dictionary<ulong, ItemProperty> _avatar_options = new Dictionary<ulong, ItemProperty>();

		// An #OtherDataOne number.
		internal static int _DataInt(string name)
		{
			return int.Parse(GameData.Rows("OtherDataOne").Find(x => x["Name"] == name)["Int1"]);
		}

		// The #OtherDataList cost row of that type and Param1 whose Param2 is the highest not above count (the client's _FindCost).
		static Dictionary<string, string> _Cost(string type, string param1, int count)
		{
			Dictionary<string, string> found = null;
			foreach (Dictionary<string, string> row in GameData.Rows("OtherDataList"))
				if (row["Type"] == type && row["Param1"] == param1 && int.Parse(row["Param2"]) <= count && (found == null || int.Parse(row["Param2"]) > int.Parse(found["Param2"])))
					found = row;
			return found;
		}

		// An equipment item's dismantle stones of that type (its drop level and grade row), 0 for the rest.
		static int _Decompose(string type, ushort key)
		{
			Dictionary<string, string> item = GameData.Row("Item", key);
			Dictionary<string, string> row = item == null || item["ItemType"] != "Equip" ? null
				: GameData.Rows("OtherDataList").Find(x => x["Type"] == type && x["Param1"] == item["DropGroupLevel"] && x["Param2"] == item["ItemGrade"]);
			return row == null ? 0 : int.Parse(row["Param3"]);
		}

		// The item key standing for a contents point (the #Item row of that sub type).
		static int _ContentsPointKey(string sub_type)
		{
			return int.Parse(GameData.Rows("Item").Find(x => x["SubType"] == sub_type)["Key"]);
		}

		// The sale price the client shows (fcDataInfoItem.GetItemSalesPrice): equipment, artifacts and avatars by their EquipItemSalesPrice row (drop level, else
		// the highest level, and grade), the rest BuyGold times SalesPriceRate percent rounded up; at least 1 each.
		static int _SalePrice(ushort key, uint count)
		{
			Dictionary<string, string> item = GameData.Row("Item", key);
			if (item == null)
				return 0;
			int price;
			if (item["ItemType"] == "Equip" || item["ItemType"] == "Artifact" || item["ItemType"] == "Avatar")
			{
				List<Dictionary<string, string>> rows = GameData.Rows("OtherDataList").FindAll(x => x["Type"] == "EquipItemSalesPrice" && x["Param2"] == item["ItemGrade"]);
				rows.Sort((a, b) => int.Parse(a["Param1"]).CompareTo(int.Parse(b["Param1"])));
				Dictionary<string, string> row = rows.Find(x => x["Param1"] == item["DropGroupLevel"]) ?? (rows.Count > 0 ? rows[rows.Count - 1] : null);
				price = row == null ? 0 : int.Parse(row["Param3"]);
			}
			else
				price = (int)Math.Ceiling(int.Parse(item["BuyGold"]) * _DataInt("SalesPriceRate") / 100.0);
			return Math.Max(price, 1) * (int)count;
		}

		// Takes count times the group's #Combine materials (stacks of the hero's inventory and the warehouse) and Gold, if the player has them all.
		bool _TakeMaterials(GameConnection c, GamePlayer p, Dictionary<string, string> group, int count)
		{
			List<Dictionary<string, string>> materials = GameData.Rows("Combine").FindAll(x => x["GroupKey"] == group["MaterialGroupKey"]);
			Func<Dictionary<string, string>, List<ItemProperty>> stacks = m => p.Items.FindAll(x => x.key.ToString() == m["ValueKey"] && x.position == 0 && (x.hero_no == p.HeroNo || x.hero_no == 0));
			if (p.Gold < count * int.Parse(group["Gold"]) || materials.Exists(m => stacks(m).ConvertAll(x => (long)x.stack_count).Sum() < count * long.Parse(m["Count"])))
				return false;
			lock (State)
				p.Gold -= count * int.Parse(group["Gold"]);
			foreach (Dictionary<string, string> m in materials)
			{
				uint left = (uint)(count * int.Parse(m["Count"]));
				foreach (ItemProperty stack in stacks(m))
				{
					uint take = Math.Min(left, stack.stack_count);
					_RemoveItem(c, p, stack, take);
					if ((left -= take) == 0)
						break;
				}
			}
			return true;
		}

		// Takes count of the item (all of it: gone) and tells the client.
		void _RemoveItem(GameConnection c, GamePlayer p, ItemProperty item, uint count)
		{
			lock (State)
			{
				if (count >= item.stack_count)
					p.Items.Remove(item);
				else
					item.stack_count -= count;
			}
			c.Send(new GameAck(fcPacketType.Packet_RemoveItemAck).W(0UL).W(item.no).W((int)count).W((byte)0));
		}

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
