/*
 * Drives login, account and web-board flows end to end: each test starts a fresh host, seeds or
 * changes the web server's WebState, taps through the client and checks the screen dump together
 * with the server-side state. StartAtServerSelect accepts the terms, StartWorld wraps the game
 * server's credential check to record the account handed over, and StartInLobby builds on both,
 * adding a Knight for the guest account first. See and Until poll frames for at most 20 real
 * seconds.
 */
using System;
using Servers;
using UnityEngine;
using Xunit;
using static TestHost;

public class WebTests
{
	static fcPlayerInfo Player => fcSingleton<fcPlayerInfo>.Instance;

	// At most 20 s of real time: downloads and servers run in real time.
	static bool See(GameHost host, string text) => Until(host, () => host.Show().Contains(text));

	static void Answer(GameHost host, string message)
	{
		Assert.True(See(host, message), host.Show());
		host.Tap("Btn_OK");
	}

	// A fresh install past the terms: the saved login type (guest) logs in by itself.
	static GameHost StartAtServerSelect(Action<WebState> setup = null)
	{
		GameHost host = TestHost.Start();
		// Setup runs before the terms are accepted, so whatever it seeds (accounts, blocks,
		// tokens, last world) is in place when the saved guest login runs.
		setup?.Invoke(host.Web.State);
		Assert.True(See(host, "Btn_TermsOK_Global"), host.Show());
		host.Tap("Check_Service");
		host.Tap("Check_Privacy");
		host.Tap("Btn_TermsOK_Global");
		Assert.True(See(host, "UISS_ServerSelect"), host.Show());
		return host;
	}

	// Taps the world and Start; the result holds the account number the load balancer is handed (CheckCredentialsReq).
	static long[] StartWorld(GameHost host)
	{
		// A one-element array lets the wrapper write the account number that the caller reads
		// after the taps; it stays 0 if the check is never called.
		long[] handed = { 0 };
		Func<long, int, bool> check = host.Game.CheckCredentials;
		host.Game.CheckCredentials = (account_no, credentials) => { handed[0] = account_no; return check(account_no, credentials); };
		host.Tap("ServerItem");
		host.Tap("StartButton");
		return handed;
	}

	static GamePlayer AddPlayer(GameHost host, long account_no, string name)
	{
		return host.Game.State.AddHero(host.Game.State.AddPlayer(account_no, name), (ushort)fcSingleton<fcDataManager>.Instance._other_data.GetPlayerCharacterKey(fcE_CHARACTER_TYPE.Knight));
	}

	// The guest's player exists already (set up with the host before the world starts): server select, then the lobby.
	static GameHost StartInLobby(string name, Action<GameHost, GamePlayer> setup = null)
	{
		GameHost host = StartAtServerSelect();
		// The player is made for the account the automatic guest login received, so entering the
		// world shows it.
		GamePlayer player = AddPlayer(host, Player.p_base_info.m_account_no, name);
		setup?.Invoke(host, player);
		StartWorld(host);
		Assert.True(See(host, "PlayerName_Label \"" + name + "\""), host.Show());
		return host;
	}

	[Fact]
	public void A_fresh_install_logs_in_as_guest_and_hands_the_chosen_world_to_the_load_balancer_unless_under_maintenance()
	{
		using GameHost host = StartAtServerSelect();
		WebState web = host.Web.State;
		Assert.Equal(eLOGIN_TYPE.GUEST, Player.p_login_type);
		// World 1 is under maintenance for two more hours; by the time the box shows, less than
		// two full hours remain, so it reads 1h 59m.
		web.SetWorldMaintenance(1, true, web.Now.AddHours(2));
		long[] handed = StartWorld(host);
		Answer(host, "It ends in 1h 59m.");
		// 0 shows the load balancer was never reached, and the next check shows the maintenance
		// box does not quit the app.
		Assert.Equal(0, handed[0]);
		Assert.False(Application.quitRequested);
		web.SetWorldMaintenance(1, false, web.Now);
		host.Tap("StartButton");
		Assert.True(Until(host, () => handed[0] == Player.p_base_info.m_account_no && handed[0] > 0));
	}

