/*
 * Drives the lobby screens end to end: each test starts a GameHost already in the lobby, seeds the
 * server-side GameState (players, presents, quests, friends, events), taps UI objects by name and
 * waits for text to appear in the host.Show() dump. Each test then checks both the server's
 * GamePlayer record and the client singletons. Tap and TapRow attach the current screen dump to
 * every failed assertion, so a broken step shows what was on screen. Server state seeded after
 * login only reaches the client once the client asks for it again, which is what Relogin forces;
 * seeding done earlier is simply read when the screen opens.
 */
using System;
using System.Linq;
using Servers;
using UnityEngine;
using Xunit;
using static TestHost;

public class LobbyTests
{
	/// <summary>
	/// Taps the object by name; when wait_for is given, it also requires that text to show up
	/// within WaitFor's limit of 20.
	/// </summary>
	static void Tap(GameHost host, string name, string wait_for = null)
	{
		// A failed tap reports the whole screen dump, so the name that did not match can be
		// compared with what was visible.
		Assert.True(host.Tap(name), "tap " + name + "\n" + host.Show());
		if (wait_for != null)
			Assert.True(host.WaitFor(wait_for, 20), "waiting for " + wait_for + "\n" + host.Show());
	}

	// Taps the button of the first active row (row name) whose labels show that text.
	internal static void TapRow(GameHost host, string row, string text, string button)
	{
		// Walks a copied list of the roots, so roots added or removed while the loop runs cannot
		// break the enumeration; the method returns right after the first tap.
		foreach (GameObject root in new System.Collections.Generic.List<GameObject>(Engine.Roots))
			foreach (Transform t in root.GetComponentsInChildren<Transform>())
				if (t.name == row && t.gameObject.activeInHierarchy && Array.Exists(t.GetComponentsInChildren<UILabel>(), l => l.text != null && l.text.Contains(text)))
				{
					// GetComponentsInChildren includes the row itself, so the row can also be the
					// button, as the chat tests do with "UIG_ChatItem" for both.
					Transform b = Array.Find(t.GetComponentsInChildren<Transform>(), x => x.name == button);
					Assert.True(b != null && UICamera.Tap(b.gameObject), "tap " + row + "/" + button + "\n" + host.Show());
					// A short wait lets the tapped button's handler run before the caller looks at
					// the screen.
					host.Wait(0.1f);
					return;
				}
		// Reached only when no active row of that name shows the text.
		Assert.Fail("no " + row + " showing " + text + "\n" + host.Show());
	}

	/// <summary>
	/// Starts from 100 carats and 10,000 gold: a reset costs 10 carats (100 to 90), and the
	/// random-shop slots cost 1,000 gold each (9,000, 8,000, 7,000).
	/// </summary>
	[Fact]
	public void Shop_buys_from_the_random_shop_refreshes_it_and_buys_gold_and_stamina_with_carats_one_refill_a_day()
	{
		using GameHost host = ConnectionTests.StartInLobby("Shopper");
		GamePlayer p = host.Game.State.FindPlayer("Shopper");
		Tap(host, "Btn_Shop", "Buy_Label \"1,000\"");
		// Its tiles name their items.
		RandomShopInfoDetail tile = p.RandomShops[1].random_shop_info_detail[0];
		// The dump shows a label as its object name followed by the quoted text, hence the
		// expected form Name_Label "<item name> <count>".
		Assert.Contains("Name_Label \"" + fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(tile.value, fcE_DATAINFO_TYPE.Item)._name + " " + tile.count + "\"", host.Show());
		Tap(host, "Btn_Reset", "UIG_Purchase");
		Tap(host, "Btn_Ok", "Label_Carat \"90\"");
		// A "#n" suffix on a name picks a later one of several same-named buttons, here the slots
		// past the first.
		Tap(host, "UIM_Shop_Item/Btn_Purchase", "Count_Label \"Gold 1,000\"");
		Tap(host, "Btn_Ok", "Label_Money \"9,000\"");
		Assert.Contains("SoldOut", host.Show());
		// The random shop's last slots sell an artifact and an avatar, which come with their grade's options.
		Tap(host, "UIM_Shop_Item/Btn_Purchase#3", "UIG_Purchase");
		Tap(host, "Btn_Ok", "Label_Money \"8,000\"");
		Tap(host, "UIM_Shop_Item/Btn_Purchase#4", "UIG_Purchase");
		Tap(host, "Btn_Ok", "Label_Money \"7,000\"");
		// After the two last-slot purchases the player owns exactly one item of kind 1, and the
		// kind-2 item carries three options.
		Assert.Single(p.Items, x => GameState.ItemKind(x.key) == 1);
		Assert.Equal(3, p.Items.Single(x => GameState.ItemKind(x.key) == 2).option_count);

		TapRow(host, "UIM_Shop_PartItem", "Gold", "Background");
		Assert.True(host.WaitFor("Pouch of Gold", 20), host.Show());
		TapRow(host, "UIM_Shop_Item", "Pouch of Gold", "Btn_Purchase");
		// The pouch adds 10,000 gold: 7,000 to 17,000.
		Tap(host, "Btn_Ok", "Label_Money \"17,000\"");
		Tap(host, "UIM_TitleBar/Btn_Stamina", "Refill your stamina?");
		Tap(host, "Btn_Ok", "Label_Carat \"60\"");
		// A refill goes past the maximum, 100 to 200 over a cap of 100, and the server record
		// agrees.
		Assert.True(host.WaitFor("Label_Stamina \"200/100\"", 20), host.Show());
		Assert.Equal(200, p.Stamina);
		// VIP level 0 buys one normal refill a day.
		Tap(host, "UIM_TitleBar/Btn_Stamina", "Vip purchase right error");
		// The second refill of the day is refused at VIP level 0, so carats stay at 60.
		Assert.Equal(60, p.Carat);
	}

