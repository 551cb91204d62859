using System;
using System.Diagnostics;
using Servers;
using UnityEngine;
using Xunit;

public class WebTests
{
	static fcPlayerInfo Player => fcSingleton<fcPlayerInfo>.Instance;

	// A fresh install past the terms: the saved login type (guest) logs in by itself.
	static GameHost StartAtServerSelect(Action<WebState> setup = null)
	{
		GameHost host = TestHost.Start();
		setup?.Invoke(host.Web.State);
		Assert.True(host.WaitFor("Btn_TermsOK_Global", 20), host.Show());
		host.Tap("Check_Service");
		host.Tap("Check_Privacy");
		host.Tap("Btn_TermsOK_Global");
		Assert.True(host.WaitFor("UISS_ServerSelect", 20), host.Show());
		return host;
	}

	// Records the account number the load balancer is handed (CheckCredentialsReq), then taps the world and Start.
	static long[] StartWorld(GameHost host)
	{
		long[] handed = { 0 };
		Func<long, int, bool> check = host.Game.CheckCredentials;
		host.Game.CheckCredentials = (account_no, credentials) => { handed[0] = account_no; return check(account_no, credentials); };
		host.Tap("ServerItem");
		host.Tap("StartButton");
		return handed;
	}

	static bool Until(GameHost host, Func<bool> done)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!done() && watch.Elapsed.TotalSeconds < 20)
			host.Wait(0.1f);
		return done();
	}

	static void Answer(GameHost host, string message)
	{
		Assert.True(host.WaitFor(message, 20), host.Show());
		host.Tap("Btn_OK");
	}

	[Fact]
	public void A_fresh_install_logs_in_as_guest_and_hands_the_chosen_world_to_the_load_balancer()
	{
		using GameHost host = StartAtServerSelect();
		Assert.Equal(eLOGIN_TYPE.GUEST, Player.p_login_type);
		Assert.Equal(host.Web.State.LinkedAccount(WebState.ANDROID_DEVICE, SystemInfo.deviceUniqueIdentifier), Player.p_base_info.m_account_no);
		long[] handed = StartWorld(host);
		Assert.True(Until(host, () => handed[0] != 0));
		Assert.Equal(Player.p_base_info.m_account_no, handed[0]);
		Assert.Equal(1, Player.p_world_no);
	}

	[Fact]
	public void A_world_under_maintenance_is_not_handed_over_and_the_player_stays_on_server_select()
	{
		using GameHost host = StartAtServerSelect();
		host.Web.State.SetWorldMaintenance(1, true, host.Web.State.Now.AddHours(2));
		long[] handed = StartWorld(host);
		Answer(host, "It ends in 1h 59m.");
		Assert.Equal(0, handed[0]);
		Assert.False(Application.quitRequested);
		Assert.Contains("UISS_ServerSelect", host.Show());
	}

	[Fact]
	public void An_active_block_stops_the_login_and_quits_the_game()
	{
		using GameHost host = TestHost.Start();
		WebState web = host.Web.State;
		long account_no = web.Login(WebState.ANDROID_DEVICE, SystemInfo.deviceUniqueIdentifier, out _);
		web.BlockAccount(account_no, BlockType.BLOCK, 1, web.Now.AddHours(-1), web.Now.AddHours(2));
		Assert.True(host.WaitFor("Btn_TermsOK_Global", 20), host.Show());
		host.Tap("Check_Service");
		host.Tap("Check_Privacy");
		host.Tap("Btn_TermsOK_Global");
		Answer(host, "Your account is suspended.\\nTime left 1h 59m");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void An_ended_block_lets_the_login_through_and_a_chat_block_mutes_chat_until_its_end()
	{
		using GameHost host = StartAtServerSelect(web =>
		{
			long account_no = web.Login(WebState.ANDROID_DEVICE, SystemInfo.deviceUniqueIdentifier, out _);
			web.BlockAccount(account_no, BlockType.BLOCK, 1, web.Now.AddDays(-2), web.Now.AddDays(-1));
			web.BlockAccount(account_no, BlockType.CHAT_BLOCK, 1, web.Now.AddHours(-1), web.Now.AddHours(2));
		});
		Assert.InRange((Player.p_base_info.m_chat_block_time - DateTime.Now).TotalMinutes, 118, 120);
	}

	[Fact]
	public void A_guest_moved_to_Facebook_logs_in_with_it_makes_a_link_code_and_unlinks()
	{
		using GameHost host = StartAtServerSelect();
		WebState web = host.Web.State;
		long guest = Player.p_base_info.m_account_no;
		web.AddPlatformToken(2, "stand-in-token-fay", "fay");
		Facebook.Unity.FB.StandInLoginUser = "fay";
		fcFacebook.p_facebook.Login_Guest2Facebook();
		Facebook.Unity.FB.StandInLoginUser = "fay";
		Answer(host, "Your guest account is now linked.");
		Assert.True(host.WaitFor("UISS_ServerSelect", 20), host.Show());
		Assert.Equal(eLOGIN_TYPE.FACEBOOK, Player.p_login_type);
		Assert.Equal(guest, Player.p_base_info.m_account_no);
		Assert.Equal(0, web.LinkedAccount(WebState.ANDROID_DEVICE, SystemInfo.deviceUniqueIdentifier));

		fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.Auth_GenerateLinkCode();
		Assert.True(Until(host, () => web.LinkCodes.Count > 0));
		Assert.Equal(guest, Assert.Single(web.LinkCodes).Value.AccountNo);

		fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.Auth_UnlinkAuthentication();
		Answer(host, "The account link is removed.");
		Assert.True(host.WaitFor("Btn_GuestLogin", 20), host.Show());
		Assert.Equal(0, web.LinkedAccount(2, "fay"));
	}

	[Fact]
	public void A_link_code_made_by_one_account_moves_another_install_to_it_and_a_wrong_code_is_refused()
	{
		using GameHost host = StartAtServerSelect();
		WebState web = host.Web.State;
		long account_no = web.Login(2, "fay", out int credentials);
		string code = web.GenerateLinkCode(credentials, 2, "fay", 5);
		fcSingleton<fcGameManager>.Instance.Logout();
		Assert.True(host.WaitFor("Btn_ImportLogin", 20), host.Show());
		host.Tap("Btn_ImportLogin");
		web.AddPlatformToken(4, "stand-in-token-gil", "gil");
		GooglePlayGames.PlayGamesPlatform.StandInLoginUser = "gil";
		host.Tap("Btn_PlatformImport");
		Assert.True(host.WaitFor("Input_Import", 20), host.Show());
		host.Type("Input_Import", "WRONG");
		host.Tap("Btn_Import");
		Answer(host, "Not found.(1,0)");
		host.Type("Input_Import", code.ToLower());
		host.Tap("Btn_Import");
		GooglePlayGames.PlayGamesPlatform.StandInLoginUser = "gil";
		Answer(host, "The account is linked.");
		Assert.True(host.WaitFor("UISS_ServerSelect", 20), host.Show());
		Assert.Equal(eLOGIN_TYPE.PLATFORM, Player.p_login_type);
		Assert.Equal(account_no, Player.p_base_info.m_account_no);
	}

	[Fact]
	public void The_skill_board_pages_on_after_the_last_post_likes_and_removes_the_own_post()
	{
		using GameHost host = StartAtServerSelect();
		WebState web = host.Web.State;
		for (int i = 1; i <= 25; i++)
			web.AddEvaluation((short)fcE_EVALUATION_BOARD_TYPE.Skill, 7, fcGameServiceType.LANGUAGE_TYPE.ToString(), i == 4 ? 0 : i, "P", 1, "text");
		fcBoardManager board = fcSingleton<fcBoardManager>.Instance;
		WebHandler_Board handler = fcSingleton<fcNetManager>.Instance.m_WebHandler_Board;
		handler.GetFirstBoardList(fcE_EVALUATION_BOARD_TYPE.Skill, 7, fcE_EVALUATION_BOARD_SORT_TYPE.Recent);
		Assert.True(Until(host, () => board.p_last_article_no == 6 && board.p_my_board.ArticleNo == 4));
		handler.GetMoreBoardList(fcE_EVALUATION_BOARD_TYPE.Skill, 7, fcE_EVALUATION_BOARD_SORT_TYPE.Recent);
		Assert.True(Until(host, () => board.p_last_article_no == 0));
		Assert.Equal(new long[] { 5, 4, 3, 2, 1 }, board.p_board_list.ConvertAll(e => e.ArticleNo));
		handler.BoardLike(10);
		handler.RemoveMyPost();
		Assert.True(Until(host, () => { lock (web) return board.p_my_board == null && web.Evaluations.Count == 24 && web.Evaluations.Find(e => e.ArticleNo == 10).LikeCount == 1; }));
	}

	[Fact]
	public void Buy()
	{
		long account_no = 0;
		using GameHost host = StartAtServerSelect(web =>
		{
			web.AddPlatformToken(4, "stand-in-token-gil", "gil");
			account_no = web.Login(4, "gil", out _);
			web.SetLastConnection(account_no, 1);
		});
		GamePlayer p = host.Game.State.AddHero(host.Game.State.AddPlayer(account_no, "Buyer"), (ushort)fcSingleton<fcDataManager>.Instance._other_data.GetPlayerCharacterKey(fcE_CHARACTER_TYPE.Knight));
		fcSingleton<fcGameManager>.Instance.Logout();
		GooglePlayGames.PlayGamesPlatform.StandInLoginUser = "gil";
		Assert.True(host.WaitFor("Btn_PlatformLogin", 20), host.Show());
		host.Tap("Btn_PlatformLogin");
		Assert.True(host.WaitFor("PlayerName_Label \"Buyer\"", 20), host.Show());
		host.Tap("Btn_CashShop");
		Assert.True(host.WaitFor("Handful of Gems", 20), host.Show());
		host.Tap("UIM_Shop_Item/Btn_Purchase");
		host.Wait(1);
		Console.Error.WriteLine("JW1 " + host.Show() + string.Join("\n", Engine.Errors));
	}
}
