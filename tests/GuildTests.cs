/*
 * Runs guild and raid-party flows end to end: searching, creating and deleting guilds, accepting
 * and expelling members, grades, skills, levels and crests, guild points, guild matches, rankings
 * and raid invitations. Tests edit the game server's state (host.Game.State) directly to set up
 * players, guilds, points and hero damage, and read it back to check what the client sent. Several
 * tests also run a second client process through SettingsTests.SecondPlayerInLobby. That process
 * is driven by text commands written to its standard input, its output is collected in a
 * StringBuilder, and the output is searched for its screen dumps. The helpers build on each other:
 * CreateGuild buys a guild through the screens, OpenRaid opens the raid and reconnects before
 * ChatReady returns, and InviteToRaid opens the invite window and invites a name once 12 seconds
 * have passed.
 */
using System;
using Servers;
using Xunit;
using static TestHost;

public class GuildTests
{
	/// <summary>
	/// Creates a player with a hero on the game server only. No client is connected for it.
	/// </summary>
	static GamePlayer AddPlayerWithHero(GameHost host, string name)
	{
		return host.Game.State.AddHero(host.Game.State.AddPlayer(-1, name), 1);
	}

	[Fact]
	public void A_founder_creates_a_guild_accepts_a_member_sets_its_options_notice_and_skills_and_deletes_it()
	{
		using GameHost host = ConnectionTests.StartInLobby("Founder");
		host.Game.State.AddGuild(AddPlayerWithHero(host, "Rover"), "Rovers", 1);
		// Only the Pirates guild asks for a leader hero level of 20. That is why the later
		// detailed search, starting at level 15, finds it.
		host.Game.State.AddGuild(AddPlayerWithHero(host, "Pirate"), "Pirates", 1).Info.public_info.join_info.acceptable_leader_hero_level = 20;
		GamePlayer joiner = AddPlayerWithHero(host, "Joiner");
		host.Tap("Btn_Guild");
		Assert.True(host.WaitFor("Name_Label \"Pirates\"", 20), host.Show());
		host.Type("Search_Input", "Rov");
		host.Tap("Btn_Search");
		// The name search is done only once "Pirates" has left the list, so the check on Rovers
		// reads the filtered results.
		Assert.True(Until(host, () => !host.Show().Contains("\"Pirates\"")), host.Show());
		Assert.Contains("Name_Label \"Rovers\"", host.Show());
		// The detailed search: guilds that accept by request, asking a leader level from 15.
		host.Tap("Btn_DetailSearch");
		host.Tap("SearchWindow/Btn_Accept");
		host.Type("LevelMin_Input", "15");
		host.Tap("SearchWindow/Btn_Search");
		Assert.True(host.WaitFor("Name_Label \"Pirates\"", 20), host.Show());
		Assert.DoesNotContain("\"Rovers\"", host.Show());

		host.Tap("Btn_Create");
		host.Type("Name_Input", "Knights");
		Step(host, "Btn_CreateOK", "Btn_CreateOK");
		Step(host, "Count_Label \"Gold 10,000\"", "UIG_Purchase/PurchaseWindow/Btn_Ok");
		Assert.True(host.WaitFor("GuildName_Label \"Knights\"", 20), host.Show());
		// The purchase takes the founder's gold to 0, both on screen and on the server.
		Assert.True(host.WaitFor("Label_Money \"0\"", 20), host.Show());
		Assert.Equal(0, host.Game.State.FindPlayer("Founder").Gold);
		GameGuild guild = host.Game.State.FindGuild(host.Game.State.FindPlayer("Founder").GuildNo);
		Assert.True(host.WaitFor("Grade_Label \"Guild master\"", 20), host.Show());

		host.Tap("Btn_Option");
		host.Tap("Option/Btn_Accept");
		host.Tap("Option/Btn_Save");
		// The server must hold the ACCEPT join type, and the option window must close before the
		// next step.
		Assert.True(Until(host, () => guild.Info.public_info.join_info.join_type == (byte)fcE_GUILD_JOIN_TYPE.ACCEPT), host.Show());
		Assert.True(Until(host, () => host.Find("Option") == null), host.Show());

		// The request list is changed under a lock on the state object, the same lock the test
		// takes for other state edits.
		lock (host.Game.State)
			guild.Requests.Add(joiner.PlayerNo);
		Step(host, "Btn_Requests", "Btn_Requests");
		Step(host, "Player_Label \"Joiner\"", "Btn_Accept");
		Assert.True(host.WaitFor("Member_Label \"2\"", 20), host.Show());
		Assert.Equal((ulong)guild.Info.public_info.no, joiner.GuildNo);

		host.Tap("Btn_Notice");
		host.Type("UIG_InputBox/Input", "Train at nine");
		Step(host, "Guild notice", "UIG_InputBox/Btn_OK");
		Assert.True(host.WaitFor("Notice_Label \"Train at nine\"", 20), host.Show());

		// 600 points are set on the server. Level 1 of Guild Might leaves 100 points, so it costs
		// 500.
		guild.Info.public_info.point = 600;
		Step(host, "GuildSkill", "GuildSkill");
		Step(host, "Name_Label \"Guild Might\"", "LevelUp_1");
		Assert.True(host.WaitFor("Point_Label \"100\"", 20), host.Show());
		Assert.Equal((ushort)1, guild.Skills[1]);
		Step(host, "GuildRank", "GuildRank");
		Assert.True(host.WaitFor("Grade_Label \"Member\"", 20), host.Show());
		Assert.Contains("Player_Label \"Joiner\"", host.Show());
		Assert.True(host.Tap("GuildInfo"), host.Show());

		// The master quits while the joiner is still a member. This deletes the guild and clears
		// the joiner's guild number.
		host.Tap("Btn_Quit");
		Step(host, "Btn_Cancel", "Btn_OK");
		Assert.True(host.WaitFor("GuildName_Label \"You are not in a guild.\"", 20), host.Show());
		Assert.DoesNotContain(guild, host.Game.State.Guilds);
		Assert.Equal(0UL, joiner.GuildNo);
	}
	// The lobby's player gets the raid opened (a cleared stage 3) and reconnects, so that the client loads it.
	internal static GamePlayer OpenRaid(GameHost host, string name)
	{
		GamePlayer raider = host.Game.State.FindPlayer(name);
		// A cleared stage 3 mission 10 and tutorial 1 are recorded. The reconnect then loads both
		// into the client.
		raider.Records.Add(new BattleRecordInfo { stage = 3, mission = 10, grade = 3 });
		raider.Tutorials.Add(1);
		Reconnect(host);
		ChatReady(host);
		return raider;
	}