	[Fact]
	public void The_duel_screen_shows_the_ranking_match_stamina_and_its_button_refills_it_for_carats()
	{
		using GameHost host = ConnectionTests.StartInLobby("Challenger");
		GamePlayer p = host.Game.State.FindPlayer("Challenger");
		// Both the server record and the client's cached copy are zeroed. The screen reads the
		// client copy for "0/5", and the server copy is what the refill is checked against.
		p.ModeStamina[(int)fcE_STAMINA_TYPE.RankingMatch] = 0;
		fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.RankingMatch] = 0;
		Tap(host, "StartButton", "PVP");
		Tap(host, "PVP", "Honor Duel");
		// Opens a later mission entry, which shows the ranking-match stamina.
		Tap(host, "UIM_Mission_Item#4", "Label_Stamina \"0/5\"");
		Tap(host, "UIM_TitleBar/Btn_Stamina", "Refill your stamina?");
		Tap(host, "Btn_Ok", "Label_Stamina \"5/5\"");
		// The refill costs 20 carats (100 to 80) and fills the mode's stamina to its maximum of 5.
		Assert.Contains("Label_Carat \"80\"", host.Show());
		Assert.Equal(5, p.ModeStamina[(int)fcE_STAMINA_TYPE.RankingMatch]);
	}

	[Fact]
	public void Mailbox_pages_and_receives_a_mail()
	{
		using GameHost host = ConnectionTests.StartInLobby("Mailer");
		GamePlayer p = host.Game.State.FindPlayer("Mailer");
		// Eleven gold presents of 100 to 1,100. The first page shows the 1,100 one but not the 100
		// one, so one page holds fewer than eleven.
		for (int i = 1; i <= 11; i++)
			host.Game.State.AddPresent(p, fcE_REWARD_TYPE.Gold, 0, i * 100);
		Tap(host, "Btn_MailBox", "Reward_Value \"1,100\"");
		Assert.DoesNotContain("Reward_Value \"100\"", host.Show());
		// "Read more" loads the next page, which brings the 100-gold present into view.
		Tap(host, "Btn_Read_More_Item/BG", "Reward_Value \"100\"");
		TapRow(host, "MailBox_Item", "1,100", "Btn_Get");
		// Taking the 1,100 present: 10,000 + 1,100 = 11,100, leaving 10 presents on the server.
		Assert.True(host.WaitFor("Label_Money \"11,100\"", 20), host.Show());
		Assert.Equal(10, p.Presents.Count);
	}

	[Fact]
	public void Quests_advance_on_their_request_and_give_the_reward_of_a_complete_quest_once()
	{
		using GameHost host = ConnectionTests.StartInLobby("Quester");
		GamePlayer p = host.Game.State.FindPlayer("Quester");
		// Quests 11 and 33 start already complete, so their rewards can be taken without playing.
		foreach (int key in new[] { 11, 33 })
			host.Game.State.AddQuest(p, key, 1, (int)fcE_QUEST_STATUS.Complete);
		// One reinforce (100 gold) completes the daily smithing quest and the first-reinforce quest, and counts a daily toward the monthly quest.
		new fcGM_Packet_AddItemAck(host.Game.State.AddItem(p, 102), fcE_CHANGE_ITEM_REASON.ADD_DEFAULT).Update();
		// The reinforce contents point is set on the server and pushed to the client the same way.
		p.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.Reinforce] = 1;
		new fcGM_Packet_ContentsPointAck(p.ContentsPoints).Update();
		Tap(host, "Btn_Hero", "UIM_ItemSlot0");
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0", "Btn_Smithing");
		Tap(host, "UIM_HeroInfo_View_Inven/UIM_Popup_ItemInfo/Btn_Smithing", "Btn_Reinforce");
		Tap(host, "Menu_Smithing/Btn_Reinforce", "Label_ReinforceValue");
		Tap(host, "UIM_HeroInfo_View_Smithing_Reinforce/Btn_Process", "Daily Smithing");
		// Quest 21 now has a count of 1 from the single reinforce.
		Assert.Equal(1, p.Quests.Find(q => q.key == 21).count);
		Tap(host, "UIM_TitleBar/Btn_Home", "Btn_Achievement");
		Tap(host, "Btn_Achievement", "Btn_GetReward");
		// The reinforce leaves 9,900 gold; this reward adds 500 and brings it to 10,400.
		Tap(host, "Btn_GetReward", "Label_Money \"10,400\"");
		// Switching tab needs no wait text; the next tap waits for the reward's effect instead.
		Tap(host, "UIM_Quest/Weekly");
		// The weekly reward adds 30 carats, 100 to 130.
		Tap(host, "Btn_GetReward", "Label_Carat \"130\"");
		Tap(host, "UIM_Quest/Achievement");
		// The achievement reward adds 5,000 gold, and the continuity reward below adds 1,000 more,
		// ending at 16,400.
		Tap(host, "Btn_GetReward", "Label_Money \"15,400\"");
		Tap(host, "UIM_TitleBar/Btn_Home", "Btn_ContinuityQuest");
		Tap(host, "Btn_ContinuityQuest", "Btn_GetReward");
		Tap(host, "Btn_GetReward", "Label_Money \"16,400\"");
		// Every quest except 21 ends in Reward status, so none can be claimed twice.
		Assert.True(p.Quests.FindAll(q => q.key != 21).TrueForAll(q => q.status == (int)fcE_QUEST_STATUS.Reward));
		Assert.Equal(16400, p.Gold);
	}

	[Fact]
	public void Friends_send_and_receive_stamina_accept_a_request_and_ask_a_searched_player()
	{
		using GameHost host = ConnectionTests.StartInLobby("Befriended");
		GameState state = host.Game.State;
		GamePlayer me = state.FindPlayer("Befriended");
		// Seeded players get negative player numbers, so they cannot collide with the logged-in
		// player.
		GamePlayer buddy = state.AddHero(state.AddPlayer(-2, "Buddy"), 1, true);
		GamePlayer asker = state.AddHero(state.AddPlayer(-3, "Asker"), 1);
		state.AddFriend(me, buddy);
		// HelpFrom lets the Receive button collect friend points from Buddy after the send.
		me.HelpFrom.Add(buddy.PlayerNo);
		me.FriendRequests.Add(asker.PlayerNo);
		// "Asked" already holds a request from this player, so the sent-request tab later counts
		// two.
		state.AddHero(state.AddPlayer(-5, "Asked"), 1).FriendRequests.Add(me.PlayerNo);
		Tap(host, "Btn_FriendInfo", "Buddy");
		// The friend row's hero icon is named from the friend's hero key and sex.
		BuddyInfo row = host.Find("UIM_Friend_Player_Item").GetComponent<fcUIM_Friend_Item>().p_item_data;
		// Compares the icon names rather than the raw fields, so the row passes when its image and
		// sex map to the same icon as hero key 1 with sex 1.
		Assert.Equal(fcDataManager.GetHeroIconName(1, 1), fcDataManager.GetHeroIconName(row.image, row.sex));
		TapRow(host, "UIM_Friend_Player_Item", "Buddy", "Btn_Send");
		Assert.True(host.WaitFor("Btn_Receive", 20), host.Show());
		TapRow(host, "UIM_Friend_Player_Item", "Buddy", "Btn_Receive");
		// Receiving adds 100 friend points on the server.
		Assert.True(host.WaitFor("+100", 20), host.Show());
		Assert.Equal(100, me.FriendPoint);

		// The received requests come after the friend list is shown; the tab shows them as they are when it opens.
		Assert.True(Until(host, () => fcSingleton<fcPlayerInfo>.Instance.p_friend_info._receive_friend_list.Count == 1), host.Show());
		Tap(host, "UIM_Friend/Notify", "Tab_ReceiveList");
		Tap(host, "Tab_ReceiveList", "Asker");
		TapRow(host, "UIM_Friend_Request_Item", "Asker", "Btn_Accept");
		// Accepting moves Asker into the server's friend list and empties the pending requests.
		Assert.True(Until(host, () => me.Friends.Contains(asker.PlayerNo)), host.Show());
		Assert.Empty(me.FriendRequests);
		GamePlayer stranger = state.AddHero(state.AddPlayer(-4, "Stranger"), 1);
		// Types into the search field, then searches and sends a request to the found player.
		host.Type("Friend_Notify/Input", "Stranger");
		Tap(host, "Btn_SearchFriend", "Name_Label \"Stranger\"");
		TapRow(host, "UIM_Friend_Player_Item", "Stranger", "Btn_FriendRequest");
		// The server records the request on Stranger's side.
		Assert.True(Until(host, () => stranger.FriendRequests.Contains(me.PlayerNo)), host.Show());
		// The sent-request tab counts the request asked earlier too.
		Assert.True(host.WaitFor("Friend send request list 2 / ", 20), host.Show());
	}

	[Fact]
	public void Options_apply_quality_frame_rate_and_mute_and_save_them_on_back()
	{
		using GameHost host = ConnectionTests.StartInLobby("Tuner");
		// Opens the options screen, picks low quality and 30 FPS, then mutes sound on the Sound
		// tab.
		Tap(host, "UIM_TitleBar/Btn_Option", "Toggle_Low");
		Tap(host, "Toggle_Low");
		Tap(host, "Toggle_30");
		Tap(host, "UIM_Option/Sound", "MuteToggle");
		Tap(host, "MuteToggle");
		// The mute applies at once, before the screen is closed.
		Assert.True(fcSingleton<fcSoundManager>.Instance.p_bMute);
		// Tapping the dark background closes the options and returns to UIM_Main, which applies
		// and saves the choices.
		Tap(host, "UIM_Option/BlackBG", "UIM_Main");
		// Low quality sets the global shader LOD to 100.
		Assert.Equal(100, Shader.globalMaximumLOD);
		Assert.Equal(30, Application.targetFrameRate);
		int quality = 0;
		bool mute = false;
		// fcGameConfig.Get returns false when a key is missing, so this also proves both values
		// were saved.
		Assert.True(fcGameConfig.Get("GameQuality_Base", ref quality) && fcGameConfig.Get("GameSoundMute", ref mute));
		Assert.Equal((int)fcE_GRAPHIC_QUALITY.Low, quality);
		Assert.True(mute);
	}

	[Fact]
	public void Chat_sends_to_the_channel_and_a_whisper_to_an_absent_player_is_refused()
	{
		using GameHost host = ConnectionTests.StartInLobby("Talker");
		// Sends the tutorial-complete request straight through the packet handler, then waits for
		// a chat channel to be assigned before opening the chat.
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_TutorialCompleteReq(1);
		Until(host, () => fcSingleton<fcPlayerInfo>.Instance.p_chat_channel.Length > 0);
		Tap(host, "UIM_TitleBar/Btn_Chat", "InputChat");
		host.Type("InputChat", "hello all");
		Assert.True(host.WaitFor("Talker[Chat]hello all", 20), host.Show());
		// Away exists on the server but is not connected, so the whisper to it is refused.
		host.Game.State.AddHero(host.Game.State.AddPlayer(-2, "Away"), 1);
		Tap(host, "Btn_Whisper", "InputWhisperName");
		host.Type("InputWhisperName", "Away");
		System.Threading.Thread.Sleep(1100); // one chat line a real second
		// A short host wait after the real sleep lets frames run before typing.
		host.Wait(0.1f);
		host.Type("InputChat", "psst");
		Assert.True(host.WaitFor("Not connect player", 20), host.Show());
		// Whisper mode leaves the All tab switched off.
		Assert.Contains("Btn_All [off]", host.Show());
	}

	[Fact]
	public void Nickname_and_country_change_are_paid_a_taken_nickname_is_refused_and_Korea_offers_the_Naver_login()
	{
		using GameHost host = ConnectionTests.StartInLobby("Renamer");
		GamePlayer p = host.Game.State.FindPlayer("Renamer");
		host.Game.State.AddPlayer(-2, "Taken");
		// The flag change costs 50 gold (10,000 to 9,950) and sets the server nation to "KR".
		Tap(host, "Btn_PlayerFlagChange", "Cost_Label");
		Tap(host, "FlagChange/Btn_More", "Korea");
		TapRow(host, "UIM_FlagItem", "Korea", "BG");
		Tap(host, "FlagChange/Btn_Change");
		Tap(host, "Btn_Ok", "Label_Money \"9,950\"");
		Assert.Equal("KR", p.Nation);

		Tap(host, "Btn_PlayerNameChange");
		Tap(host, "Btn_Ok", "UIG_InputBox");
		host.Type("UIG_InputBox/Input", "Taken");
		Tap(host, "UIG_InputBox/Btn_OK", "Change your nickname to");
		// A taken nickname is refused before any charge, so carats stay at 100.
		Tap(host, "UIG_BoxBase/Btn_OK", "That nickname is already taken.");
		Assert.Equal(100, p.Carat);
		Tap(host, "UIG_BoxBase/Btn_OK");
		Tap(host, "Btn_PlayerNameChange");
		Tap(host, "Btn_Ok", "UIG_InputBox");
		host.Type("UIG_InputBox/Input", "Renamed");
		Tap(host, "UIG_InputBox/Btn_OK", "Change your nickname to");
		Tap(host, "UIG_BoxBase/Btn_OK", "PlayerName_Label \"Renamed\"");
		// The accepted rename costs all 100 carats.
		Assert.Equal(0, p.Carat);
		fcSingleton<fcGameManager>.Instance.Logout();
		// After logout, the login screen offers the Naver button because the nation is now "KR".
		Assert.True(host.WaitFor("Btn_NaverLogin", 20), host.Show());
	}

	[Fact]
	public void Attendance_gives_the_day_reward_once_a_day()
	{
		using GameHost host = ConnectionTests.StartInLobby("Attendee");
		GamePlayer p = host.Game.State.FindPlayer("Attendee");
		Tap(host, "Btn_Reward", "Check In");
		// Before collecting, no day shows a "Check" label.
		Assert.DoesNotContain("Check\n", host.Show());
		Tap(host, "Part_AttendanceMonthly/Btn_Get", "Reward received.");
		// The day reward adds 1,000 gold (10,000 to 11,000) and marks the day as checked.
		Assert.True(host.WaitFor("Label_Money \"11,000\"", 20) && host.Show().Contains("Check\n"), host.Show());
		Tap(host, "UIG_BoxBase/Btn_OK");
		// A second tap on the same day has no effect; the wait gives any reply time to arrive
		// before the server record is checked.
		Tap(host, "Part_AttendanceMonthly/Btn_Get");
		host.Wait(1);
		Assert.Equal(11000, p.Gold);
		Assert.Equal(1, p.AttendanceCount);
	}

	[Fact]
	public void Rankings_list_players_by_world_boss_points_and_death_match_rating_page_by_page()
	{
		using GameHost host = ConnectionTests.StartInLobby("Ranked");
		// Boss1 to Boss55 get 999 down to 945 points, and the player gets 990, for 56 ranked
		// entries.
		for (int i = 1; i <= 55; i++)
			host.Game.State.AddHero(host.Game.State.AddPlayer(-i - 1, "Boss" + i), 1).WorldBossPoint = 1000 - i;
		host.Game.State.FindPlayer("Ranked").WorldBossPoint = 990;
		// The trailing quote keeps "Boss4" from matching "Boss49" and "Boss1" from matching Boss10
		// to Boss19. Page 1 holds Boss1 to Boss49 plus the player, 50 entries; page 2 holds Boss50
		// to Boss55.
		Tap(host, "Btn_Rank", "Boss49\"");
		Assert.True(host.Show().Contains("Page_Label \"1 / 2\"") && !host.Show().Contains("Boss50\""), host.Show());
		Tap(host, "UIM_Ranking/Btn_Next", "Boss55\"");
		Assert.True(host.Show().Contains("Page_Label \"2 / 2\"") && !host.Show().Contains("Boss1\""), host.Show());
		// Boss1's guild "Bosses" takes Boss1's 999 points, and being the only guild fits on one
		// page.
		host.Game.State.AddGuild(host.Game.State.FindPlayer("Boss1"), "Bosses");
		TapRow(host, "UIM_Ranking_SubPartItem", "World Boss Guild", "Background");
		Assert.True(host.WaitFor("Guild_Point_Label \"Point 999\"", 20) && host.Show().Contains("Page_Label \"1 / 1\""), host.Show());
		// A 1500 rating puts Boss3 on the first death-match page, which still spans two pages.
		host.Game.State.FindPlayer("Boss3").DeathMatchRating = 1500;
		TapRow(host, "UIM_Ranking_PartItem", "Death Match", "Background");
		Assert.True(host.WaitFor("Boss3\"", 20) && host.Show().Contains("Page_Label \"1 / 2\""), host.Show());
	}

	[Fact]
	public void Shop_multi_draw_gives_ten_items_and_shows_their_boxes()
	{
		using GameHost host = ConnectionTests.StartInLobby("Drawer");
		GamePlayer p = host.Game.State.FindPlayer("Drawer");
		int items = p.Items.Count;
		Tap(host, "Btn_Shop", "Buy_Label \"1,000\"");
		TapRow(host, "UIM_Shop_PartItem", "Carat", "Background");
		Assert.True(host.WaitFor("Ten Draws", 20), host.Show());
		TapRow(host, "UIM_Shop_Item", "Ten Draws", "Btn_Purchase");
		// Ten draws cost all 100 carats.
		Tap(host, "Btn_Ok", "Label_Carat \"0\"");
		Assert.True(host.WaitFor("ShopBuyArtifact_Ani", 20), host.Show());
		// Splitting on the item name gives one more piece than its occurrences: 10 boxes make 11
		// pieces.
		Assert.Equal(10, host.Show().Split("UIM_Shop_MultiArtifact_Item").Length - 1);
		Assert.Equal(items + 10, p.Items.Count);
	}

	[Fact]
	public void A_cash_item_is_refused_to_a_guest_and_ends_unpaid_for_a_linked_account()
	{
		using GameHost host = ConnectionTests.StartInLobby("Payer");
		GamePlayer p = host.Game.State.FindPlayer("Payer");
		Tap(host, "Btn_CashShop", "Guests cannot use this feature.");
		// Confirming the guest refusal leads to the account options.
		Tap(host, "UIG_BoxBase/Btn_OK", "Option_Account");
		// Only the client's login type is switched to platform; the server still sees the same
		// player.
		fcSingleton<fcPlayerInfo>.Instance.p_login_type = eLOGIN_TYPE.PLATFORM;
		Tap(host, "UIM_TitleBar/Btn_Home", "Btn_CashShop");
		Tap(host, "Btn_CashShop", "Buy_Label");
		Tap(host, "UIM_Shop_Item/Btn_Purchase");
		Tap(host, "Btn_Ok");
		// The purchase ends unpaid, so the server counts a failed purchase and leaves the carats
		// at 100.
		Assert.True(Until(host, () => p.FailedPurchases > 0), host.Show());
		Assert.Equal(100, p.Carat);
	}

	[Fact]
	public void A_paid_gem_purchase_of_a_linked_account_reaches_the_mailbox_and_its_Get_adds_the_gems()
	{
		// Set before the host starts, so the cash shop lists gems_100 at "$0.99". The micros value
		// is 0.99 × 1,000,000 = 990,000.
		GoogleIAB.StandInPaidSkus = new System.Collections.Generic.List<GoogleSkuInfo> { new GoogleSkuInfo { productId = "gems_100", price = "$0.99", priceCurrencyCode = "USD", priceAmountMicros = 990000 } };
		using GameHost host = ConnectionTests.StartInLobby("Paid");
		GamePlayer p = host.Game.State.FindPlayer("Paid");
		fcSingleton<fcPlayerInfo>.Instance.p_login_type = eLOGIN_TYPE.PLATFORM;
		Tap(host, "Btn_CashShop", "Handful of Gems");
		Tap(host, "UIM_Shop_Item/Btn_Purchase", "$0.99");
		// The paid product arrives as a mail present rather than straight into the carats.
		Tap(host, "Btn_Ok", "Shop complete cash yes no");
		Tap(host, "Btn_OK", "Handful of Gems bought.");
		TapRow(host, "MailBox_Item", "Handful of Gems", "Btn_Get");
		// Taking the mail adds 100 carats (100 to 200) and leaves no present on the server.
		Assert.True(host.WaitFor("Label_Carat \"200\"", 20), host.Show());
		Assert.Equal(200, p.Carat);
		Assert.Empty(p.Presents);
	}

	[Fact]
	public void Lobby_hub_shows_the_player_and_opens_the_quick_menu_and_player_panel()
	{
		using GameHost host = ConnectionTests.StartInLobby("Hub");
		// A new player's lobby shows a level-1 Knight; the PVE button opens the quick menu on
		// stage 1 with full stamina.
		Assert.Contains("CharacterLevel_Label \"Knight Lv 1\"", host.Show());
		Tap(host, "Btn_PVE", "Title_Label \"Stage 1\"");
		Assert.Contains("Stamina_Label \"100/100\"", host.Show());
		Tap(host, "QuickMenu/Btn_Exit");
		Tap(host, "Btn_PlayerInfo");
		Assert.NotNull(host.Find("UIM_Main/PlayerInfo"));
	}

	[Fact]
	public void Events_of_the_relay_show_in_the_event_list_with_their_detail()
	{
		using GameHost host = TestHost.Start();
		DateTime now = DateTime.UtcNow;
		Composition gold = new Composition { No = 1, Type = (short)fcE_EVENT_TYPE.MissionType };
		gold.Rewards.Add(new Reward { Type = (short)fcE_EVENT_REWARD_TYPE.AddMissionGold, Value1 = 50 });
		// The notice runs from a day ago to three days ahead, and the period from a day ago to two
		// days ahead. 1440 minutes is 24 hours.
		ComingEvent ev = new ComingEvent { No = 7, NoticeStartTime = now.AddDays(-1), NoticeEndTime = now.AddDays(3), PeriodStartTime = now.AddDays(-1),
			PeriodEndTime = now.AddDays(2), ApplyTimeMinutes = 1440 };
		ev.Compositions.Add(gold);
		host.Web.State.Events.Add(ev);
		Assert.True(host.WaitFor("Btn_TermsOK_Global", 20), host.Show());
		// Accepts both terms, picks the server and creates a character named "Eventful".
		Tap(host, "Check_Service");
		Tap(host, "Check_Privacy");
		Tap(host, "Btn_TermsOK_Global", "ServerItem");
		Tap(host, "ServerItem");
		Tap(host, "StartButton", "InputNickName");
		host.Type("InputNickName", "Eventful");
		Tap(host, "CreateButton", "Btn_Cancel");
		Tap(host, "Btn_OK", "BTN_Create");
		// Marks tutorial 1 done on the server before character creation finishes.
		host.Game.State.FindPlayer("Eventful").Tutorials.Add(1);
		Tap(host, "BTN_Create", "Btn_Event");
		Tap(host, "Btn_Event", "Title_Label \"Bonus Gold\"");
		// The composition's Value1 of 50 shows as "mission gold +50%".
		Assert.Contains("mission gold +50%", host.Show());
	}

	[Fact]
	public void Friends_refuse_a_request_and_recommend_players_who_are_not_friends()
	{
		using GameHost host = ConnectionTests.StartInLobby("Refuser");
		GameState state = host.Game.State;
		GamePlayer me = state.FindPlayer("Refuser");
		GamePlayer pest = state.AddHero(state.AddPlayer(-2, "Pest"), 1);
		state.AddFriend(me, state.AddHero(state.AddPlayer(-3, "Pal"), 1));
		me.FriendRequests.Add(pest.PlayerNo);
		Tap(host, "Btn_FriendInfo", "Pal");
		Assert.True(Until(host, () => fcSingleton<fcPlayerInfo>.Instance.p_friend_info._receive_friend_list.Count == 1), host.Show());
		Tap(host, "UIM_Friend/Notify", "Tab_ReceiveList");
		Tap(host, "Tab_ReceiveList", "Pest");
		// Refusing removes Pest's request on the server.
		TapRow(host, "UIM_Friend_Request_Item", "Pest", "Btn_Rejection");
		Assert.True(Until(host, () => me.FriendRequests.Count == 0), host.Show());
		// The recommendation tab lists Pest, who is not a friend, and leaves out Pal, who is.
		Tap(host, "Tab_RecommendFriend", "Name_Label \"Pest\"");
		Assert.DoesNotContain("Name_Label \"Pal\"", host.Show());
	}

	[Fact]
	public void Chat_popup_of_a_line_blocks_the_sender_who_leaves_the_friends_and_shows_in_the_block_list()
	{
		using GameHost host = ConnectionTests.StartInLobby("Blocker");
		GameState state = host.Game.State;
		GamePlayer me = state.FindPlayer("Blocker");
		GamePlayer troll = state.AddHero(state.AddPlayer(-2, "Troll"), 1);
		state.AddFriend(me, troll);
		Tap(host, "Btn_FriendInfo", "Troll");
		Tap(host, "UIM_TitleBar/Btn_Chat", "InputChat");
		// Adds a chat line straight to the client's chat panel, carrying Troll's name and player
		// number as the sender.
		fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, "Troll: hi", fcE_CHAT_SUB_TYPE.None, "Troll", troll.PlayerNo);
		// The row and the button are both the chat item itself, so TapRow taps the line.
		TapRow(host, "UIG_ChatItem", "Troll: hi", "UIG_ChatItem");
		// The first popup button opens the sender's hero info.
		Tap(host, "UIG_Chat_PlayerSelect_Popup/Popup_Btn_1", "Label_HeroName \"[6EA7E1]Lv.1 [FFFFFF]Troll\"");
		Tap(host, "UIM_TitleBar/Btn_Chat", "InputChat");
		TapRow(host, "UIG_ChatItem", "Troll: hi", "UIG_ChatItem");
		// The fourth popup button blocks the sender, which also removes Troll from the server's
		// friend list.
		Tap(host, "UIG_Chat_PlayerSelect_Popup/Popup_Btn_4", "The player is blocked.");
		Assert.True(Until(host, () => !me.Friends.Contains(troll.PlayerNo)), host.Show());
		Tap(host, "UIG_BoxBase/Btn_OK");
		Tap(host, "UIG_Chat_PlayerSelect_Popup/TouchCollider");
		// The block tab counts one blocked player; unblocking empties the client's block name
		// list.
		Tap(host, "FriendBlock", "BlockCount_Label \"Block: 1 / ");
		TapRow(host, "UIM_Friend_Block_Item", "Troll", "Btn_Unblock");
		Assert.Empty(fcSingleton<fcUserConfig>.Instance.p_block_name_list);
	}

	[Fact]
	public void Chat_guild_and_party_tabs_and_the_party_room_macros_reach_their_groups()
	{
		using GameHost host = ConnectionTests.StartInLobby("Member");
		GameState state = host.Game.State;
		GamePlayer me = state.FindPlayer("Member");
		// The guild and the battle record are seeded on the server, and Relogin makes the client
		// fetch them.
		state.AddGuild(me, "Knights");
		me.Records.Add(new BattleRecordInfo { stage = 3, mission = 10, grade = 3 });
		me.Tutorials.Add(1);
		state.AddHero(state.AddPlayer(-2, "Buddy"), 1);
		Relogin(host);
		Assert.True(Until(host, () => fcSingleton<fcPlayerInfo>.Instance.p_chat_channel.Length > 0), host.Show());
		Tap(host, "UIM_TitleBar/Btn_Chat", "InputChat");
		Tap(host, "Tabs/Btn_Guild", "Btn_Guild [on]");
		host.Type("InputChat", "hi guild");
		Assert.True(host.WaitFor("Member[Guild]hi guild", 20), host.Show());
		Tap(host, "ChatUI/Btn_Close");
		Tap(host, "StartButton", "Raid world map");
		Tap(host, "Raid", "Label \"Dragon Lair\"");
		Tap(host, "UIM_Mission_Item", "OKButton");
		Tap(host, "OKButton", "Btn_PartyInvite");
		Tap(host, "Btn_PartyInvite", "UIM_Raid_FriendWindow");
		host.Type("UIM_Raid_FriendWindow/Input", "Buddy");
		// Waits until more than two real seconds have passed since startup before inviting.
		Assert.True(Until(host, () => Time.realtimeSinceStartup > 2f));
		// Inviting Buddy puts Buddy in the party, shown as "Lv.1 Buddy".
		Tap(host, "UIM_Raid_FriendWindow/Btn_Invite", "Name_Label \"Lv.1 Buddy\"");
		Tap(host, "UIM_TitleBar/Btn_Chat", "InputChat");
		Tap(host, "Tabs/Btn_Party", "Btn_Party [on]");
		System.Threading.Thread.Sleep(1100); // one chat line a real second
		host.Wait(0.1f);
		host.Type("InputPartyChat", "ready?");
		Assert.True(host.WaitFor("Member[Party]ready?", 20), host.Show());
		Tap(host, "MacroChat2/ShowMacroChatList", "Btn_MacroSet");
		Tap(host, "Btn_MacroSet", "Input_1");
		// Saves "Go team" as macro 1, so it appears in the macro drop-down.
		host.Type("MacroSet/Input_1", "Go team");
		Tap(host, "MacroSet/Btn_Save");
		Tap(host, "MacroChat2/ShowMacroChatList", "Go team");
		System.Threading.Thread.Sleep(1100);
		host.Wait(0.1f);
		Tap(host, "Drop-down List/Go team"); // the list's first change is taken for its initial value and not sent
		Tap(host, "MacroChat2/ShowMacroChatList", "Go team");
		// The second pick of the macro is sent to the party chat.
		Tap(host, "Drop-down List/Go team", "Member[Party]Go team");
	}

	// A dropped connection logs in again; the new login runs the lobby's first-open requests (_Init) once more.
	static void Relogin(GameHost host)
	{
		// Clearing the flag first means that waiting for it to turn true proves a new init ran
		// after the reconnect.
		fcSingleton<fcPlayerInfo>.Instance.p_init_main = false;
		Reconnect(host);
		Assert.True(Until(host, () => fcSingleton<fcPlayerInfo>.Instance.p_init_main), host.Show());
	}

	[Fact]
	public void Top_notices_show_in_the_chat_after_login_and_the_board_page_lists_them()
	{
		using GameHost host = ConnectionTests.StartInLobby("Reader");
		// The notice is tagged with the client's language type, so the client shows it after the
		// relogin.
		host.Web.State.AddNotice(1, (int)fcGameServiceType.LANGUAGE_TYPE, "Maintenance at six");
		Relogin(host);
		Tap(host, "UIM_TitleBar/Btn_Chat", "Maintenance at six");
		Tap(host, "Btn_Notice");
		// The notice button sets the web view URL; fetching that page directly checks that it
		// lists the notice as an item.
		string page = new System.Net.Http.HttpClient().GetStringAsync(fcSingleton<fcWebViewManager>.Instance.p_url).Result;
		Assert.Contains("<li>Maintenance at six</li>", page);
	}

	[Fact]
	public void A_new_player_takes_the_welcome_reward_of_the_day_once()
	{
		using GameHost host = ConnectionTests.StartInLobby("Newbie");
		GamePlayer p = host.Game.State.FindPlayer("Newbie");
		// Table 2 is set on the server before the relogin, so the client receives it as a
		// new-player attendance.
		p.NewAttendanceTable = 2;
		Relogin(host);
		Assert.True(Until(host, () => fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._is_new_player), host.Show());
		Tap(host, "Btn_Reward", "Welcome Rewards");
		Tap(host, "Btn_Part_AttendanceNew", "UIM_Attendance_Item2");
		// Slot 1 has no check before the reward and has one after it.
		Assert.Null(host.Find("Part_AttendanceNew/Slot1/Check"));
		Tap(host, "UIM_Attendance_Item2/BTN_Get", "Reward received.");
		// The welcome reward adds 1,000 gold (10,000 to 11,000).
		Assert.True(host.WaitFor("Label_Money \"11,000\"", 20), host.Show());
		Assert.NotNull(host.Find("Part_AttendanceNew/Slot1/Check"));
		Tap(host, "UIG_BoxBase/Btn_OK");
		// A second claim the same day changes neither the count nor the gold.
		Tap(host, "UIM_Attendance_Item2/BTN_Get");
		host.Wait(1);
		Assert.Equal(1, p.NewAttendanceCount);
		Assert.Equal(11000, p.Gold);
	}

	[Fact]
	public void Level_rewards_list_the_package_quests_and_give_a_complete_level_quest()
	{
		using GameHost host = ConnectionTests.StartInLobby("Leveler");
		GamePlayer p = host.Game.State.FindPlayer("Leveler");
		// Quest 51 starts complete with a count of 5, the only quest seeded, hence p.Quests[0]
		// below.
		host.Game.State.AddQuest(p, 51, 5, (int)fcE_QUEST_STATUS.Complete);
		Tap(host, "Btn_Reward", "Check In");
		// Waits until the client quest manager reports a complete level-up reward quest before
		// opening its tab.
		Assert.True(Until(host, () => fcSingleton<fcQuestManager>.Instance.GetStatusQuest(fcE_SUB_QUEST_TYPE.LevelUpReward, fcE_QUEST_STATUS.Complete)));
		Tap(host, "Btn_Part_LevelUpRewardQuest", "Level 5 Package Reward");
		TapRow(host, "UIM_LevelUpQuest_Item", "Level 5 Reward", "Btn_GetReward");
		// The level-5 reward adds 2,000 gold (10,000 to 12,000) and moves the quest to Reward.
		Assert.True(host.WaitFor("Label_Money \"12,000\"", 20), host.Show());
		Assert.Equal((int)fcE_QUEST_STATUS.Reward, p.Quests[0].status);
	}

	[Fact]
	public void One_friend_s_help_buys_a_friendship_reward_and_too_few_points_are_refused()
	{
		using GameHost host = ConnectionTests.StartInLobby("Gambler");
		GameState state = host.Game.State;
		GamePlayer me = state.FindPlayer("Gambler");
		GamePlayer pal = state.AddHero(state.AddPlayer(-2, "Pal"), 1);
		state.AddFriend(me, pal);
		me.HelpFrom.Add(pal.PlayerNo);
		Tap(host, "Btn_FriendInfo", "Pal");
		TapRow(host, "UIM_Friend_Player_Item", "Pal", "Btn_Send");
		Assert.True(host.WaitFor("Btn_Receive", 20), host.Show());
		TapRow(host, "UIM_Friend_Player_Item", "Pal", "Btn_Receive");
		// One friend's help gives 100 of the 1,000 points shown.
		Assert.True(host.WaitFor("100 / 1,000", 20), host.Show());
		Tap(host, "Friend_GameFriend/Btn_Reward", "Btn_UsePoint");
		// Using the points buys a reward of 100 gold (10,000 to 10,100) and spends all 100 points.
		Tap(host, "Btn_UsePoint", "Label_Money \"10,100\"");
		Assert.True(host.WaitFor("Point_Label \"0\"", 20), host.Show());
		System.Threading.Thread.Sleep(2100); // one draw each 2 real seconds
		// With no points left, this draw is refused, so gold and points stay put.
		Tap(host, "Btn_UsePoint");
		host.Wait(1);
		Assert.Equal(10100, me.Gold);
		Assert.Equal(0, me.FriendPoint);
	}

	[Fact]
	public void Purchase_reward_tabs_list_their_quests_incomplete_and_the_first_sends_to_the_shop()
	{
		using GameHost host = ConnectionTests.StartInLobby("Buyer");
		Tap(host, "Btn_Reward", "Check In");
		Tap(host, "Btn_Part_StackPurchaseQuest", "Purchase Reward");
		// The stacked-purchase quest shows no progress, 0 of 1.
		Assert.True(host.WaitFor("ProgressLabel \"0/1\"", 20), host.Show());
		// The first-purchase tab offers to go to the shop because its quest is not complete.
		Tap(host, "Btn_Part_FirstPurchaseQuest", "UIM_Reward_FirstQuest_Item");
		Assert.Contains("Go to the shop?", host.Show());
		// Not complete: the button sends to the shop's cash tab, which a guest is refused.
		Tap(host, "Part_FirstPurchaseQuest/Btn_GetReward", "Guests cannot use this feature.");
	}
}
