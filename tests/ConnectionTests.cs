/*
 * End-to-end tests that drive the client through a TestHost from first launch to the lobby and
 * check the results against the game-server state in host.Game.State. See and Step are the
 * building blocks: each test names a control or text it expects on screen and then taps by name.
 * StartInLobby and ToNickName are public static so other test classes can reuse the same path to
 * the lobby; each test then changes server state, such as a taken nickname or zero stamina, before
 * acting.
 */
using System;
using Servers;
using Xunit;
using static TestHost;

public class ConnectionTests
{
	static void See(GameHost host, string text)
	{
		// Polls WaitFor until it reports the text or 20 seconds of wall-clock time pass.
		// Afterwards the screen is checked once more, so a timeout fails with the current screen
		// dump and any engine errors in the message.
		DateTime end = DateTime.Now.AddSeconds(20);
		while (!host.WaitFor(text, 1) && DateTime.Now < end)
		{
		}
		Assert.True(host.Show().Contains(text), "waiting for " + text + "\n" + host.Show() + string.Join("\n", UnityEngine.Engine.Errors));
	}

	static void Step(GameHost host, string wait_for, string tap)
	{
		See(host, wait_for);
		// Tap returns false when the named control cannot be tapped, and the assert then fails
		// with the screen dump.
		Assert.True(host.Tap(tap), "tap " + tap + "\n" + host.Show());
	}

	// Guest login (terms), world 1, and the game server's answer for an account with no player: the nickname screen.
	public static void ToNickName(GameHost host)
	{
		Step(host, "Btn_TermsOK_Global", "Check_Service");
		host.Tap("Check_Privacy");
		host.Tap("Btn_TermsOK_Global");
		Step(host, "ServerItem", "ServerItem");
		host.Tap("StartButton");
		See(host, "InputNickName");
	}

	/// <summary>A fresh install taken through the host to the lobby (M_Main): guest login, world 1, a new player with this nickname and a Knight.</summary>
	public static GameHost StartInLobby(string nickname)
	{
		GameHost host = TestHost.Start();
		// If any step fails, the host is disposed before rethrowing, because the caller never
		// receives it. The bare throw keeps the original exception and its stack.
		try
		{
			ToNickName(host);
			host.Type("InputNickName", nickname);
			host.Tap("CreateButton");
			Step(host, "Btn_Cancel", "Btn_OK");
			See(host, "BTN_Create");
			// Past the battle tutorial, as a returning player is (a new player's first hero is sent into it: TutorialTests).
			host.Game.State.FindPlayer(nickname).Tutorials.Add(1);
			host.Tap("BTN_Create");
			See(host, "PlayerName_Label \"" + nickname + "\"");
			return host;
		}
		catch
		{
			host.Dispose();
			throw;
		}
	}

	[Fact]
	public void A_new_player_names_itself_creates_a_hero_and_reaches_the_lobby()
	{
		using GameHost host = StartInLobby("Newcomer");
		Assert.Contains("UIM_Main", host.Show());
		GamePlayer player = host.Game.State.FindPlayer("Newcomer");
		Assert.Equal(player.PlayerNo, fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no);
		Assert.Equal(player.HeroKey, (ushort)fcSingleton<fcDataManager>.Instance._other_data.GetPlayerCharacterKey(fcE_CHARACTER_TYPE.Knight));
		host.Wait(10);
		Assert.True(fcSingleton<fcNetManager>.Instance.IsConnected(), host.Show());
		Assert.Empty(UnityEngine.Engine.Errors);
	}

	[Fact]
	public void A_short_or_taken_nickname_is_refused_and_a_recommended_player_starts_with_the_reward()
	{
		using GameHost host = TestHost.Start();
		// A player named Taken exists before the client starts, so the later attempt to use that
		// nickname hits the server's refusal.
		host.Game.State.AddPlayer(-1, "Taken");
		ToNickName(host);
		host.Tap("CreateButton");
		Step(host, "The name needs at least 2 letters.", "Btn_OK");
		host.Type("InputNickName", "Taken");
		host.Tap("CreateButton");
		Step(host, "Btn_Cancel", "Btn_OK");
		See(host, "That nickname is already taken.");
		Assert.Contains("UIM_NickName", host.Show());
		// The refused attempts, the short name and the taken one, must not have created a player;
		// the only one is the pre-added Taken.
		Assert.Single(host.Game.State.Players);
		host.Tap("Btn_OK");
		host.Type("InputNickName", "Fresh");
		host.Type("InputRecommandName", "Taken");
		host.Tap("CreateButton");
		Step(host, "recommended by Taken", "Btn_OK");
		See(host, "BTN_Create");
		Assert.Equal(150, host.Game.State.FindPlayer("Fresh").Carat);
	}

	[Fact]
	public void A_dropped_game_connection_is_reconnected_and_the_chat_comes_up()
	{
		using GameHost host = StartInLobby("Dropped");
		// Reaching the lobby alone does not bring up the chat connection; it is expected only
		// after Reconnect.
		Assert.False(fcSingleton<fcNetManager>.Instance.IsConnected_chat());
		host.Game.State.FindPlayer("Dropped").Tutorials.Add(1);
		Reconnect(host);
		Assert.True(Until(host, () => fcSingleton<fcPlayerInfo>.Instance.p_chat_channel.Length > 0), host.Show());
		Assert.True(fcSingleton<fcNetManager>.Instance.IsConnected_chat());
		Assert.True(fcSingleton<fcNetManager>.Instance.IsConnected());
		Assert.Contains("PlayerName_Label \"Dropped\"", host.Show());
	}

	[Fact]
	public void A_battle_start_the_server_refuses_shows_its_Nak_and_goes_back_to_the_lobby()
	{
		using GameHost host = StartInLobby("NoStamina");
		// With zero stamina the server refuses the battle start. The final asserts check that the
		// client returns to the lobby without entering battle and that stamina is left unchanged.
		host.Game.State.FindPlayer("NoStamina").Stamina = 0;
		Step(host, "StartButton", "StartButton");
		Step(host, "Enter_Stage1", "Enter_Stage1");
		Step(host, "Forest Edge", "UIM_Mission_Item");
		Step(host, "Enter mission message", "OKButton");
		Step(host, "UI_SelectSkill", "UI_SelectSkill/Btn_OK");
		Step(host, "Request failed (start battle error).", "Btn_OK");
		See(host, "UIM_Main");
		Assert.DoesNotContain("NormalAttack", host.Show());
		Assert.Equal(0, host.Game.State.FindPlayer("NoStamina").Stamina);
	}
}