	// The chat is first the community manager's, which only names the gateway: casts sent before the client has moved to the
	// gateway and joined its channel go to the manager or, while it moves, are dropped with the chat closed (retried after 10 real seconds).
	internal static void ChatReady(GameHost host)
	{
		// The chat is ready once the client holds a non-empty chat channel.
		Assert.True(Until(host, () => fcSingleton<fcPlayerInfo>.Instance.p_chat_channel != string.Empty), host.Show());
	}

	// From the lobby: a raid party is made and its invite window opens.
	static void OpenRaidInvite(GameHost host)
	{
		Step(host, "StartButton", "StartButton");
		Step(host, "Raid world map", "Raid");
		Step(host, "Label \"Dragon Lair\"", "UIM_Mission_Item");
		Step(host, "OKButton", "OKButton");
		Step(host, "Btn_PartyInvite", "Btn_PartyInvite");
		Assert.True(host.WaitFor("UIM_Raid_FriendWindow", 20), host.Show());
	}

	// Invites the named player from the raid room, once 12 real seconds have passed for its chat to connect.
	static void InviteToRaid(GameHost host, string name)
	{
		// The 12 seconds are counted from before the navigation, so the time spent opening the
		// window is part of the wait.
		DateTime chat = DateTime.Now.AddSeconds(12);
		OpenRaidInvite(host);
		host.Type("UIM_Raid_FriendWindow/Input", name);
		Assert.True(Until(host, () => DateTime.Now > chat));
		host.Tap("UIM_Raid_FriendWindow/Btn_Invite");
	}

