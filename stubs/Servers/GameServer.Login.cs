// Stand-in for the game's servers: load balancer and login handlers, keep-alive, and the player-state pushes that follow GetPlayerBasicInfoReq.
using System;
using System.Collections.Generic;

namespace Servers
{
	public partial class GameServer
	{
		void _AddLoginHandlers()
		{
			_On(fcPacketType.Packet_KeepAliveReq, (c, r) => c.Send(new GameAck(fcPacketType.Packet_KeepAliveAck)));
			_On(fcPacketType.Packet_CheckCredentialsReq, (c, r) =>
			{
				c.AccountNo = (long)r.U64();
				bool ok = CheckCredentials == null || CheckCredentials(c.AccountNo, r.I32());
				c.Send(new GameAck(fcPacketType.Packet_CheckCredentialsAck).W((byte)(ok ? 0 : 1)).W((ushort)c.ServerType));
			});
			_On(fcPacketType.Packet_GetGatewayInfoReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_GetGatewayInfoAck).W((byte)0).S("127.0.0.1", 257).W((ushort)GamePort).W((short)1)
					.S("127.0.0.1", 257).W((ushort)CommunityPort));
			});
			_On(fcPacketType.Packet_GetCommunityGatewayInfoReq, (c, r) =>
			{
				c.Send(new GameAck(fcPacketType.Packet_GetCommunityGatewayInfoAck).W(r.U32()).W((byte)0).S("127.0.0.1", 257).W((ushort)ChatPort));
			});
			_On(fcPacketType.Packet_PlayerLoginReq, (c, r) =>
			{
				byte publisher = r.U8();
				uint credentials = r.U32();
				r.Skip(14);
				c.AccountNo = (long)r.U64();
				bool ok = CheckCredentials == null || CheckCredentials(c.AccountNo, (int)credentials);
				if (ok && LoggedIn != null)
					LoggedIn(c.AccountNo);
				c.Send(new GameAck(fcPacketType.Packet_PlayerLoginAck).W(0UL).W(publisher).W(0).W(credentials)
					.W(ok ? 0 : (int)fcE_NAK_TYPE.InternalServerError));
			});
			_On(fcPacketType.Packet_GetPlayerListReq, (c, r) =>
			{
				List<GamePlayer> players = State.PlayersOf(c.AccountNo);
				GameAck ack = new GameAck(fcPacketType.Packet_GetPlayerListAck).W(0u).W(players.Count > 0 ? players[players.Count - 1].PlayerNo : 0UL).W((byte)players.Count);
				foreach (GamePlayer p in players)
					new PlayerListInfo { player_no = p.PlayerNo, name = GameAck.Chars(p.Name, 13), nation_code = GameAck.Chars(p.Nation, 11) }.Serialize(ack.Body);
				c.Send(ack);
			});
			_On(fcPacketType.Packet_CreatePlayerReq, (c, r) =>
			{
				r.Skip(4 + 8 + 8 + 2 + 1 + 4);
				string name = r.S(13), nation = r.S(11);
				r.S(21);
				string recommend = r.S(13);
				int result = 0;
				if (name.Trim().Length == 0)
					result = 40;	// name_filtered
				else if (State.FindPlayer(name) != null)
					result = 2;		// gameplay_name_exist_already
				else if (recommend.Length > 0 && State.FindPlayer(recommend) == null)
					result = 7;		// gameplay_recommand_not_exist
				ulong player_no = 0;
				if (result == 0)
				{
					c.Player = State.AddPlayer(c.AccountNo, name, nation);
					player_no = c.Player.PlayerNo;
					// The nickname screen promises a recommended player the data's RecommandRewardCarat.
					if (recommend.Length > 0)
						c.Player.Carat += _DataInt("RecommandRewardCarat");
				}
				c.Send(new GameAck(fcPacketType.Packet_CreatePlayerAck).W(0).W(0L).W((long)player_no).W(result).S(name, 13).S(nation, 11));
			});
			_On(fcPacketType.Packet_GetPlayerBasicInfoReq, (c, r) =>
			{
				r.Skip(8 + 2 + 4);
				GamePlayer p = State.FindPlayer(r.U64());
				if (p == null || p.AccountNo != c.AccountNo)
				{
					c.Send(new GameAck(fcPacketType.Packet_GetPlayerBasicInfoAck).W(0UL).W(0u).W(1).Z(2 * 13 + 2 * 33 + 8 + 8 + 4 + 8 + 2 * 11 + 2 + 4));
					return;
				}
				c.Player = p;
				c.Send(new GameAck(fcPacketType.Packet_GetPlayerBasicInfoAck).W(0UL).W(0u).W(0).S(p.Name, 13).S(p.Message, 33).W(p.LeaderNo).W(p.HeroNo)
					.W((uint)_Today()).W(p.GuildNo).S(p.Nation, 11).W(p.WarehouseSlots).W(0));
				_SendPlayerState(c, p);
			});
			_On(fcPacketType.Packet_CreateHeroReq, (c, r) =>
			{
				r.Skip(8 + 2);
				uint key = r.U32();
				bool sex = r.Bool();
				State.AddHero(c.Player, (ushort)key, sex, false);
				_GiveStart(c.Player, sex);
				c.Send(new GameAck(fcPacketType.Packet_CreateHeroAck).W(0UL).W(0u));
				_SendHero(c, c.Player);
				if (c.Player.Heroes.Count == 1 && !c.Player.Tutorials.Contains(1))
				{
					c.MissionKey = _DataInt("TutorialMapKey");
					_StartBattle(c);
				}
			});
			_On(fcPacketType.Packet_ReLoadContentsReq, (c, r) =>
			{
				_SendDailyContents(c, c.Player);
			});
		}

		// A new hero's start, as the data's rows for its class (the Character row's CharacterType): its CharacterStartSkill skill stones (once a player;
		// level and grade 1, the lowest a battle uses, as the client's tutorial skills) and its CreateHeroEquipItem items (the row of its sex), worn in their slots.
		void _GiveStart(GamePlayer p, bool sex)
		{
			string type = GameData.Row("Character", p.HeroKey)["CharacterType"];
			foreach (Dictionary<string, string> row in GameData.Rows("OtherDataList").FindAll(x => x["Param1"] == type))
			{
				if (row["Type"] == "CharacterStartSkill" && !p.Skills.Exists(x => x.skill_key.ToString() == row["Param2"]))
					State.AddSkill(p, int.Parse(row["Param2"])).grade = 1;
				if (row["Type"] == "CreateHeroEquipItem" && row["Param2"] == (sex ? fcE_CHARACTER_SEX.Man : fcE_CHARACTER_SEX.Woman).ToString())
					foreach (string item in row["Param3"].Split(','))
						State.AddItem(p, ushort.Parse(item)).position = (byte)(fcE_ITEM_EQUIP_TYPE)Enum.Parse(typeof(fcE_ITEM_EQUIP_TYPE), GameData.Row("Item", int.Parse(item))["SubType"]);
			}
		}

		// What the client waits for after GetPlayerBasicInfoAck; it asks for none of it.
		void _SendPlayerState(GameConnection c, GamePlayer p)
		{
			_SendMoney(c, p);
			_SendExpandable(c, p);
			for (fcE_STAMINA_TYPE type = fcE_STAMINA_TYPE.Normal; type < fcE_STAMINA_TYPE.ActivityCount; type++)
				c.Send(new GameAck(fcPacketType.Packet_GetLatestActivityAck).W(0UL).W((byte)type).W(_StaminaOf(p, type)).W(_NextStaminaSeconds(p, type)));
			if (p.HeroNo != 0)
				_SendHero(c, p);
			GameAck tutorials = new GameAck(fcPacketType.Packet_TutorialCompleteListAck).W(0UL).W((byte)p.Tutorials.Count);
			foreach (uint key in p.Tutorials)
				tutorials.W(key);
			c.Send(tutorials);
			GameAck decks = new GameAck(fcPacketType.Packet_UpdateDeckInfoListAck).W(0UL).W(p.PlayerNo).W((byte)p.Decks.Count);
			foreach (SkillDeckListInfo deck in p.Decks.Values)
				deck.Serialize(decks.Body);
			c.Send(decks);
			c.Send(new GameAck(fcPacketType.Packet_ConfigContentsDataAck).W(0UL).W(0).Z(2 * 3 + 2 * 3 + 6 * 3));
			_SendDailyContents(c, p);
			_SendAttendance(c, p);
			_SendContentsPoints(c, p);
			c.Send(new GameAck(fcPacketType.Packet_BuffListAck).W(0UL).W((byte)0));
			c.Send(new GameAck(fcPacketType.Packet_PlayerInfoFinishAck).W(0L));
		}

		void _SendExpandable(GameConnection c, GamePlayer p)
		{
			c.Send(new GameAck(fcPacketType.Packet_GetPlayerExpandableInfoAck).W(0UL).W(p.HeroSlots).W(0).W((byte)0).W(p.SkipSlots).W(0).W(p.EndlessStep).W(p.EndlessClearTime).W((byte)0)
				.W(p.NewAttendanceDay).W(p.NewAttendanceCount).W(p.NewAttendanceTable).W(0).W(0).W(0L).W(0L));
		}

		void _SendMoney(GameConnection c, GamePlayer p)
		{
			c.Send(new GameAck(fcPacketType.Packet_GetPlayerAdditoryInfoAck).W(0UL).W(p.Level).W(p.Exp).W(0).W(p.Gold).W(0).W(p.Carat).W(0UL).W(0).W((byte)0));
		}

		// AddHeroAck builds the player's hero and moves the client to the main scene; the items and skill stones follow.
		void _SendHero(GameConnection c, GamePlayer p)
		{
			c.Send(new GameAck(fcPacketType.Packet_AddHeroAck).W(0UL).W(p.HeroNo).W(p.HeroKey).W(p.HeroLevel).W(p.HeroExp).S(p.Name, 13).W(p.Sex).W(p.MaxInvenSlot));
			_SendItems(c, p);
			GameAck skills = new GameAck(fcPacketType.Packet_AngelStoneListAck).W(0L).W(true).W(true);
			for (int i = 0; i < 50; i++)
				(i < p.Skills.Count ? p.Skills[i] : new SkillInfo()).Serialize(skills.Body);
			c.Send(skills.W((byte)Math.Min(p.Skills.Count, 50)));
			_SendPlayerSkills(c, p);
		}

		// The player's skill points (at most 20), after the hero they apply to.
		void _SendPlayerSkills(GameConnection c, GamePlayer p, byte info_case = 0)
		{
			GameAck ack = new GameAck(fcPacketType.Packet_GetPlayerSkillPointAck).W(0UL).W(p.PlayerNo).W(true).W(true).W(info_case).W(Math.Min(p.PlayerSkills.Count, 20));
			foreach (KeyValuePair<short, short> skill in p.PlayerSkills)
				new PlayerSkillInfo { skill_key = skill.Key, point = skill.Value }.Serialize(ack.Body);
			c.Send(ack);
		}

		// ItemListAck carries at most 20 items (the hero in use's and the warehouse's); start clears the client's lists, end re-inits the hero.
		void _SendItems(GameConnection c, GamePlayer p)
		{
			List<ItemProperty> items = p.Items.FindAll(x => x.hero_no == p.HeroNo || x.hero_no == 0);
			int i = 0;
			do
			{
				int count = Math.Min(20, items.Count - i);
				GameAck ack = new GameAck(fcPacketType.Packet_ItemListAck).W(0UL).W(i == 0).W(i + count >= items.Count).W((byte)0).W((byte)count);
				for (int n = 0; n < count; n++)
					items[i + n].Serialize(ack.Body);
				c.Send(ack);
				i += count;
			}
			while (i < items.Count);
		}

		// The day-stamped lists the client re-asks for (ReLoadContentsReq) when their refresh_day isn't today.
		void _SendDailyContents(GameConnection c, GamePlayer p)
		{
			int today = _Today();
			GameAck daily = new GameAck(fcPacketType.Packet_DailyActivityAck).W(0UL);
			foreach (short left in p.DailyActivity)
				daily.W(left);
			c.Send(daily.W(today));
			GameAck records = new GameAck(fcPacketType.Packet_GetPlayerBattleRecordAck).W(0UL).W(today).W((byte)p.Records.Count);
			foreach (BattleRecordInfo record in p.Records)
				record.Serialize(records.Body);
			c.Send(records);
			GameAck vip = new GameAck(fcPacketType.Packet_VipContentsListAck).W(0UL);
			for (fcE_VIP_CONTENTS_TYPE type = fcE_VIP_CONTENTS_TYPE.Relive; type < fcE_VIP_CONTENTS_TYPE.PacketCount; type++)
				new VipContentsInfo { _refresh_day = today, _vip_type = (byte)type, _value = (ushort)_VipLeft(p, type) }.Serialize(vip.Body);
			c.Send(vip.W((byte)21));
		}

		// A VIP right's count left today: its VIP row's count (the stand-in's players have no VIP points: level 0) less the day's purchases.
		static int _VipLeft(GamePlayer p, fcE_VIP_CONTENTS_TYPE type)
		{
			if (p.PurchaseDay != _Today())
			{
				p.PurchaseDay = _Today();
				Array.Clear(p.Purchases);
			}
			return int.Parse(GameData.Rows("VIP").Find(x => x["Level"] == "0")[type.ToString()]) - p.Purchases[(int)type];
		}
	}
}
