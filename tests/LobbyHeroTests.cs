/*
 * End-to-end tests that drive the lobby screens of a client connected to a game host, through hero
 * creation and switching, equipment, skills and skill stones, smithing of items, artifacts and
 * avatars, selling and the random shop. Each test starts in the lobby under its own player name
 * and edits that player's server record through host.Game.State. When the client must learn of
 * such an edit, the test hands it the matching ack packet by calling the packet's Update. The UI
 * is then driven by widget name with Tap and See, and WaitUntil polls until server state and
 * client state agree before the assertions run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Servers;
using UnityEngine;
using Xunit;

public class LobbyHeroTests
{
	/// <summary>
	/// Path prefix of the item popup opened from the inventory view; a button name is appended to
	/// it, as in Inven + "Btn_Sell".
	/// </summary>
	const string Inven = "UIM_HeroInfo_View_Inven/UIM_Popup_ItemInfo/";

	/// <summary>
	/// Taps a widget by path after waiting for it to show. See gets only the part after the last
	/// slash, e.g. "UIM_HeroInfo_View_Inven/UIM_Popup_ItemInfo/Btn_Action" waits for "Btn_Action".
	/// A name without a slash gives LastIndexOf -1, so Substring(0) keeps the whole name. On
	/// failure the message carries the host's screen dump.
	/// </summary>
	static void Tap(GameHost host, string name)
	{
		See(host, name.Substring(name.LastIndexOf('/') + 1));
		Assert.True(host.Tap(name), "tap " + name + "\n" + host.Show());
	}

	/// <summary>
	/// Fails the test with the screen dump if the text does not show within the wait limit of 20
	/// that is passed to WaitFor.
	/// </summary>
	static void See(GameHost host, string text)
	{
		Assert.True(host.WaitFor(text, 20), "waiting for " + text + "\n" + host.Show());
	}

	// Waits in real time (server replies) until done holds.
	static void WaitUntil(GameHost host, Func<bool> done)
	{
		// The deadline is wall-clock time, 15 seconds from now, while host.Wait(0.1f) lets the
		// host run a step between checks. done is asserted once more after the loop, so a
		// condition that turns true on the last step still passes.
		for (DateTime end = DateTime.Now.AddSeconds(15); !done() && DateTime.Now < end; )
			host.Wait(0.1f);
		Assert.True(done(), host.Show());
	}

	// Taps the index-th hero slot (slots share one name); a hero's slot selects it.
	static void TapSlot(GameHost host, int index, ushort key = 0)
	{
		// Slots are reached as children of the grid by position, because a lookup by name cannot
		// tell them apart. UICamera.Tap is called directly, with no wait for the slot to appear.
		Assert.True(UICamera.Tap(host.Find("Scroll_View/Grid").transform.GetChild(index).gameObject), host.Show());
		// A key of 0 means the caller does not wait for a selection. This is how an empty add-slot
		// is tapped.
		if (key != 0)
			WaitUntil(host, () => fcSingleton<fcUIManager>.Instance.p_select_hero_ui.select_hero._key == key);
	}

	// The player's items not worn (a new hero wears its start equipment).
	static List<ItemProperty> Bag(GamePlayer player)
	{
		// Position 0 marks an unworn item, so this holds everything in the bag but not the
		// equipped start gear, in the order of player.Items.
		return player.Items.FindAll(x => x.position == 0);
	}

	// An item the server gives in the lobby, arriving as its AddItemAck does.
	static ItemProperty GiveItem(GameHost host, GamePlayer player, ushort key)
	{
		// The item is first added to the server record, then the same item is pushed to the client
		// as an AddItemAck with reason ADD_DEFAULT, so both sides know it before the UI is
		// touched.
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
		// The first hero's exp is set on the server only, so it can be checked later that
		// switching back to this hero brings 7 to the client.
		player.HeroExp = 7;
		Tap(host, "Btn_HeroChange");
		See(host, "Add Slot");
		// Index 1 is the empty "Add Slot" at this point, so there is no hero key to wait for.
		TapSlot(host, 1);
		Tap(host, "Ranger");
		Tap(host, "BTN_Create");
		See(host, "CharacterLevel_Label \"Ranger Lv 1\"");
		Assert.Equal(2, player.Heroes.Count);
		// Creating the ranger makes it the current hero, so HeroNo and HeroKey read now are the
		// ranger's.
		ulong ranger = player.HeroNo;
		ushort ranger_key = player.HeroKey;

		Tap(host, "Btn_HeroChange");
		// The doubled backslash matches the two characters backslash and n in the dump, not a line
		// break.
		See(host, "Ranger\\nLv.1");
		// The wait for the knight's key shows that index 1 now holds the knight while the ranger
		// is current.
		TapSlot(host, 1, knight);
		Tap(host, "BTN_CharacterSelect");
		See(host, "CharacterLevel_Label \"Knight Lv 1\"");
		Assert.NotEqual(ranger, player.HeroNo);
		Assert.Equal(7u, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_exp);

		Tap(host, "Btn_HeroChange");
		See(host, "Ranger\\nLv.1");
		TapSlot(host, 1, ranger_key);
		Tap(host, "BTN_LeaderSelect");
		// The leader change is awaited on the client's base info, and then checked on the server
		// record.
		WaitUntil(host, () => fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_leader_hero_no == ranger);
		Assert.Equal(ranger, player.LeaderNo);
		Assert.Contains("Leader", host.Show());
	}

	[Fact]
	public void An_item_is_equipped_unequipped_locked_and_sold_and_slots_are_bought()
	{
		using GameHost host = ConnectionTests.StartInLobby("Equip1");
		GamePlayer player = host.Game.State.FindPlayer("Equip1");
		// The start sword, worn: taken off first.
		ItemProperty sword = player.Items.Find(x => x.key == 101);
		Tap(host, "Btn_Hero");
		// With the start sword worn the attack label reads 42; without it, 30. So the sword
		// accounts for 12.
		See(host, "HeroOffensiveLabel \"42\"");
		// Hiding the helmet saves the setting as changed.
		Tap(host, "UIM_HeroInfo_View_Equip/Toggle_Helmet");
		bool hide = false;
		// Get reports whether the key exists and writes the stored value into hide; both must
		// hold.
		Assert.True(fcGameConfig.Get("HideHelmet", ref hide) && hide);
		// In the equip view the popup's Btn_Action takes the sword off; in the inventory view the
		// same button puts it back on.
		Tap(host, "Slot_Weapon/Slot/UIM_ItemSlot");
		Tap(host, "UIM_HeroInfo_View_Equip/UIM_Popup_ItemInfo/Btn_Action");
		See(host, "HeroOffensiveLabel \"30\"");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, Inven + "Btn_Action");
		See(host, "HeroOffensiveLabel \"42\"");
		Assert.Equal((byte)fcE_ITEM_EQUIP_TYPE.Weapon, sword.position);

		// The sword is taken off a second time so that it sits in the bag, at position 0, for the
		// lock and sale steps.
		Tap(host, "Slot_Weapon/Slot/UIM_ItemSlot");
		Tap(host, "UIM_HeroInfo_View_Equip/UIM_Popup_ItemInfo/Btn_Action");
		See(host, "HeroOffensiveLabel \"30\"");
		Assert.Equal(0, sword.position);

		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, Inven + "Btn_Lock");
		// The Lock child on the slot is the visible sign that the server accepted the lock.
		WaitUntil(host, () => host.Find("UIM_ItemSlot0/Lock") != null);
		Assert.Equal((byte)fcE_ITEM_STATE.Lock, sword.state);
		// The lock is cleared again before selling.
		Tap(host, Inven + "Btn_Lock");
		WaitUntil(host, () => host.Find("UIM_ItemSlot0/Lock") == null);
		Tap(host, Inven + "Btn_Sell");
		Tap(host, Inven + "Btn_Sell/Menu_Sell/Btn_Sell_Single");
		Tap(host, "UIG_BoxBase/Btn_OK");
		// The bag count drops to 0 of 100 and the money rises to 10,100 from the sale.
		See(host, "Label_InventoryCount \"0/100\"");
		See(host, "Label_Money \"10,100\"");
		Assert.Empty(Bag(player));

		// Buying slots raises the bag size from 100 to 110, and the carat label drops to 50.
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
		// One Btn_Plus turns the point label to "0 / 1"; Save and its OK confirmation then send
		// the change.
		Tap(host, "Btn_Plus");
		See(host, "SkillPoint_Label \"0 / 1\"");
		Tap(host, "Btn_Save");
		Tap(host, "Btn_OK");
		// The "[ffffff]" in front of the count is part of the label's text as shown in the dump.
		See(host, "Count_Label \"[ffffff]1/10\"");
		Assert.Equal((short)1, player.PlayerSkills[1]);

		// The reset costs gold, as the money of 9,900 shows, and empties the server's skill table.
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
		// The start stone 1001 as found, not yet learned.
		SkillInfo found = player.Skills[0];
		// Level and grade 0 with 10 points mark the stone as found but not learned, matching the
		// "10/10" label awaited below.
		found.level = found.grade = 0;
		found.point = 10;
		// The stone list ack is built by hand from the server's own stone record and padded with
		// 49 * 13 = 637 zero bytes. It is then fed straight to the client's handler, so the client
		// sees the changed stone without asking the server.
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
		// Learning raises the stone to Lv.1, its point label turns to "0/20", and 100 gold is
		// taken.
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
		// The item added here becomes the first bag slot, which is why UIM_ItemSlot0 is tapped
		// below.
		ItemProperty sword = GiveItem(host, player, 102);
		// Three reinforce stones are set on the server and sent to the client in a
		// ContentsPointAck, so the smithing view can show and spend them.
		player.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.Reinforce] = 3;
		new fcGM_Packet_ContentsPointAck(player.ContentsPoints).Update();
		Tap(host, "Btn_Hero");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, Inven + "Btn_Smithing");
		Tap(host, Inven + "Btn_Smithing/Menu_Smithing/Btn_Reinforce");
		See(host, "Label_ReinforceValue \"Defense: 6\"");
		// The range "+(1 ~ 1)" shown before processing matches the single point of defense gained,
		// from 6 to 7.
		Assert.Contains("+(1 ~ 1)", host.Show());
		Tap(host, "UIM_HeroInfo_View_Smithing_Reinforce/Btn_Process");
		See(host, "Label_ReinforceValue \"Defense: 7\"");
		// One stone is used, leaving 2, which is checked on the label and on the server.
		Assert.Contains("Label_MeterialCount \"[ffffff]2\"", host.Show());
		See(host, "Label_Money \"9,900\"");
		Assert.Equal(1, sword.reinforce);
		Assert.Equal(2, player.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.Reinforce]);

		// Gold is zeroed only in the server record, with no ack sent. The client still offers the
		// process, so the refusal checked below has to come from the server.
		player.Gold = 0;
		Tap(host, "UIM_HeroInfo_View_Smithing_Reinforce/Btn_Process");
		// A fixed wait is used because there is no change to wait for; the checks below then show
		// nothing moved.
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
		// The helmet is set as worn in the server record only, with no ack to the client.
		helmet.position = (byte)fcE_ITEM_EQUIP_TYPE.Helmet;
		ItemProperty artifact = GiveItem(host, player, 601);
		Tap(host, "Btn_Hero");
		Tap(host, "Btn_Warehouse");
		fcUIManager ui = fcSingleton<fcUIManager>.Instance;
		// Both the inventory view and the warehouse view hold a slot at the same relative path, so
		// each slot is found under its own view's transform.
		Assert.True(UICamera.Tap(ui.p_inven_view.transform.Find("ScrollView_Inven/UIM_ItemSlot0").gameObject));
		// Moving the artifact into the warehouse gives a warehouse count of 1 of 20 and clears its
		// hero_no to 0. Tapping it in the warehouse brings it back to the current hero.
		See(host, "Label_InventoryCount \"1/20\"");
		Assert.Equal(0UL, artifact.hero_no);
		Assert.True(UICamera.Tap(ui.p_warehouse_view.transform.Find("ScrollView_Inven/UIM_ItemSlot0").gameObject));
		See(host, "Label_InventoryCount \"0/20\"");
		Assert.Equal(player.HeroNo, artifact.hero_no);

		Tap(host, "Btn_Artifact");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, Inven + "Btn_Action");
		// The Grade child in the Collections slot marks the artifact as worn there.
		WaitUntil(host, () => host.Find("Slot_Collections/Slot/UIM_ItemSlot/Grade") != null);
		Assert.Equal((byte)fcE_ITEM_ARTIFACT_TYPE.Collections, artifact.position);

		ItemProperty hat = GiveItem(host, player, 651);
		Tap(host, "Btn_Costume");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, Inven + "Btn_Action");
		WaitUntil(host, () => host.Find("Slot_Helmet/Slot/UIM_ItemSlot/Avatar_Grade") != null);
		Assert.Equal((byte)fcE_ITEM_AVATAR_TYPE.Helmet, hat.position);
		// Equipping the hat as an avatar helmet leaves the worn equipment helmet and the artifact
		// where they were: the three kinds occupy separate slots.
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
		// The friend is built only in the server state, with a hero, a worn sword and a learned
		// stone, before the client opens the friend list.
		GamePlayer buddy = state.AddHero(state.AddPlayer(-2, "Buddy"), 1);
		state.AddItem(buddy, 101).position = (byte)fcE_ITEM_EQUIP_TYPE.Weapon;
		state.AddSkill(buddy, 1001).grade = 1;
		state.AddFriend(state.FindPlayer("Viewer1"), buddy);
		Tap(host, "Btn_FriendInfo");
		See(host, "Name_Label \"Buddy\"");
		Tap(host, "UIM_Friend_Player_Item/BG");
		Tap(host, "UIM_Friend_Popup/Btn_Info");
		See(host, "PlayerName_Label \"Buddy\"");
		// The friend's attack of 42 matches the sword-wearing start hero seen in the equip test.
		Assert.Contains("HeroOffensiveLabel \"42\"", host.Show());
		Tap(host, "UIM_OtherPlayerInfo/UIM_HeroInfo_View_Equip/Slot_Weapon/Slot/UIM_ItemSlot");
		See(host, "Label_DetailName \"[FFFFFF]Sword\"");
		Tap(host, "UIM_OtherPlayerInfo/Back");
		Tap(host, "UIM_OtherPlayerInfo/OtherPlayerAngelstone");
		WaitUntil(host, () => host.Find("PlayerAngelstone/ScrollView/Grid/UIM_OtherPlayerInfo_AngelStone_Item") != null);
		Assert.Contains("SkillNameLabel \"Slash\"", host.Show());
		// The engine's error log is checked as well, because the profile views could fail without
		// breaking any awaited label.
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void A_learned_skill_stone_is_put_in_the_deck_before_a_mission()
	{
		using GameHost host = ConnectionTests.StartInLobby("Deck1");
		GamePlayer player = host.Game.State.FindPlayer("Deck1");
		host.Game.State.AddSkill(player, 1001).grade = 1;
		// The same hand-built stone list ack is used as in the skill stone test, with the record
		// at Skills[0] serialized.
		GameAck ack = new GameAck(fcPacketType.Packet_AngelStoneListAck).W(0L).W(true).W(true).Do(player.Skills[0].Serialize).Z(49 * 13).W((byte)1);
		fcGM_Packet_AngelStoneListAck stones = new fcGM_Packet_AngelStoneListAck();
		stones.SetData(ack.ToBytes());
		stones.Update();
		Tap(host, "StartButton");
		Tap(host, "Enter_Stage1");
		See(host, "Forest Edge");
		Tap(host, "UIM_Mission_Item");
		Tap(host, "OKButton");
		// SkillItem1 is placed in Skill_2 of the deck, which is why index 2 of the saved deck
		// holds 1001 and index 0 stays empty.
		Tap(host, "SV_SkillList/Grid/SkillItem1");
		Tap(host, "UI_SelectSkill/Skill_2");
		See(host, "Reinforce \"+1\"");
		Tap(host, "UI_SelectSkill/Btn_OK");
		// The deck is saved on the server before the mission starts, and NormalAttack is then
		// awaited to show that the mission was entered.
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
		// The hero's level is raised on both server and client, so the max-level button has levels
		// up to 3 to buy.
		player.HeroLevel = 3;
		fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level = 3;
		Tap(host, "Btn_Hero");
		Tap(host, "Btn_Skill");
		Tap(host, "Btn_MaxLevel");
		// The confirmation shows a cost of 500, and the money falls by that amount, to 9,500.
		See(host, "Count_Label \"500\"");
		Tap(host, "SkillStoneLevelUPCheckPopup/BTN_Ok");
		See(host, "Label_Progress \"100.0%\"");
		See(host, "Label_Money \"9,500\"");
		Assert.Equal(3, player.Skills[0].level);
		// The client's level-up list must also report the stone at level 3, not only the server
		// record.
		Assert.Equal(3, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.GetLevelUpAbleList(4).Find(x => x.p_data_skill._key == 1001).p_skill_level);
	}

	// Opens a smithing task from the lobby for a hero of that level holding those materials.
	static void OpenSmithing(GameHost host, GamePlayer player, ushort level, string task, int reinforce_stones = 0, int option_stones = 0)
	{
		// Level and stone counts are written to both sides, and both stone kinds are overwritten
		// with the given counts, 0 by default. The caller must be on the lobby's main screen,
		// since the taps start from Btn_Hero.
		player.HeroLevel = level;
		fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level = level;
		player.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.Reinforce] = reinforce_stones;
		player.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.OptionChange] = option_stones;
		new fcGM_Packet_ContentsPointAck(player.ContentsPoints).Update();
		Tap(host, "Btn_Hero");
		Tap(host, "Btn_Smithing");
		Tap(host, task);
	}

	[Fact]
	public void Re_option_draws_a_new_option_for_a_stone_and_gold_and_it_is_taken()
	{
		using GameHost host = ConnectionTests.StartInLobby("ReOption1");
		GamePlayer player = host.Game.State.FindPlayer("ReOption1");
		ItemProperty sword = host.Game.State.AddItem(player, 105);
		sword.option_count = 1;
		// One option, number 3 with value 10, is given to the sword before the client learns of
		// it, so the re-option view has an option to pick.
		sword.item_options[0] = new ItemOption { item_option_no = 3, item_option_value = 10 };
		new fcGM_Packet_AddItemAck(sword, fcE_CHANGE_ITEM_REASON.ADD_DEFAULT).Update();
		OpenSmithing(host, player, 5, "Btn_ReOption", option_stones: 1);
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, "UIM_Popup_ItemInfo/Btn_Action_Long");
		Tap(host, "Btn_Option01");
		Tap(host, "UIM_HeroInfo_View_Smithing_ReOption/Btn_Process");
		See(host, "Talk_Label \"Result smithing reoption 1\"");
		Tap(host, "Btn_New_Option");
		// Taking the new option is awaited on server and client together, with reoption_no 1 on
		// both.
		WaitUntil(host, () => sword.reoption_no == 1 && fcSingleton<fcPlayerInfo>.Instance.FindItem(sword.no).p_reoption_no == 1);
		Assert.Equal(1, sword.reoption_value);
		See(host, "Label_Money \"9,900\"");
		Assert.Equal(0, player.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.OptionChange]);
		// The base option itself stays as it was: the client's option 0 still matches the server's
		// option number.
		Assert.Equal(sword.item_options[0].item_option_no, fcSingleton<fcPlayerInfo>.Instance.FindItem(sword.no).p_options[0].p_data_itemoption._key);
		Assert.Empty(Engine.Errors);
	}

	// The item key the index-th inventory slot shows (0: none).
	static int SlotKey(GameHost host, int index)
	{
		// A slot that is missing, inactive or holds no item gives 0, so callers can test for empty
		// slots and for counts of shown items.
		GameObject slot = host.Find("ScrollView_Inven/UIM_ItemSlot" + index);
		fcItemInfo item = slot == null || !slot.activeInHierarchy ? null : slot.GetComponent<fcUIM_ItemSlot>().p_item_info;
		return item == null ? 0 : item.p_key;
	}

	[Fact]
	public void Combination_turns_an_item_and_its_materials_into_the_groups_result()
	{
		using GameHost host = ConnectionTests.StartInLobby("Combine1");
		GamePlayer player = host.Game.State.FindPlayer("Combine1");
		ItemProperty sword = GiveItem(host, player, 101);
		ItemProperty stones = host.Game.State.AddItem(player, 506, 3);
		// hero_no is cleared before the ack, so the stones reach the client not bound to the hero.
		stones.hero_no = 0;
		new fcGM_Packet_AddItemAck(stones, fcE_CHANGE_ITEM_REASON.ADD_DEFAULT).Update();
		OpenSmithing(host, player, 5, "Btn_Combination");
		// The target slot tapped while still empty does nothing.
		Tap(host, "UIM_HeroInfo_View_Smithing_Combination/Item_Background/UIM_ItemSlot");
		Assert.Empty(Engine.Errors);
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, "UIM_Popup_ItemInfo/Btn_Action_Long");
		Tap(host, "UIM_HeroInfo_View_Smithing_Combination/Btn_Process");
		See(host, "Label_Money \"9,000\"");
		// The sword keeps its item number but its key becomes 105. The stone stack drops from 3 to
		// 1 on the client, so two stones were used.
		WaitUntil(host, () => fcSingleton<fcPlayerInfo>.Instance.FindItem(sword.no).p_key == 105);
		// The keys are sorted before comparing, so the order of the bag does not matter.
		Assert.Equal(new[] { 105, 506 }, Bag(player).ConvertAll(x => (int)x.key).ToArray().OrderBy(x => x));
		Assert.Equal(1u, fcSingleton<fcPlayerInfo>.Instance.FindItem(stones.no)._stack_count);
	}

	[Fact]
	public void Dismantling_an_item_gives_the_stones_its_grade_is_worth()
	{
		using GameHost host = ConnectionTests.StartInLobby("Dismantle1");
		GamePlayer player = host.Game.State.FindPlayer("Dismantle1");
		GiveItem(host, player, 105);
		OpenSmithing(host, player, 1, "Btn_Dismantle");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, "UIM_HeroInfo_View_Smithing_Dismantle/Btn_Process");
		// Dismantling item 105 gives 4 reinforce stones and 2 option-change stones, checked on the
		// labels, on the server and on the client.
		See(host, "x4");
		Assert.Contains("x2", host.Show());
		Assert.Empty(Bag(player));
		Assert.Equal(4, player.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.Reinforce]);
		Assert.Equal(2, fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.OptionChange));
	}

	[Fact]
	public void A_random_box_is_used_from_the_item_popup_and_gives_one_of_its_items()
	{
		using GameHost host = ConnectionTests.StartInLobby("UseBox1");
		GamePlayer player = host.Game.State.FindPlayer("UseBox1");
		GiveItem(host, player, 702);
		Tap(host, "Btn_Hero");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, Inven + "Btn_Action_Long");
		// Using the box replaces it: the bag must hold one item whose key is no longer 702, and
		// that key must lie in 141 to 144.
		WaitUntil(host, () => Bag(player).Count == 1 && Bag(player)[0].key != 702);
		Assert.InRange(Bag(player)[0].key, 141, 144);
		// The wait also covers the inventory redrawing with the new item in slot 0.
		WaitUntil(host, () => SlotKey(host, 0) == Bag(player)[0].key);
		Assert.Contains("UIG_RewardPopup", host.Show());
	}

	[Fact]
	public void The_inventory_puts_boxes_first_and_filters_to_weapons()
	{
		using GameHost host = ConnectionTests.StartInLobby("Filter1");
		GamePlayer player = host.Game.State.FindPlayer("Filter1");
		GiveItem(host, player, 101);
		GiveItem(host, player, 103);
		GiveItem(host, player, 702);
		Tap(host, "Btn_Hero");
		// The box is awaited in slot 0 ahead of the two items given before it, and slot 2 being
		// filled shows that all three are listed.
		WaitUntil(host, () => SlotKey(host, 0) == 702 && SlotKey(host, 2) != 0);
		Tap(host, "UIM_HeroInfo_View_Filter");
		Tap(host, "Btn_Show_Weapon");
		// With the weapon filter only the sword is left, and slot 1 is empty.
		WaitUntil(host, () => SlotKey(host, 0) == 101 && SlotKey(host, 1) == 0);
		Assert.Contains("Label_Filter \"Item type weapon\"", host.Show());
		// The filter list closes once a choice is made.
		Assert.Null(host.Find("List_Filter"));
	}

	[Fact]
	public void The_equipment_book_lists_the_equipment_of_the_data()
	{
		using GameHost host = ConnectionTests.StartInLobby("Book1");
		Tap(host, "Btn_Hero");
		Tap(host, "Btn_EquipBook");
		WaitUntil(host, () => host.Find("UIM_Equip_Collection_Item") != null);
		Assert.Contains("Sword", host.Show());
	}

	[Fact]
	public void Alchemy_makes_its_product_from_materials_and_gold()
	{
		using GameHost host = ConnectionTests.StartInLobby("Alchemy1");
		GamePlayer player = host.Game.State.FindPlayer("Alchemy1");
		// Three stones of 506 are added and sent to the client in a single step.
		new fcGM_Packet_AddItemAck(host.Game.State.AddItem(player, 506, 3), fcE_CHANGE_ITEM_REASON.ADD_DEFAULT).Update();
		OpenSmithing(host, player, 10, "Btn_Alchemy");
		Tap(host, "UIM_AlchemySlot0/Taget_Slot");
		Tap(host, "UIM_HeroInfo_View_Smithing_Alchemy/Btn_Process");
		See(host, "Necklace x1");
		// Single proves the stones are used up and only the product, 143, remains in the bag.
		Assert.Equal(143, Bag(player).Single().key);
		See(host, "Label_Money \"9,500\"");
	}

	[Fact]
	public void Option_change_gives_an_item_the_chosen_skill_effect_of_its_group()
	{
		using GameHost host = ConnectionTests.StartInLobby("OptChange1");
		GamePlayer player = host.Game.State.FindPlayer("OptChange1");
		ItemProperty helmet = GiveItem(host, player, 107);
		OpenSmithing(host, player, 5, "Btn_ReAbnormal", option_stones: 1);
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, "UIM_Popup_ItemInfo/Btn_Action_Long");
		Tap(host, "ScrollView_OptionInfo/Btn_Abnormal1");
		Tap(host, "UIM_HeroInfo_View_Smithing_ReAbnormal/Btn_Process");
		Tap(host, "UIG_BoxBase/Btn_OK");
		// Effect key 3 is awaited on the client and then checked on the server; 200 gold is taken.
		WaitUntil(host, () => fcSingleton<fcPlayerInfo>.Instance.FindItem(helmet.no).p_abnormal_key == 3);
		Assert.Equal(3u, helmet.abnormal_key);
		See(host, "Label_Money \"9,800\"");
	}

	// Taps the inventory slot showing that item key.
	static void TapSlotOf(GameHost host, int key)
	{
		// Only the first ten slots are searched, and the first slot that shows the key is tapped.
		WaitUntil(host, () => Enumerable.Range(0, 10).Any(i => SlotKey(host, i) == key));
		Tap(host, "ScrollView_Inven/UIM_ItemSlot" + Enumerable.Range(0, 10).First(i => SlotKey(host, i) == key));
	}

	[Fact]
	public void An_artifact_levels_up_on_the_exp_of_another_artifact()
	{
		using GameHost host = ConnectionTests.StartInLobby("RelicUp1");
		GamePlayer player = host.Game.State.FindPlayer("RelicUp1");
		ItemProperty relic = GiveItem(host, player, 601);
		ItemProperty material = host.Game.State.AddItem(player, 602);
		// The material is given a reinforce level of 2 before its ack, so the client sees it as a
		// levelled artifact.
		material.reinforce = 2;
		new fcGM_Packet_AddItemAck(material, fcE_CHANGE_ITEM_REASON.ADD_DEFAULT).Update();
		OpenSmithing(host, player, 1, "Btn_Reinforce_Artifact");
		TapSlotOf(host, 601);
		Tap(host, "UIM_Popup_ItemInfo/Btn_Action_Long");
		TapSlotOf(host, 602);
		Tap(host, "UIM_HeroInfo_View_Smithing_Artifact_Reinforce/Btn_Process");
		// One material brings the target to level 10 with exp 10, and the material disappears from
		// the client.
		WaitUntil(host, () => fcSingleton<fcPlayerInfo>.Instance.FindItem(relic.no).p_reinforce_level == 10);
		Assert.Equal(10u, relic.exp);
		Assert.Null(fcSingleton<fcPlayerInfo>.Instance.FindItem(material.no));
		See(host, "Label_Money \"9,900\"");
	}

	[Fact]
	public void Dismantling_an_artifact_gives_relic_dust()
	{
		using GameHost host = ConnectionTests.StartInLobby("RelicDust1");
		GamePlayer player = host.Game.State.FindPlayer("RelicDust1");
		ItemProperty chalice = host.Game.State.AddItem(player, 603);
		chalice.reinforce = 10;
		new fcGM_Packet_AddItemAck(chalice, fcE_CHANGE_ITEM_REASON.ADD_DEFAULT).Update();
		OpenSmithing(host, player, 1, "Btn_Dismantle_Artifact");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		// The artifact asks for a confirmation when picked, and a second one when processed.
		Tap(host, "UIG_BoxBase/Btn_OK");
		Tap(host, "UIM_HeroInfo_View_Smithing_Artifact_Dismantle/Btn_Process");
		Tap(host, "UIG_BoxBase/Btn_OK");
		See(host, "Relic Dust x5");
		Assert.Equal(508, Bag(player).Single().key);
		// The dust's stack count of 5 is read from the client's copy of the only bag item.
		Assert.Equal(5u, fcSingleton<fcPlayerInfo>.Instance.FindItem(Bag(player)[0].no)._stack_count);
	}

	[Fact]
	public void The_artifact_collection_book_lists_the_artifacts_of_the_data()
	{
		using GameHost host = ConnectionTests.StartInLobby("RelicBook1");
		Tap(host, "Btn_Hero");
		Tap(host, "Btn_Artifact");
		Tap(host, "Btn_Collection");
		WaitUntil(host, () => host.Find("UIM_Artifact_Collection") != null);
		See(host, "Ancient Coin");
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Auto_rank_up_merges_six_avatars_of_a_grade_into_one_of_the_next()
	{
		using GameHost host = ConnectionTests.StartInLobby("AvatarUp1");
		GamePlayer player = host.Game.State.FindPlayer("AvatarUp1");
		for (int i = 0; i < 6; i++)
			GiveItem(host, player, 652);
		OpenSmithing(host, player, 1, "Btn_RankUp_Avatar");
		// The target slot tapped while still empty does nothing.
		Tap(host, "UIM_HeroInfo_View_Smithing_Avatar_RankUp/Item_Background/UIM_ItemSlot");
		Assert.Empty(Engine.Errors);
		Tap(host, "Btn_Auto_B");
		Tap(host, "UIG_BoxBase/Btn_OK");
		// The six avatars of 652 become one of 653. The client is left with a single avatar, so
		// the five others are gone there as well.
		WaitUntil(host, () => Bag(player).Count == 1 && Bag(player)[0].key == 653);
		See(host, "Label_Money \"9,000\"");
		Assert.NotNull(fcSingleton<fcPlayerInfo>.Instance.FindItem(Bag(player)[0].no));
		Assert.Single(fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.Avatar));
	}

	[Fact]
	public void A_full_level_artifact_ranks_up_into_its_next_item_taking_one_of_the_next_grade()
	{
		using GameHost host = ConnectionTests.StartInLobby("RelicRank1");
		GamePlayer player = host.Game.State.FindPlayer("RelicRank1");
		// The coin is set to reinforce 10 before its ack, as rank-up takes a fully levelled
		// artifact.
		ItemProperty coin = host.Game.State.AddItem(player, 601);
		coin.reinforce = 10;
		new fcGM_Packet_AddItemAck(coin, fcE_CHANGE_ITEM_REASON.ADD_DEFAULT).Update();
		GiveItem(host, player, 603);
		OpenSmithing(host, player, 1, "Btn_Rankup_Artifact");
		TapSlotOf(host, 601);
		Tap(host, "UIM_Popup_ItemInfo/Btn_Action_Long");
		TapSlotOf(host, 603);
		Tap(host, "UIM_HeroInfo_View_Smithing_Artifact_RankUp/Btn_Process");
		// The coin keeps its item number but its key becomes 603, its level returns to 0, and the
		// 603 used as material is gone from the bag.
		WaitUntil(host, () => fcSingleton<fcPlayerInfo>.Instance.FindItem(coin.no).p_key == 603);
		Assert.Equal(603, Bag(player).Single().key);
		Assert.Equal(0, coin.reinforce);
		See(host, "Label_Money \"9,500\"");
	}

	[Fact]
	public void An_avatar_takes_in_another_for_a_level_and_new_options()
	{
		using GameHost host = ConnectionTests.StartInLobby("AvatarOpt1");
		GamePlayer player = host.Game.State.FindPlayer("AvatarOpt1");
		// After the loop, coat holds the second avatar added; the wait on its level shows it is
		// the one picked as target.
		ItemProperty coat = null;
		for (int i = 0; i < 2; i++)
		{
			coat = host.Game.State.AddItem(player, 654);
			coat.option_count = 3;
			// Three real options are followed by two empty ones, filling an array of five.
			coat.item_options = new[] { new ItemOption { item_option_no = 7, item_option_value = 10 }, new ItemOption { item_option_no = 8, item_option_value = 1 },
				new ItemOption { item_option_no = 9, item_option_value = 1 }, new ItemOption(), new ItemOption() };
			new fcGM_Packet_AddItemAck(coat, fcE_CHANGE_ITEM_REASON.ADD_DEFAULT).Update();
		}
		OpenSmithing(host, player, 1, "Btn_Reinforce_Option_Avatar");
		TapSlotOf(host, 654);
		Tap(host, "UIM_Popup_ItemInfo/Btn_Action_Long");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot1");
		Tap(host, "UIM_HeroInfo_View_Smithing_Avatar_ReinforceOption/Btn_Process");
		See(host, "Talk_Label \"Result smithing reoption 1\"");
		Tap(host, "Btn_New_Option");
		WaitUntil(host, () => fcSingleton<fcPlayerInfo>.Instance.FindItem(coat.no).p_reinforce_level == 1);
		// The client's first option must match the server's first option after the new options are
		// taken.
		Assert.Equal(coat.item_options[0].item_option_no, fcSingleton<fcPlayerInfo>.Instance.FindItem(coat.no).p_options[0].p_key);
		Assert.Single(Bag(player));
		See(host, "Label_Money \"9,500\"");
	}

	[Fact]
	public void Two_avatars_of_a_kind_trade_their_options_in_a_transfer()
	{
		using GameHost host = ConnectionTests.StartInLobby("AvatarMove1");
		GamePlayer player = host.Game.State.FindPlayer("AvatarMove1");
		ItemProperty[] crowns = new ItemProperty[2];
		for (int i = 0; i < 2; i++)
		{
			crowns[i] = host.Game.State.AddItem(player, 654);
			crowns[i].option_count = 3;
			// The crowns differ only in reinforce, 0 and 1, and first option value, 10 and 11, so
			// a swap shows up in both.
			crowns[i].reinforce = (byte)i;
			crowns[i].item_options = new[] { new ItemOption { item_option_no = 7, item_option_value = (ushort)(10 + i) }, new ItemOption { item_option_no = 8, item_option_value = 1 },
				new ItemOption { item_option_no = 9, item_option_value = 1 }, new ItemOption(), new ItemOption() };
			new fcGM_Packet_AddItemAck(crowns[i], fcE_CHANGE_ITEM_REASON.ADD_DEFAULT).Update();
		}
		OpenSmithing(host, player, 1, "Btn_Transfer_Option_Avatar");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, "UIM_Popup_ItemInfo/Btn_Action_Long");
		See(host, "Label_Price \"2,000\"");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot1");
		Tap(host, "UIM_HeroInfo_View_Smithing_Avatar_TransferOption/Btn_Process");
		See(host, "Label_Money \"8,000\"");
		WaitUntil(host, () => fcSingleton<fcPlayerInfo>.Instance.FindItem(crowns[0].no).p_options[0].p_value == crowns[0].item_options[0].item_option_value);
		// After the transfer the first option values read 11 and 10, and the reinforce levels 1
		// and 0: both were traded. The price of 2,000 takes the money to 8,000.
		Assert.Equal(new[] { 11, 10 }, crowns.Select(x => (int)x.item_options[0].item_option_value));
		Assert.Equal(new[] { 1, 0 }, crowns.Select(x => (int)fcSingleton<fcPlayerInfo>.Instance.FindItem(x.no).p_reinforce_level));
	}

	[Fact]
	public void Two_full_level_artifacts_combine_into_one_of_the_next_grade()
	{
		using GameHost host = ConnectionTests.StartInLobby("RelicMix1");
		GamePlayer player = host.Game.State.FindPlayer("RelicMix1");
		for (int i = 0; i < 2; i++)
		{
			ItemProperty coin = host.Game.State.AddItem(player, 601);
			coin.reinforce = 10;
			new fcGM_Packet_AddItemAck(coin, fcE_CHANGE_ITEM_REASON.ADD_DEFAULT).Update();
		}
		OpenSmithing(host, player, 1, "Btn_Combination_Artifact");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, "UIM_Popup_ItemInfo/Btn_Action_Long");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot1");
		// Combination uses the rank-up view's process button.
		Tap(host, "UIM_HeroInfo_View_Smithing_Artifact_RankUp/Btn_Process");
		WaitUntil(host, () => Bag(player).Count == 1 && fcSingleton<fcPlayerInfo>.Instance.FindItem(Bag(player)[0].no) != null);
		Assert.Equal(603, Bag(player)[0].key);
		See(host, "Label_Money \"9,500\"");
	}

	[Fact]
	public void An_epic_artifact_transcends_by_taking_in_a_copy_of_itself()
	{
		using GameHost host = ConnectionTests.StartInLobby("RelicTrans1");
		GamePlayer player = host.Game.State.FindPlayer("RelicTrans1");
		for (int i = 0; i < 2; i++)
			GiveItem(host, player, 603);
		OpenSmithing(host, player, 1, "Btn_Trans_Artifact");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, "UIM_Popup_ItemInfo/Btn_Action_Long");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot1");
		Tap(host, "UIM_HeroInfo_View_Smithing_Artifact_RankUp/Btn_Process");
		// ?. yields null while the client has no copy of the item, so the wait keeps polling until
		// the client holds it.
		WaitUntil(host, () => Bag(player).Count == 1 && fcSingleton<fcPlayerInfo>.Instance.FindItem(Bag(player)[0].no)?.p_reinforce_value == 1);
		See(host, "Label_Money \"9,500\"");
	}

	// The first slot's sell menu, its multi-sell and OK: the inventory is empty and the money shows.
	static void SellMultiFromTheFirstSlot(GameHost host, GamePlayer player, string money)
	{
		// The first slot's item decides what the multi-sell sells, and the bag is expected to be
		// empty with 100 slots afterwards.
		Tap(host, "Btn_Hero");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, Inven + "Btn_Sell");
		Tap(host, Inven + "Btn_Sell/Menu_Sell/Btn_Sell_Multi");
		Tap(host, "UIG_BoxBase/Btn_OK");
		See(host, "Label_InventoryCount \"0/100\"");
		See(host, "Label_Money \"" + money + "\"");
		Assert.Empty(Bag(player));
	}

	[Fact]
	public void Selling_all_sells_every_stack_of_sell_items_at_once()
	{
		using GameHost host = ConnectionTests.StartInLobby("SellAll1");
		GamePlayer player = host.Game.State.FindPlayer("SellAll1");
		// Two stacks of 507, of 2 and 3, are added, and the sale must clear both.
		for (uint count = 2; count <= 3; count++)
			new fcGM_Packet_AddItemAck(host.Game.State.AddItem(player, 507, count), fcE_CHANGE_ITEM_REASON.ADD_DEFAULT).Update();
		SellMultiFromTheFirstSlot(host, player, "10,025");
	}

	[Fact]
	public void Selling_several_sells_the_equipment_of_the_items_grade_at_once()
	{
		using GameHost host = ConnectionTests.StartInLobby("SellMany1");
		GamePlayer player = host.Game.State.FindPlayer("SellMany1");
		for (int i = 0; i < 2; i++)
			GiveItem(host, player, 101);
		// Two swords bring the money to 10,200, where the single sword sold in the equip test
		// brought 10,100.
		SellMultiFromTheFirstSlot(host, player, "10,200");
	}

	[Fact]
	public void Re_option_count_is_reset_for_carats_once_all_tries_are_used()
	{
		using GameHost host = ConnectionTests.StartInLobby("ReOptReset1");
		GamePlayer player = host.Game.State.FindPlayer("ReOptReset1");
		ItemProperty sword = host.Game.State.AddItem(player, 105);
		sword.option_count = 1;
		sword.item_options[0] = new ItemOption { item_option_no = 3, item_option_value = 10 };
		// The sword starts with a re-option already drawn, number 1 with value 5, and no option
		// stones are given. The reset for carats is then the step being tested.
		sword.reoption_no = 1;
		sword.reoption_value = 5;
		new fcGM_Packet_AddItemAck(sword, fcE_CHANGE_ITEM_REASON.ADD_DEFAULT).Update();
		OpenSmithing(host, player, 5, "Btn_ReOption");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		Tap(host, "UIM_Popup_ItemInfo/Btn_Action_Long");
		See(host, "Label_Reset_Price \"30\"");
		Tap(host, "Btn_Reset_Option0");
		Tap(host, "UIM_HeroInfo_View_Smithing_ReOption/Btn_Reset");
		Tap(host, "PurchaseWindow/Btn_Ok");
		// After the reset the client's count is 0 and the server's value is 0, and the carats drop
		// to 70 for the price of 30 shown.
		WaitUntil(host, () => fcSingleton<fcPlayerInfo>.Instance.FindItem(sword.no).p_reoption_count == 0);
		See(host, "Label_Carat \"70\"");
		Assert.Equal(0, sword.reoption_value);
		Assert.Empty(Engine.Errors);
	}

	// Buys those tiles of the open random shop (after a refresh for carats when asked) and gives the items they brought.
	static ItemProperty[] BuyTiles(GameHost host, GamePlayer player, bool refresh, params int[] tiles)
	{
		// The client's base info is kept so each step can wait until its gold or carats equal the
		// server's.
		fcPlayerBaseInfo money = fcSingleton<fcPlayerInfo>.Instance.p_base_info;
		if (refresh)
		{
			int carat = player.Carat;
			Tap(host, "Btn_Reset");
			Tap(host, "Btn_Ok");
			WaitUntil(host, () => player.Carat < carat && money.m_carat == player.Carat);
		}
		// Select runs lazily, so each purchase happens while ToArray walks the tiles, in the order
		// given.
		return tiles.Select(tile =>
		{
			int gold = player.Gold;
			See(host, "Buy_Label");
			// host.Tap is called directly because Tap would wait for the text after the last
			// slash, suffix included. Buy_Label is awaited instead.
			Assert.True(host.Tap("UIM_Shop_Item/Btn_Purchase#" + tile), host.Show());
			Tap(host, "Btn_Ok");
			WaitUntil(host, () => player.Gold < gold && money.m_gold == player.Gold);
			// The newest item in the server's list is taken to be the one just bought.
			return player.Items[player.Items.Count - 1];
		}).ToArray();
	}

	// Taps the inventory slot showing that item.
	static void TapSlotOf(GameHost host, ItemProperty item)
	{
		// The slot is matched by item number, not key. A missing slot or an empty slot gives null,
		// which never equals item.no.
		Func<int, bool> shows = i => host.Find("ScrollView_Inven/UIM_ItemSlot" + i)?.GetComponent<fcUIM_ItemSlot>().p_item_info?.p_uid == item.no;
		WaitUntil(host, () => Enumerable.Range(0, 10).Any(shows));
		Tap(host, "ScrollView_Inven/UIM_ItemSlot" + Enumerable.Range(0, 10).First(shows));
	}

	// Picks the target and the materials of a smithing task's view by their slots, then its process button.
	static void Smith(GameHost host, string view, ItemProperty target, params ItemProperty[] materials)
	{
		TapSlotOf(host, target);
		// The popup's long action button makes the tapped item the target, before the materials
		// are tapped.
		Tap(host, "UIM_Popup_ItemInfo/Btn_Action_Long");
		foreach (ItemProperty material in materials)
			TapSlotOf(host, material);
		Tap(host, view + "/Btn_Process");
	}

	[Fact]
	public void Artifacts_bought_in_the_random_shop_level_fully_on_one_then_rank_up_and_transcend()
	{
		using GameHost host = ConnectionTests.StartInLobby("RelicShop1");
		GamePlayer player = host.Game.State.FindPlayer("RelicShop1");
		// Tiles 3, 5 and 6 sell a Rare artifact, an Ancient Coin and a Golden Chalice; a refresh brings another Chalice.
		Tap(host, "Btn_Shop");
		// Each BuyTiles call returns an array, so the first three purchases finish before the
		// refresh. bought holds tiles 3, 5 and 6, then the refreshed tile 6.
		ItemProperty[] bought = BuyTiles(host, player, false, 3, 5, 6).Concat(BuyTiles(host, player, true, 6)).ToArray();
		// From the shop, the Coin bought second (later the Chalice it ranks up into) levels fully on that material.
		void ReinforceFromTheShop(ItemProperty material)
		{
			Tap(host, "Btn_Home");
			OpenSmithing(host, player, 1, "Btn_Reinforce_Artifact");
			// bought[1] is the Coin, which is why it is the target every time.
			Smith(host, "UIM_HeroInfo_View_Smithing_Artifact_Reinforce", bought[1], material);
			WaitUntil(host, () => fcSingleton<fcPlayerInfo>.Instance.FindItem(bought[1].no).p_reinforce_level == 10);
			See(host, "Result smithing reinforce artifact level up");
			Tap(host, "UIG_TalkBox/BG");
		}
		ReinforceFromTheShop(bought[0]);

		Tap(host, "Btn_Rankup_Artifact");
		// The first Chalice is used up ranking the levelled Coin into key 603.
		Smith(host, "UIM_HeroInfo_View_Smithing_Artifact_RankUp", bought[1], bought[2]);
		WaitUntil(host, () => fcSingleton<fcPlayerInfo>.Instance.FindItem(bought[1].no).p_key == 603);

		Tap(host, "Btn_Trans_Artifact");
		// The refreshed Chalice is then taken in by the Coin, now a Chalice, to transcend it.
		Smith(host, "UIM_HeroInfo_View_Smithing_Artifact_RankUp", bought[1], bought[3]);
		WaitUntil(host, () => fcSingleton<fcPlayerInfo>.Instance.FindItem(bought[1].no).p_reinforce_value == 1);
		// Only the ranked-up item remains among bag items of kind 1.
		Assert.Equal(new[] { bought[1] }, Bag(player).Where(x => GameState.ItemKind(x.key) == 1));
		See(host, "Label_Money \"4,900\"");

		// The next day's list sells tile 6 again; a Chalice levels the transcended Chalice fully, a Coin one level past MaxArtifactReinforce.
		player.RandomShops[1].random_shop_cnt_refresh_day = int.Parse(DateTime.UtcNow.AddDays(-1).ToString("yyyyMMdd"));
		Tap(host, "Btn_Home");
		Tap(host, "Btn_Shop");
		ItemProperty[] more = BuyTiles(host, player, false, 5, 6);
		// The smithing view is left open after this, so the Coin is tapped as a further material
		// without reopening it.
		ReinforceFromTheShop(more[1]);
		TapSlotOf(host, more[0]);
		Tap(host, "UIM_HeroInfo_View_Smithing_Artifact_Reinforce/Btn_Process");
		WaitUntil(host, () => fcSingleton<fcPlayerInfo>.Instance.FindItem(bought[1].no).p_reinforce_level == 11);
		See(host, "Label_Money \"2,500\"");
	}

	[Fact]
	public void Six_avatars_bought_in_three_lists_of_the_random_shop_rank_up_into_one_of_the_next_grade()
	{
		using GameHost host = ConnectionTests.StartInLobby("AvatarShop1");
		GamePlayer player = host.Game.State.FindPlayer("AvatarShop1");
		// Tiles 7 and 8 sell a Rare avatar, whose rank-up has a cost and an Epic avatar to become.
		Tap(host, "Btn_Shop");
		// SelectMany over three lists buys tiles 7 and 8 in each, refreshing for carats before the
		// second and third list, so six avatars result.
		ItemProperty[] coats = Enumerable.Range(0, 3).SelectMany(i => BuyTiles(host, player, i > 0, 7, 8)).ToArray();
		Tap(host, "Btn_Home");
		OpenSmithing(host, player, 1, "Btn_RankUp_Avatar");
		// coats[0] is the target and the five others are the materials.
		Smith(host, "UIM_HeroInfo_View_Smithing_Avatar_RankUp", coats[0], coats.Skip(1).ToArray());
		WaitUntil(host, () => Bag(player).Count == 1 && fcSingleton<fcPlayerInfo>.Instance.FindItem(Bag(player)[0].no)?.p_key == 653);
		See(host, "Label_Money \"3,000\"");
	}
}