	// The invited player is another host on the test's servers: its OK joins the party, its ready shows in the leader's room, and the
	// leader's start takes both into one raid battle, whose monster the leader kills for both.
	[Fact]
	public void A_raid_party_is_made_by_invitation_searches_and_cancels_then_starts_one_battle_its_monster_clears_for_both()
	{
		using GameHost host = ConnectionTests.StartInLobby("Raider");
		GamePlayer raider = OpenRaid(host, "Raider");
		System.Text.StringBuilder output = new System.Text.StringBuilder();
		using System.Diagnostics.Process second = SettingsTests.SecondPlayerInLobby(host, "Buddy", output);
		GamePlayer buddy = host.Game.State.FindPlayer("Buddy");
		// Its chat (where the invitation goes) connects within 10 real seconds of its lobby running.
		second.StandardInput.Write("wait 12\n");
		InviteToRaid(host, "Buddy");
		// Buddy's script accepts the invitation box, readies itself with Btn_Start, confirms its
		// skills and prints its screen.
		second.StandardInput.Write("wait 3\ntap UIG_TopMessageBox/Btn_OK\nwait 5\ntap Btn_Start\nwait 1\ntap UI_SelectSkill/Btn_OK\nwait 3\nshow\n");
		Assert.True(Until(host, () => host.Show().Contains("Name_Label \"Lv.1 Buddy\"")), host.Show() + output);
		GameParty party = host.Game.State.Parties.Find(x => x.Members.Exists(m => m.player_no == raider.PlayerNo));
		Assert.True(party.Members.Exists(m => m.player_no == buddy.PlayerNo));
		Assert.Contains("Name_Label \"Lv.1 Raider\"", host.Show());
		Assert.True(Until(host, () => host.Find("Raid_PlayerList/Grid/UIM_Party_PlayerItem/Ready") != null), host.Show() + output);
		// The leader's first start is cancelled from the party loading window, and the test waits
		// for that window to close before starting again.
		Step(host, "Btn_Start", "Btn_Start");
		Step(host, "UIG_SelectSkill", "UIG_SelectSkill/UI_SelectSkill/Btn_OK");
		Step(host, "UIG_Party_Loading", "UIG_Party_Loading/Base/BG/Btn_Cancel");
		Assert.True(Until(host, () => host.Find("UIG_Party_Loading/Base") == null), host.Show());

		// Auto play is turned off, then the raid is started again and its box is confirmed.
		host.Tap("AutoToggle_Off");
		Step(host, "Btn_Start", "Btn_Start");
		Step(host, "UIG_SelectSkill", "UIG_SelectSkill/UI_SelectSkill/Btn_OK");
		Step(host, "UIG_BoxBase", "UIG_BoxBase/Btn_OK");
		Assert.True(host.WaitFor("UIB_Battle", 20), host.Show());
		Assert.Equal(10001, fcSingleton<fcBattleManager>.Instance._mission_data._key);
		int cost = fcSingleton<fcBattleManager>.Instance._mission_data.p_stamina_value;
		// Both players started with 5 raid stamina, and the start charges the mission's stamina to
		// each of them.
		Assert.Equal(5 - cost, raider.RaidStamina);
		Assert.Equal(5 - cost, buddy.RaidStamina);
		Assert.True(host.WaitFor("Name \"Buddy\"", 20), host.Show());
		second.StandardInput.Write("wait 8\nshow\n");
		// Buddy's battle screen must show the leader's name, which proves both players are in the
		// same battle.
		Assert.True(Until(host, () => SettingsTests.Printed(output, "Name \"Raider\"")), output.ToString());
		host.Game.State.HeroDamage = 100;
		Assert.True(host.Tap("NormalAttack"), host.Show());
		Assert.True(Until(host, () => fcSingleton<fcBattleManager>.Instance.p_battle_room_state == fcE_BATTLEROOM_STATE.GameClear), host.Show());
		// The output length is read under a lock on "output" while Buddy keeps writing to it.
		// Searching only the text after that point keeps earlier screens from matching the reward
		// check.
		int cleared;
		lock (output)
			cleared = output.Length;
		second.StandardInput.Write("wait 8\nshow\nwait 8\nshow\nquit\n");
		// The timed wait bounds the exit. The wait without a timeout then also waits for the
		// redirected output to be fully read before "output" is searched.
		Assert.True(second.WaitForExit(60000));
		second.WaitForExit();
		Assert.Contains("Value_Gold \"150\"", output.ToString().Substring(cleared));
	}