	[Fact]
	public void An_ended_block_lets_the_guest_in_a_chat_block_mutes_and_an_active_block_quits()
	{
		long account_no = 0;
		using GameHost host = StartAtServerSelect(web =>
		{
			// Logging in with this device's id on the Android device kind gives the account that
			// the automatic guest login then reuses.
			account_no = web.Login(WebState.ANDROID_DEVICE, SystemInfo.deviceUniqueIdentifier, out _);
			// A block that ended yesterday, then a chat block running from an hour ago to two
			// hours ahead.
			web.BlockAccount(account_no, BlockType.BLOCK, 1, web.Now.AddDays(-2), web.Now.AddDays(-1));
			web.BlockAccount(account_no, BlockType.CHAT_BLOCK, 1, web.Now.AddHours(-1), web.Now.AddHours(2));
		});
		Assert.InRange((Player.p_base_info.m_chat_block_time - DateTime.Now).TotalMinutes, 118, 120);
		host.Web.State.BlockAccount(account_no, BlockType.BLOCK, 1, DateTime.MinValue, host.Web.State.Now.AddHours(2));
		fcSingleton<fcGameManager>.Instance.Logout();
		Assert.True(See(host, "Btn_GuestLogin"), host.Show());
		host.Tap("Btn_GuestLogin");
		Answer(host, "Play as a guest?");
		// The doubled backslash matches a literal backslash and n in the text, not a line break.
		Answer(host, "Your account is suspended.\\nTime left 1h 59m");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void A_guest_moved_to_Facebook_keeps_its_player_exports_a_link_code_and_unlinks()
	{
		using GameHost host = StartInLobby("Mover");
		WebState web = host.Web.State;
		// Registers a token for user fay on platform 2 so the linking login below can be accepted.
		web.AddPlatformToken(2, "stand-in-token-fay", "fay");
		long guest = Player.p_base_info.m_account_no;
		host.Tap("Btn_Option");
		host.Tap("AccountLinking");
		Facebook.Unity.FB.StandInLoginUser = "fay";
		host.Tap("Btn_FacebookLogin");
		Answer(host, "Link this guest account to Facebook?");
		// Set again before the OK that completes the link, so that step also sees fay.
		Facebook.Unity.FB.StandInLoginUser = "fay";
		Answer(host, "Your guest account is now linked.");
		Assert.True(See(host, "PlayerName_Label \"Mover\""), host.Show());
		Assert.Equal(eLOGIN_TYPE.FACEBOOK, Player.p_login_type);
		// Same account number: the link moved the guest's account rather than making a new one, so
		// its player stays.
		Assert.Equal(guest, Player.p_base_info.m_account_no);

		host.Tap("Btn_Option");
		host.Tap("AccountLinking");
		host.Tap("Btn_ExportAccount");
		Assert.True(Until(host, () => web.LinkCodes.Count == 1));
		// Assert.Single also proves exactly one code was made; its key is the text the label must
		// show.
		Assert.True(See(host, "Label_Export \"" + Assert.Single(web.LinkCodes).Key + "\""), host.Show());
		host.Tap("Btn_CutOutLink");
		host.Type("UIG_InputBox", "Delete");
		host.Tap("UIG_InputBox/Btn_OK");
		Answer(host, "The account link is removed.");
		Assert.True(See(host, "Btn_GuestLogin"), host.Show());
		Assert.Equal(0, web.LinkedAccount(2, "fay"));
	}

	[Fact]
	public void A_link_code_made_by_one_account_moves_another_install_and_a_wrong_code_is_refused()
	{
		using GameHost host = StartAtServerSelect();
		WebState web = host.Web.State;
		long account_no = web.Login(2, "fay", out int credentials);
		string code = web.GenerateLinkCode(credentials, 2, "fay", 5);
		web.AddPlatformToken(4, "stand-in-token-gil", "gil");
		fcSingleton<fcGameManager>.Instance.Logout();
		Assert.True(See(host, "Btn_ImportLogin"), host.Show());
		host.Tap("Btn_ImportLogin");
		GooglePlayGames.PlayGamesPlatform.StandInLoginUser = "gil";
		host.Tap("Btn_PlatformImport");
		Assert.True(See(host, "Input_Import"), host.Show());
		host.Type("Input_Import", "WRONG");
		host.Tap("Btn_Import");
		// A code that does not exist is refused, and the install stays on the import screen for
		// another try.
		Answer(host, "Not found.(1,0)");
		host.Type("Input_Import", code.ToLower());
		host.Tap("Btn_Import");
		GooglePlayGames.PlayGamesPlatform.StandInLoginUser = "gil";
		Answer(host, "The account is linked.");
		Assert.True(See(host, "UISS_ServerSelect"), host.Show());
		Assert.Equal(eLOGIN_TYPE.PLATFORM, Player.p_login_type);
		Assert.Equal(account_no, Player.p_base_info.m_account_no);
	}

	[Fact]
	public void A_Google_login_goes_to_the_last_world_and_a_gem_purchase_ends_unpaid()
	{
		long account_no = 0;
		using GameHost host = StartAtServerSelect(web =>
		{
			web.AddPlatformToken(4, "stand-in-token-gil", "gil");
			account_no = web.Login(4, "gil", out _);
			// Last connection world 1 lets the platform login go straight to the lobby without any
			// server select taps.
			web.SetLastConnection(account_no, 1);
		});
		GamePlayer player = AddPlayer(host, account_no, "Buyer");
		fcSingleton<fcGameManager>.Instance.Logout();
		Assert.True(See(host, "Btn_PlatformLogin"), host.Show());
		GooglePlayGames.PlayGamesPlatform.StandInLoginUser = "gil";
		host.Tap("Btn_PlatformLogin");
		Assert.True(See(host, "PlayerName_Label \"Buyer\""), host.Show());

		host.Tap("Btn_CashShop");
		Assert.True(See(host, "Handful of Gems"), host.Show());
		host.Tap("UIM_Shop_Item/Btn_Purchase");
		Assert.True(See(host, "PurchaseWindow"), host.Show());
		host.Tap("PurchaseWindow/Btn_Ok");
		// FailedPurchases rising shows the server recorded the purchase as failed.
		Assert.True(Until(host, () => player.FailedPurchases > 0));
		Assert.True(Until(host, () => !host.Show().Contains("UIG_Loading")), host.Show());
		Assert.Equal(100, player.Carat);
	}

	[Fact]
	public void The_lobby_lights_a_new_notice_opens_the_board_shows_coming_events_and_replays_guild_logs()
	{
		using GameHost host = StartInLobby("Noti", (h, player) =>
		{
			WebState web = h.Web.State;
			web.AddNotice(1, 0, "Hello all");
			// Both the notice and the period windows run from a day ago to a day ahead, so event 7
			// is current; its mission gold reward of 50 shows as +50%.
			web.Events.Add(new ComingEvent { No = 7, NoticeStartTime = web.Now.AddDays(-1), NoticeEndTime = web.Now.AddDays(1), PeriodStartTime = web.Now.AddDays(-1), PeriodEndTime = web.Now.AddDays(1), Compositions = { new Composition { Type = 1, Rewards = { new Reward { Type = (short)fcE_EVENT_REWARD_TYPE.AddMissionGold, Value1 = 50 } } } } });
			web.AddGuildLog(h.Game.State.AddGuild(player, "Guildy").Info.public_info.no, 0, "Gus", (short)fcE_COMMUNITY_CAST_TYPE.CAST_CHAT, "hi guild", 0);
		});
		Assert.True(See(host, "NewNotice"), host.Show());
		host.Tap("Btn_Notice");
		Assert.EndsWith("Board/Notice/BoardList/1/0", fcSingleton<fcWebViewManager>.Instance.p_url);
		Assert.DoesNotContain("NewNotice", host.Show());
		host.Tap("Btn_Chat");
		Assert.True(See(host, "Gus[Guild]hi guild"), host.Show());
		host.Tap("Btn_Close");
		Assert.True(See(host, "Btn_Event"), host.Show());
		host.Tap("Btn_Event");
		Assert.True(See(host, "mission gold +50%"), host.Show());
	}

	[Fact]
	public void The_skill_board_pages_on_likes_and_removes_the_own_post()
	{
		using GameHost host = StartAtServerSelect();
		WebState web = host.Web.State;
		// Article 4 gets 0 for that argument, and it later comes back as the player's own post.
		for (int i = 1; i <= 25; i++)
			web.AddEvaluation((short)fcE_EVALUATION_BOARD_TYPE.Skill, 7, fcGameServiceType.LANGUAGE_TYPE.ToString(), i == 4 ? 0 : i, "P", 1, "text");
		fcBoardManager board = fcSingleton<fcBoardManager>.Instance;
		WebHandler_Board handler = fcSingleton<fcNetManager>.Instance.m_WebHandler_Board;
		handler.GetFirstBoardList(fcE_EVALUATION_BOARD_TYPE.Skill, 7, fcE_EVALUATION_BOARD_SORT_TYPE.Recent);
		// If the 25 articles number 1 to 25, the newest-first page ending at 6 holds 25 down to 6,
		// twenty articles.
		Assert.True(Until(host, () => board.p_last_article_no == 6 && board.p_my_board?.ArticleNo == 4));
		handler.GetMoreBoardList(fcE_EVALUATION_BOARD_TYPE.Skill, 7, fcE_EVALUATION_BOARD_SORT_TYPE.Recent);
		// 0 marks no further page; the list then holds only the second page, 5 down to 1.
		Assert.True(Until(host, () => board.p_last_article_no == 0));
		Assert.Equal(new long[] { 5, 4, 3, 2, 1 }, board.p_board_list.ConvertAll(e => e.ArticleNo));
		handler.BoardLike(10);
		handler.RemoveMyPost();
		// Locked on web while reading its evaluations; removing the own post leaves 24, and the
		// like counts once on article 10.
		Assert.True(Until(host, () => { lock (web) return board.p_my_board == null && web.Evaluations.Count == 24 && web.Evaluations.Find(e => e.ArticleNo == 10).LikeCount == 1; }));
	}
}
