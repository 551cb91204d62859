using System;
using System.Collections.Generic;
using Servers;
using UnityEngine;
using Xunit;

public class LobbyHeroTests
{
	const string Inven = "UIM_HeroInfo_View_Inven/UIM_Popup_ItemInfo/";

	static void Tap(GameHost host, string name)
	{
		See(host, name.Substring(name.LastIndexOf('/') + 1));
		Assert.True(host.Tap(name), "tap " + name + "\n" + host.Show());
	}

	static void See(GameHost host, string text)
	{
		Assert.True(host.WaitFor(text, 20), "waiting for " + text + "\n" + host.Show());
	}

	// Waits in real time (server replies) until done holds.
	static void WaitUntil(GameHost host, Func<bool> done)
	{
		for (DateTime end = DateTime.Now.AddSeconds(15); !done() && DateTime.Now < end; )
			host.Wait(0.1f);
		Assert.True(done(), host.Show());
	}

	// Taps the index-th hero slot (slots share one name); a hero's slot selects it.
	static void TapSlot(GameHost host, int index, ushort key = 0)
	{
		Assert.True(UICamera.Tap(host.Find("Scroll_View/Grid").transform.GetChild(index).gameObject), host.Show());
		if (key != 0)
			WaitUntil(host, () => fcSingleton<fcUIManager>.Instance.p_select_hero_ui.select_hero._key == key);
	}

	// An item the server gives in the lobby, arriving as its AddItemAck does.
	static ItemProperty GiveItem(GameHost host, GamePlayer player, ushort key)
	{
		ItemProperty item = host.Game.State.AddItem(player, key);
		new fcGM_Packet_AddItemAck(item, fcE_CHANGE_ITEM_REASON.ADD_DEFAULT).Update();
		return item;
	}

	[Fact]
	public void A_second_hero_is_created_changed_to_and_made_leader()
	{
		using GameHost host = ConnectionTests.StartInLobby("Heroes1");
		GamePlayer player = host.Game.State.FindPlayer("Heroes1");
		ushort knight = player.HeroKey;
		Tap(host, "Btn_HeroChange");
		See(host, "Add Slot");
		TapSlot(host, 1);
		Tap(host, "Ranger");
		Tap(host, "BTN_Create");
		See(host, "CharacterLevel_Label \"Ranger Lv 1\"");
		Assert.Equal(2, player.Heroes.Count);
		ulong ranger = player.HeroNo;
		ushort ranger_key = player.HeroKey;

		Tap(host, "Btn_HeroChange");
		See(host, "Ranger\\nLv.1");
		TapSlot(host, 1, knight);
		Tap(host, "BTN_CharacterSelect");
		See(host, "CharacterLevel_Label \"Knight Lv 1\"");
		Assert.NotEqual(ranger, player.HeroNo);

		Tap(host, "Btn_HeroChange");
		See(host, "Ranger\\nLv.1");
		TapSlot(host, 1, ranger_key);
		Tap(host, "BTN_LeaderSelect");
		WaitUntil(host, () => fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_leader_hero_no == ranger);
		Assert.Equal(ranger, player.LeaderNo);
		Assert.Contains("Leader", host.Show());
	}

	[Fact]
	public void An_item_is_equipped_unequipped_locked_and_sold_and_slots_are_bought()
	{
		using GameHost host = ConnectionTests.StartInLobby("Equip1");
		GamePlayer player = host.Game.State.FindPlayer("Equip1");
		ItemProperty sword = GiveItem(host, player, 101);
		Tap(host, "Btn_Hero");
		See(host, "HeroOffensiveLabel \"30\"");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, Inven + "Btn_Action");
		See(host, "HeroOffensiveLabel \"42\"");
		Assert.Equal((byte)fcE_ITEM_EQUIP_TYPE.Weapon, sword.position);