	// With an invite pending in the first slot and a member in the last, the pending one cancelled leaves the first slot
	// empty; inviting the member again is refused as in the party, and no second invitation adds it twice.
	[Fact]
	public void A_raid_member_invited_again_into_an_earlier_empty_slot_is_refused_as_in_the_party()
	{
		using GameHost host = ConnectionTests.StartInLobby("Keeper");
		GamePlayer pal = AddPlayerWithHero(host, "Pal");
		GamePlayer keeper = OpenRaid(host, "Keeper");
		System.Text.StringBuilder output = new System.Text.StringBuilder();
		using System.Diagnostics.Process second = SettingsTests.SecondPlayerInLobby(host, "Buddy", output);
		// Buddy never answers the invitation, so its pending invite stays in the first slot until
		// it is cancelled.
		second.StandardInput.Write("wait 50\nquit\n");
		InviteToRaid(host, "Buddy");
		Assert.True(host.WaitFor("Inviting_Label \"Raid party loding Buddy\"", 20), host.Show());
		for (int i = 0; i < 2; i++)
		{
			Step(host, "Btn_PartyInvite", "Btn_PartyInvite");
			Assert.True(host.WaitFor("UIM_Raid_FriendWindow", 20), host.Show());
			host.Type("UIM_Raid_FriendWindow/Input", "Pal");
			// The invite button takes one tap per 2 real seconds.
			DateTime next = DateTime.Now.AddSeconds(2.1);
			Assert.True(Until(host, () => DateTime.Now > next));
			host.Tap("UIM_Raid_FriendWindow/Btn_Invite");
			// The second round only taps invite for Pal, who is already a member, so the room
			// checks are skipped.
			if (i == 1)
				break;
			Assert.True(host.WaitFor("Name_Label \"Lv.1 Pal\"", 20), host.Show());
			// Buddy's invite, in the first slot, is cancelled: that slot is the first empty one again.
			Assert.True(host.Tap("Raid_PlayerList/Grid/UIM_Party_PlayerItem/Btn_Cancel"), host.Show());
			// GetEmptyIndex returning 1 shows that the cancelled slot is the first empty one
			// again.
			Assert.True(Until(host, () => fcSingleton<fcPartyManager>.Instance.GetEmptyIndex() == 1), host.Show());
		}
		host.Wait(2);
		// The refusal shows as raid system message 13, and the server party still holds Pal only
		// once.
		Assert.Contains("Raid system message 13", host.Show());
		GameParty party = host.Game.State.Parties.Find(x => x.Members.Exists(m => m.player_no == keeper.PlayerNo));
		Assert.Single(party.Members.FindAll(m => m.player_no == pal.PlayerNo));
	}

	// A new guild of the lobby's player, made through the guild list screen; its info page shows.
	static GameGuild CreateGuild(GameHost host, string name)
	{
		host.Tap("Btn_Guild");
		Step(host, "Btn_Create", "Btn_Create");
		host.Type("Name_Input", name);
		Step(host, "Btn_CreateOK", "Btn_CreateOK");
		Step(host, "PurchaseWindow", "UIG_Purchase/PurchaseWindow/Btn_Ok");
		Assert.True(host.WaitFor("GuildName_Label \"" + name + "\"", 20), host.Show());
		// Guild names are char arrays padded with '\0', so the padding is trimmed before
		// comparing.
		return host.Game.State.Guilds.Find(g => new string(g.Info.public_info.name).TrimEnd('\0') == name);
	}

	[Fact]
	public void A_master_promotes_a_member_hands_the_guild_over_and_quits_with_each_step_on_the_log_board()
	{
		using GameHost host = ConnectionTests.StartInLobby("Chief");
		GamePlayer second = AddPlayerWithHero(host, "Second");
		GameGuild guild = CreateGuild(host, "Heirs");
		// Second joins the guild on the server only. The rank screen shows it once the member list
		// loads.
		host.Game.State.JoinGuild(guild, second);
		Step(host, "GuildRank", "GuildRank");
		Step(host, "Grade_Label", "GuildInfo");
		Assert.True(host.WaitFor("Player_Label \"Second\"", 20), host.Show());
		// Each round taps the member list's second row (Second's), then its grade button and the
		// grade, confirms, and answers the box with OK. The first round makes Second an Officer
		// and the second makes Second the Guild master.
		foreach (string grade in new[] { "Btn_PartMaster", "Btn_Master" })
		{
			Assert.True(UICamera.Tap(host.Find("MemberScrollView/Grid").transform.GetChild(1).Find("ClickBG").gameObject), host.Show());
			Step(host, "Btn_Grade", "Btn_Grade");
			Step(host, grade, grade);
			host.Tap("Btn_Confirm");
			Step(host, "Btn_Cancel", "Btn_OK");
		}
		Assert.True(Until(host, () => guild.MasterNo == second.PlayerNo), host.Show());
		host.Tap("Btn_OK");
		Assert.True(host.WaitFor("Master_Label \"Second\"", 20), host.Show());
		// After the handover, Chief's guild page no longer offers the options button.
		Assert.DoesNotContain("Btn_Option", host.Show());

		host.Tap("Btn_Home");
		Step(host, "Btn_Chat", "Btn_Chat");
		// The chat board's log must show both grade changes, in Chief's name.
		Assert.True(host.WaitFor("Chief made Second Officer.", 20), host.Show());
		Assert.Contains("Chief made Second Guild master.", host.Show());
		host.Tap("Btn_Close");
		Step(host, "Btn_Guild", "Btn_Guild");
		Step(host, "Btn_Quit", "Btn_Quit");
		Step(host, "Btn_Cancel", "Btn_OK");
		// After Chief quits, the screen must be the main lobby, only Second remains a member, and
		// the web log holds Chief's removal cast.
		Assert.True(Until(host, () => host.Game.State.FindPlayer("Chief").GuildNo == 0), host.Show());
		host.Wait(1);
		Assert.Equal((int)fcE_UI_TYPE.M_Main, fcSingleton<fcUIManager>.Instance.m_iCurUIType);
		Assert.Equal(new[] { second.PlayerNo }, guild.Members);
		Assert.Contains(host.Web.State.GuildLogs, x => x.PlayerName == "Chief" && x.LogType == (short)fcE_COMMUNITY_CAST_TYPE.CAST_REMOVE_GUILD_MEMBER);
	}

	[Fact]
	public void A_leader_levels_the_guild_up_with_its_points_and_draws_a_new_crest()
	{
		using GameHost host = ConnectionTests.StartInLobby("Crafter");
		GameGuild guild = CreateGuild(host, "Smiths");
		// 1500 points on the server. The level-up leaves 500, so level 2 costs 1000.
		guild.Info.public_info.point = 1500;
		Step(host, "Btn_LevelUp", "Btn_LevelUp");
		Assert.True(host.WaitFor("Level_Label \"2\"", 20), host.Show());
		Assert.Equal(500, fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info.public_info.point);

		// The crest is reset to four zero layers. Each of three rounds picks the first icon and
		// saves, so the first three layers become 1 and the fourth stays 0.
		guild.Info.public_info.symbol.symbol = new short[4];
		host.Tap("Btn_Option");
		Step(host, "Btn_More", "Btn_More");
		for (int layer = 0; layer < 3; layer++)
		{
			Assert.True(host.Tap("UIM_Guild_Icon_Item/Icon"), host.Show());
			host.Tap("UIM_Guild_Icon/Btn_Save");
		}
		Step(host, "Option", "Option/Btn_Save");
		// The wait keys on the third layer, the last one set, before the whole crest is compared.
		Assert.True(Until(host, () => guild.Info.public_info.symbol.symbol[2] == 1), host.Show());
		Assert.Equal(new short[] { 1, 1, 1, 0 }, guild.Info.public_info.symbol.symbol);
	}

	[Fact]
	public void A_members_cleared_mission_earns_its_guild_the_missions_guild_points_counted_for_the_member()
	{
		using GameHost host = ConnectionTests.StartInLobby("Earner");
		GameGuild guild = CreateGuild(host, "Earners");
		host.Tap("Btn_Home");
		BattleTests.EnterStage1(host);
		host.Game.State.HeroDamage = 100;
		host.Tap("NormalAttack");
		// A cleared stage 1 mission gives the guild 300 points. The points show in the battle
		// result and on the server.
		Assert.True(host.WaitFor("Value_GuildPoint \"300\"", 20), host.Show());
		Assert.Equal(300, guild.Info.public_info.point);
		// The result's buttons answer once its rewards have flown in.
		Assert.True(Until(host, () => host.Tap("Type_3/BTN_Main") && false || host.WaitFor("Btn_Guild", 2)), host.Show());
		Step(host, "Btn_Guild", "Btn_Guild");
		Step(host, "Point_Label \"300\"", "GuildRank");
		Assert.True(host.WaitFor("Rank_Label \"Th 1\"", 20), host.Show());
		Assert.Contains("Point_Label \"300\"", host.Show());
	}