		Tap(host, "Slot_Weapon/Slot/UIM_ItemSlot");
		Tap(host, "UIM_HeroInfo_View_Equip/UIM_Popup_ItemInfo/Btn_Action");
		See(host, "HeroOffensiveLabel \"30\"");
		Assert.Equal(0, sword.position);

		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, Inven + "Btn_Lock");
		WaitUntil(host, () => host.Find("UIM_ItemSlot0/Lock") != null);
		Assert.Equal((byte)fcE_ITEM_STATE.Lock, sword.state);
		Tap(host, Inven + "Btn_Lock");
		WaitUntil(host, () => host.Find("UIM_ItemSlot0/Lock") == null);
		Tap(host, Inven + "Btn_Sell");
		Tap(host, Inven + "Btn_Sell/Menu_Sell/Btn_Sell_Single");
		Tap(host, "UIG_BoxBase/Btn_OK");
		See(host, "Label_InventoryCount \"0/100\"");
		Assert.Empty(player.Items);

		Tap(host, "UIM_HeroInfo_View_Inven/Btn_AddInventory");
		Tap(host, "PurchaseWindow/Btn_Ok");
		See(host, "Label_InventoryCount \"0/110\"");
		See(host, "Label_Carat \"50\"");
		Assert.Equal(110, player.MaxInvenSlot);
	}

	[Fact]
	public void Player_skill_points_are_spent_saved_and_reset_for_gold()
	{
		using GameHost host = ConnectionTests.StartInLobby("Skills1");
		GamePlayer player = host.Game.State.FindPlayer("Skills1");
		Tap(host, "Btn_PlayerSkill");
		Tap(host, "Btn_Plus");
		See(host, "SkillPoint_Label \"0 / 1\"");
		Tap(host, "Btn_Save");
		Tap(host, "Btn_OK");
		See(host, "Count_Label \"[ffffff]1/10\"");
		Assert.Equal((short)1, player.PlayerSkills[1]);

		Tap(host, "Btn_Reset");
		Tap(host, "Btn_OK");
		See(host, "Count_Label \"[ffffff]0/10\"");
		See(host, "Label_Money \"9,900\"");
		Assert.Empty(player.PlayerSkills);
	}

	[Fact]
	public void A_found_skill_stone_is_learned_for_its_points_and_gold()
	{
		using GameHost host = ConnectionTests.StartInLobby("Stones1");
		GamePlayer player = host.Game.State.FindPlayer("Stones1");
		host.Game.State.AddSkill(player, 1001, 0).point = 10;
		GameAck ack = new GameAck(fcPacketType.Packet_AngelStoneListAck).W(0L).W(true).W(true).Do(player.Skills[0].Serialize).Z(49 * 13).W((byte)1);
		fcGM_Packet_AngelStoneListAck stones = new fcGM_Packet_AngelStoneListAck();
		stones.SetData(ack.ToBytes());
		stones.Update();
		Tap(host, "Btn_Hero");
		Tap(host, "Btn_Skill");
		See(host, "ValueLabel \"10/10\"");
		Tap(host, "Skill0");
		Tap(host, "Btn_GradeUP");
		Tap(host, "UIG_BoxBase/Btn_OK");
		See(host, "SkillLevel \"Lv.1\"");
		Assert.Contains("ValueLabel \"0/20\"", host.Show());
		See(host, "Label_Money \"9,900\"");
		Assert.Equal(1, player.Skills[0].grade);
		Assert.Equal(0, player.Skills[0].point);
	}

	[Fact]
	public void Smithing_reinforces_an_item_for_stones_and_gold_and_refuses_without_gold()
	{
		using GameHost host = ConnectionTests.StartInLobby("Smith1");
		GamePlayer player = host.Game.State.FindPlayer("Smith1");
		host.Game.State.ReinforceMin = host.Game.State.ReinforceMax = 2;
		ItemProperty sword = GiveItem(host, player, 101);
		player.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.Reinforce] = 3;
		new fcGM_Packet_ContentsPointAck(player.ContentsPoints).Update();
		Tap(host, "Btn_Hero");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, Inven + "Btn_Smithing");
		Tap(host, Inven + "Btn_Smithing/Menu_Smithing/Btn_Reinforce");
		See(host, "Label_ReinforceValue \"Attack: 12\"");
		Tap(host, "UIM_HeroInfo_View_Smithing_Reinforce/Btn_Process");
		See(host, "Label_ReinforceValue \"Attack: 14\"");
		Assert.Contains("Label_MeterialCount \"[ffffff]2\"", host.Show());
		See(host, "Label_Money \"9,900\"");
		Assert.Equal(1, sword.reinforce);
		Assert.Equal(2, player.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.Reinforce]);

		player.Gold = 0;
		Tap(host, "UIM_HeroInfo_View_Smithing_Reinforce/Btn_Process");
		host.Wait(3);
		Assert.Equal(1, sword.reinforce);
		Assert.Equal(2, player.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.Reinforce]);
	}

	[Fact]
	public void An_artifact_and_an_avatar_are_stored_and_equipped_beside_the_equipment()
	{
		using GameHost host = ConnectionTests.StartInLobby("Relic1");
		GamePlayer player = host.Game.State.FindPlayer("Relic1");
		ItemProperty helmet = host.Game.State.AddItem(player, 103);
		helmet.position = (byte)fcE_ITEM_EQUIP_TYPE.Helmet;
		ItemProperty artifact = GiveItem(host, player, 601);
		Tap(host, "Btn_Hero");
		Tap(host, "Btn_Warehouse");
		fcUIManager ui = fcSingleton<fcUIManager>.Instance;
		Assert.True(UICamera.Tap(ui.p_inven_view.transform.Find("ScrollView_Inven/UIM_ItemSlot0").gameObject));
		See(host, "Label_InventoryCount \"1/20\"");
		Assert.Equal(0UL, artifact.hero_no);
		Assert.True(UICamera.Tap(ui.p_warehouse_view.transform.Find("ScrollView_Inven/UIM_ItemSlot0").gameObject));
		See(host, "Label_InventoryCount \"0/20\"");
		Assert.Equal(player.HeroNo, artifact.hero_no);

		Tap(host, "Btn_Artifact");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, Inven + "Btn_Action");
		WaitUntil(host, () => host.Find("Slot_Collections/Slot/UIM_ItemSlot/Grade") != null);
		Assert.Equal((byte)fcE_ITEM_ARTIFACT_TYPE.Collections, artifact.position);

		ItemProperty hat = GiveItem(host, player, 651);
		Tap(host, "Btn_Costume");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, Inven + "Btn_Action");
		WaitUntil(host, () => host.Find("Slot_Helmet/Slot/UIM_ItemSlot/Avatar_Grade") != null);
		Assert.Equal((byte)fcE_ITEM_AVATAR_TYPE.Helmet, hat.position);
		Assert.Equal((byte)fcE_ITEM_EQUIP_TYPE.Helmet, helmet.position);
		Assert.Equal((byte)fcE_ITEM_ARTIFACT_TYPE.Collections, artifact.position);
		Tap(host, "Toggle_Helmet");
		See(host, "Toggle_Helmet [off]");
	}

	[Fact]
	public void A_friends_profile_shows_their_hero_equipment_and_skill_stones()
	{
		using GameHost host = ConnectionTests.StartInLobby("Viewer1");
		GameState state = host.Game.State;
		GamePlayer buddy = state.AddHero(state.AddPlayer(-2, "Buddy"), 1);
		state.AddItem(buddy, 101).position = (byte)fcE_ITEM_EQUIP_TYPE.Weapon;
		state.AddSkill(buddy, 1001).grade = 1;
		state.AddFriend(state.FindPlayer("Viewer1"), buddy);
		Tap(host, "Btn_FriendInfo");
		See(host, "Name_Label \"Buddy\"");
		Tap(host, "UIM_Friend_Player_Item/BG");
		Tap(host, "UIM_Friend_Popup/Btn_Info");
		See(host, "PlayerName_Label \"Buddy\"");
		Assert.Contains("HeroOffensiveLabel \"42\"", host.Show());
		Tap(host, "UIM_OtherPlayerInfo/UIM_HeroInfo_View_Equip/Slot_Weapon/Slot/UIM_ItemSlot");
		See(host, "Label_DetailName \"[FFFFFF]Sword\"");
		Tap(host, "UIM_OtherPlayerInfo/Back");
		Tap(host, "UIM_OtherPlayerInfo/OtherPlayerAngelstone");
		WaitUntil(host, () => host.Find("PlayerAngelstone/ScrollView/Grid/UIM_OtherPlayerInfo_AngelStone_Item") != null);
		Assert.Contains("SkillNameLabel \"Slash\"", host.Show());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void A_learned_skill_stone_is_put_in_the_deck_before_a_mission()
	{
		using GameHost host = ConnectionTests.StartInLobby("Deck1");
		GamePlayer player = host.Game.State.FindPlayer("Deck1");
		host.Game.State.AddSkill(player, 1001).grade = 1;
		GameAck ack = new GameAck(fcPacketType.Packet_AngelStoneListAck).W(0L).W(true).W(true).Do(player.Skills[0].Serialize).Z(49 * 13).W((byte)1);
		fcGM_Packet_AngelStoneListAck stones = new fcGM_Packet_AngelStoneListAck();
		stones.SetData(ack.ToBytes());
		stones.Update();
		Tap(host, "StartButton");
		Tap(host, "Enter_Stage1");
		See(host, "Forest Edge");
		Tap(host, "UIM_Mission_Item");
		Tap(host, "OKButton");
		Tap(host, "SV_SkillList/Grid/SkillItem1");
		Tap(host, "UI_SelectSkill/Skill_2");
		See(host, "Reinforce \"+1\"");
		Tap(host, "UI_SelectSkill/Btn_OK");
		WaitUntil(host, () => player.Decks.Count > 0);
		SkillStoneDeckInfo[] deck = new List<SkillDeckListInfo>(player.Decks.Values)[0].info;
		Assert.Equal(1001, deck[2].skill_key);
		Assert.Equal(0, deck[0].skill_key);
		Assert.True(host.WaitFor("NormalAttack", 20), host.Show());
	}

	[Fact]
	public void All_learned_skill_stones_are_levelled_up_to_the_heros_level()
	{
		using GameHost host = ConnectionTests.StartInLobby("LevelAll1");
		GamePlayer player = host.Game.State.FindPlayer("LevelAll1");
		host.Game.State.AddSkill(player, 1001).grade = 1;
		GameAck ack = new GameAck(fcPacketType.Packet_AngelStoneListAck).W(0L).W(true).W(true).Do(player.Skills[0].Serialize).Z(49 * 13).W((byte)1);
		fcGM_Packet_AngelStoneListAck stones = new fcGM_Packet_AngelStoneListAck();
		stones.SetData(ack.ToBytes());
		stones.Update();
		player.HeroLevel = 3;
		fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level = 3;
		Tap(host, "Btn_Hero");
		Tap(host, "Btn_Skill");
		Tap(host, "Btn_MaxLevel");
		See(host, "Count_Label \"500\"");
		Tap(host, "SkillStoneLevelUPCheckPopup/BTN_Ok");
		See(host, "Label_Progress \"100.0%\"");
		See(host, "Label_Money \"9,500\"");
		Assert.Equal(3, player.Skills[0].level);
		Assert.Equal(3, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.GetLevelUpAbleList(4).Find(x => x.p_data_skill._key == 1001).p_skill_level);
	}
}