	// The queued guild is another host's on the test's servers: each side's kill (both heroes fight on auto) shows on both boards.
	[Fact]
	public void A_guild_asks_for_a_match_map_is_matched_with_a_queued_guild_and_enters_its_battle_when_its_time_comes_where_each_sides_kill_counts_on_both_boards()
	{
		using GameHost host = ConnectionTests.StartInLobby("Captain");
		GameGuild guild = CreateGuild(host, "Lions");
		// A login past the tutorial connects the guild's chat.
		Reconnect(host);
		ChatReady(host);
		System.Text.StringBuilder output = new System.Text.StringBuilder();
		using System.Diagnostics.Process second = SettingsTests.SecondPlayerInLobby(host, "Foe", output);
		// Foe's script creates the guild Tigers and asks for a match on the guild dungeon's first
		// map.
		second.StandardInput.Write("tap Btn_Guild\nwait 3\ntap Btn_Create\nwait 1\ntype Name_Input Tigers\ntap Btn_CreateOK\nwait 1\ntap UIG_Purchase/PurchaseWindow/Btn_Ok\nwait 3\n"
			+ "tap Btn_Home\nwait 2\ntap StartButton\nwait 2\ntap GuildDungeon\nwait 2\ntap UIM_Mission_Item\nwait 2\ntap Map_1\nwait 1\ntap EnterWindow/Btn_Request\n");
		GameGuild rival = null;
		// The lambda stores the first guild queued on continent 1 in "rival" as a side effect, so
		// "rival" holds it after the wait.
		Func<bool> queued = () => (rival = host.Game.State.Guilds.Find(g => g.WarContinent == 1)) != null;
		// A second Until gives Foe's script a second full wait when the first one runs out.
		Assert.True(Until(host, queued) || Until(host, queued), output.ToString());
		// No hour picked (time key 0): the battle starts the match's wait after it is made.
		host.Game.State.GuildMatchWaitTime = 4;
		Step(host, "StartButton", "StartButton");
		Step(host, "GuildDungeon", "GuildDungeon");
		Step(host, "Label \"Guild Tower\"", "UIM_Mission_Item");
		Step(host, "Map_1", "Map_1");
		host.Tap("EnterWindow/Btn_Request");
		Assert.True(host.WaitFor("WaitGame", 20), host.Show());
		// Captain's request is matched with the queued rival, but the battle has not begun yet.
		Assert.Same(rival, guild.WarOpponent);
		Assert.False(guild.WarBattle);
		host.Tap("MemberList_Btn");
		Assert.True(host.WaitFor("Name_Label \"Captain\"", 20), host.Show());
		Assert.True(host.WaitFor("Fame_Label \"1\"", 5), host.Show());

		// The start is cast to the guild: the match screen turns to its entry.
		Assert.True(host.WaitFor("Guild match message start", 20), host.Show());
		Assert.True(host.WaitFor("EnterGame", 20), host.Show());
		Assert.True(rival.WarBattle);
		host.Tap("Btn_Home");
		Step(host, "Btn_GuildMatch", "Btn_GuildMatch");
		Assert.True(host.WaitFor("EnterGame", 20), host.Show());
		// The reward window lists 300 coins.
		host.Tap("Reward_Btn");
		Assert.True(host.WaitFor("Coin_Count_Label \"300\"", 20), host.Show());
		host.Tap("RewardWindow/Btn_back");
		Step(host, "EnterMission_Btn", "EnterMission_Btn");
		Step(host, "Btn_PopupOK", "Btn_PopupOK");
		Assert.True(host.WaitFor("UIB_Battle", 20), host.Show());
		Assert.Equal(6001, fcSingleton<fcBattleManager>.Instance._mission_data._key);
		// Only Captain has entered, so the war member list holds just that player.
		Assert.Equal(new[] { host.Game.State.FindPlayer("Captain").PlayerNo }, guild.WarMembers);
		// One hit kills: the rival hits first, then the captain.
		host.Game.State.HeroDamage = 100;
		// Foe enters its battle, waits 12 seconds, touches the screen at 640, 531 and attacks.
		// With 100 damage, one hit kills.
		second.StandardInput.Write("wait 3\ntap EnterMission_Btn\nwait 1\ntap Btn_PopupOK\nwait 12\ntouch 640 531\ntap NormalAttack\n");
		// Foe's kill counts as one kill and 10 points for the enemy side on Captain's board.
		// Captain's own kill then adds 10 points to its own side.
		Assert.True(host.WaitFor("BlueGuildKill_Label \"1\"", 40), host.Show() + output);
		Assert.True(host.WaitFor("EnemyGuildPoint_Label \"10\"", 20), host.Show());
		host.Tap("NormalAttack");
		Assert.True(host.WaitFor("RedGuildKill_Label \"1\"", 20), host.Show());
		Assert.Contains("MyGuildPoint_Label \"10\"", host.Show());
		second.StandardInput.Write("wait 2\nshow\nquit\n");
		Assert.True(second.WaitForExit(60000));
		second.WaitForExit();
		// Only Foe's last screen dump is searched, so its board must show Captain's kill.
		string screen = output.ToString().Substring(output.ToString().LastIndexOf("UIRoot_Scene"));
		Assert.Contains("BlueGuildKill_Label \"1\"", screen);
		Assert.Contains("EnemyGuildPoint_Label \"10\"", screen);
	}

	[Fact]
	public void A_ranking_row_shows_its_players_guild_level_and_opens_its_profile_and_guilds_rank_by_their_members_rating()
	{
		using GameHost host = ConnectionTests.StartInLobby("Watcher");
		GamePlayer ace = AddPlayerWithHero(host, "Ace");
		// Ace's world boss points put it on the ranking. Its death match rating of 40 is what the
		// guild ranking must show as its guild's points.
		ace.WorldBossPoint = 500;
		ace.DeathMatchRating = 40;
		host.Game.State.AddGuild(ace, "Aces").Info.public_info.level = 3;
		host.Tap("Btn_Rank");
		Assert.True(host.WaitFor("GuildName_Label \"Lv 3 Aces\"", 20), host.Show());
		Step(host, "Name_Label \"Ace\"", "UIM_Ranking_Item/ClickBG");
		Step(host, "UIG_PopupList", "UIG_PopupList/Btn_Info");
		Assert.True(host.WaitFor("UIM_OtherPlayerInfo", 20), host.Show());
		Assert.Contains("\"Ace\"", host.Show());
		Assert.True(host.WaitFor("Main rank : Th 1", 20), host.Show());
		host.Tap("UIM_OtherPlayerInfo/Back");
		Assert.True(Until(host, () => host.Find("UIM_OtherPlayerInfo") == null), host.Show());
		// The death match guild ranking: guilds by their members' rating.
		Assert.True(UICamera.Tap(host.Find("Part_ScrollView/Grid").transform.GetChild(1).Find("Background").gameObject), host.Show());
		Assert.True(host.WaitFor("SubPart_Label \"Death Match Guild\"", 20), host.Show());
		UILabel tab = Array.Find(host.Find("UIM_Ranking").GetComponentsInChildren<UILabel>(), l => l.text == "Death Match Guild");
		Assert.True(UICamera.Tap(tab.transform.parent.Find("Background").gameObject), host.Show());
		Assert.True(host.WaitFor("Guild_GuildName_Label \"Lv 3 Aces\"", 20), host.Show());
		Assert.Contains("Guild_Point_Label \"Point 40\"", host.Show());
	}

	[Fact]
	public void A_raid_leader_invites_a_friend_and_a_guild_member_picked_from_the_invite_tabs()
	{
		using GameHost host = ConnectionTests.StartInLobby("Leader");
		GamePlayer pal = AddPlayerWithHero(host, "Pal"), mate = AddPlayerWithHero(host, "Mate");
		// Pal is online and made Leader's friend, while Mate joins Leader's guild, so each appears
		// on a different invite tab.
		pal.Online = true;
		GamePlayer leader = host.Game.State.FindPlayer("Leader");
		host.Game.State.AddFriend(leader, pal);
		host.Game.State.JoinGuild(host.Game.State.AddGuild(leader, "Band"), mate);
		OpenRaid(host, "Leader");
		// The friend and guild member lists load as their screens show.
		Step(host, "Btn_FriendInfo", "Btn_FriendInfo");
		Step(host, "Pal", "Btn_Home");
		Step(host, "Btn_Guild", "Btn_Guild");
		Step(host, "Player_Label \"Mate\"", "Btn_Home");
		OpenRaidInvite(host);
		// Pal is picked from the window as it first opens. For Mate, the window is reopened and
		// switched to its Guild tab. Each invite must put the guest in Leader's server party.
		foreach (GamePlayer guest in new[] { pal, mate })
		{
			if (guest == mate)
			{
				Step(host, "Btn_PartyInvite", "Btn_PartyInvite");
				Step(host, "UIM_Raid_FriendWindow", "UIM_Raid_FriendWindow/Btn_Guild");
			}
			Step(host, "Name_Label \"" + guest.Name + "\"", "UIM_Raid_FriendWindow/FriendWindow_ScrollView/Grid/UIM_Raid_FriendItem");
			// The invite button takes one tap per 2 real seconds.
			DateTime next = DateTime.Now.AddSeconds(2.1);
			Assert.True(Until(host, () => DateTime.Now > next));
			host.Tap("UIM_Raid_FriendWindow/Btn_Invite");
			Assert.True(Until(host, () => host.Game.State.Parties.Exists(x => x.Members.Exists(m => m.player_no == leader.PlayerNo) && x.Members.Exists(m => m.player_no == guest.PlayerNo))), host.Show());
		}
		Assert.True(host.WaitFor("Name_Label \"Lv.1 Mate\"", 20), host.Show());
	}

	[Fact]
	public void The_raid_map_lists_the_raids_of_the_coming_days()
	{
		using GameHost host = ConnectionTests.StartInLobby("Planner");
		OpenRaid(host, "Planner");
		Step(host, "StartButton", "StartButton");
		Step(host, "Raid world map", "Raid");
		Step(host, "BTN_RaidInfo", "BTN_RaidInfo");
		Assert.True(host.WaitFor("Step1", 20), host.Show());
		// Each child of the grid is one day's raid. The first day shows its next icon and the last
		// day does not.
		UnityEngine.Transform days = host.Find("UIM_RaidInfo/ScrollView/Grid").transform;
		Assert.True(days.childCount >= 2, host.Show());
		Assert.Contains("Label \"Dragon Lair\"", host.Show());
		Assert.True(days.GetChild(0).Find("NextIcon").gameObject.activeSelf);
		Assert.False(days.GetChild(days.childCount - 1).Find("NextIcon").gameObject.activeSelf);
	}

	// The accepted player is another host on the test's servers, on its guild list: the master's acceptance takes it to its new guild's page;
	// expelled, and once back in, its guild deleted, its lobby shows no guild.
	[Fact]
	public void A_player_whose_join_request_the_master_accepts_sees_its_guild_at_once_and_leaves_it_when_expelled_or_the_guild_is_deleted()
	{
		using GameHost host = ConnectionTests.StartInLobby("Ann");
		GameGuild guild = CreateGuild(host, "Knights");
		Step(host, "Grade_Label \"Guild master\"", "Btn_Option");
		Step(host, "Btn_Save", "Option/Btn_Accept");
		Assert.True(host.Tap("Option/Btn_Save"), host.Show());
		Assert.True(Until(host, () => guild.Info.public_info.join_info.join_type == (byte)fcE_GUILD_JOIN_TYPE.ACCEPT), host.Show());
		System.Text.StringBuilder output = new System.Text.StringBuilder();
		using System.Diagnostics.Process second = SettingsTests.SecondPlayerInLobby(host, "Bob", output);
		GamePlayer bob = host.Game.State.FindPlayer("Bob");
		// Checks whether Bob's latest screen dump contains the text, waiting until it does or the
		// wait runs out.
		Func<string, bool> shown = text => Until(host, () => SettingsTests.Printed(output, "UIRoot_Scene") && output.ToString().Substring(output.ToString().LastIndexOf("UIRoot_Scene")).Contains(text));
		// In the first round Bob is expelled. In the second, Ann quits as master, which deletes
		// the guild. Each round begins with Bob's join request.
		foreach (bool expel in new[] { true, false })
		{
			// Bob opens the guild list, asks to join, and sends the request. The server must then
			// list it under the guild's requests.
			second.StandardInput.Write("tap Btn_Guild\nwait 3\ntap Btn_Join\nwait 1\ntap RegisterWindow/Btn_Send\n");
			Assert.True(Until(host, () => guild.Requests.Contains(bob.PlayerNo)), output.ToString());
			Step(host, "Btn_Requests", "Btn_Requests");
			Step(host, "Player_Label \"Bob\"", "Btn_Accept");
			second.StandardInput.Write("wait 3\nshow\n");
			Assert.True(shown("Player_Label \"Bob\""), output.ToString());
			Assert.True(shown("GuildName_Label \"Knights\""), output.ToString());
			if (expel)
			{
				Step(host, "Btn_Members", "Btn_Members");
				Assert.True(host.WaitFor("Player_Label \"Bob\"", 20), host.Show());
				Assert.True(UICamera.Tap(host.Find("MemberScrollView/Grid").transform.GetChild(1).Find("ClickBG").gameObject), host.Show());
				Step(host, "Btn_Exile", "Btn_Exile");
			}
			else
				host.Tap("Btn_Quit");
			Step(host, "Btn_Cancel", "Btn_OK");
			// Bob goes back to the lobby and prints its screen, which must show that Bob is in no
			// guild.
			second.StandardInput.Write("wait 3\ntap Btn_Home\nwait 2\nshow\n");
			Assert.True(shown("GuildName_Label \"You are not in a guild.\""), output.ToString());
		}
		second.StandardInput.Write("quit\n");
		Assert.True(second.WaitForExit(60000));
	}
}
