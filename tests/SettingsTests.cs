using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Servers;
using Xunit;
using static TestHost;

public class SettingsTests
{
	static fcPlayerInfo Player => fcSingleton<fcPlayerInfo>.Instance;

	// The second host runs as its own process (the engine is one game a process), a fresh install on the first's servers.
	[Fact]
	public void A_second_host_on_the_shared_servers_is_its_own_device_and_guest_account()
	{
		using GameHost host = Start();
		Step(host, "Btn_TermsOK_Global", "Check_Service");
		host.Tap("Check_Privacy");
		host.Tap("Btn_TermsOK_Global");
		Assert.True(host.WaitFor("UISS_ServerSelect", 20), host.Show());
		StringBuilder output = new StringBuilder();
		using Process second = SecondHost(Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")), output);
		second.StandardInput.Write("wait 15\ntap Check_Service\ntap Check_Privacy\ntap Btn_TermsOK_Global\nwait 8\nshow\nquit\n");
		Assert.True(second.WaitForExit(60000));
		second.WaitForExit();
		Assert.Contains("UISS_ServerSelect", output.ToString());
		lock (host.Web.State)
			Assert.Equal(2, host.Web.State.Links.Keys.Count(k => k.Item1 == WebState.ANDROID_DEVICE));
	}

	// A host process on the test's servers (GAME_SHARED_SERVERS=1) from the data folder; its printed lines gather in output.
	static Process SecondHost(string data, StringBuilder output)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["GAME_SHARED_SERVERS"] = "1";
		start.Environment["ENGINE_DATA_PATH"] = data;
		Process second = Process.Start(start);
		second.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
		second.BeginOutputReadLine();
		return second;
	}

	// A second player on the test's servers in its own lobby with chat up: a fresh install names it and, past the battle tutorial as a
	// returning player is, makes its hero; the device starts again as it would after the tutorial, so that its chat connects.
	internal static Process SecondPlayerInLobby(GameHost host, string nickname, StringBuilder output)
	{
		string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		using (Process first = SecondHost(data, new StringBuilder()))
		{
			first.StandardInput.Write("wait 15\ntap Check_Service\ntap Check_Privacy\ntap Btn_TermsOK_Global\nwait 5\ntap ServerItem\ntap StartButton\nwait 8\n"
				+ "type InputNickName " + nickname + "\ntap CreateButton\nwait 2\ntap Btn_OK\nwait 2\n");
			for (int i = 0; i < 4 && !Until(host, () => host.Game.State.FindPlayer(nickname) != null); i++)
				;
			GamePlayer player = host.Game.State.FindPlayer(nickname);
			player.Tutorials.Add(1);
			first.StandardInput.Write("tap BTN_Create\n");
			Assert.True(Until(host, () => player.HeroNo != 0));
			first.StandardInput.Write("wait 2\nquit\n");
			Assert.True(first.WaitForExit(60000));
		}
		Process second = SecondHost(data, output);
		second.StandardInput.Write("wait 25\nshow\n");
		for (int i = 0; i < 4 && !Until(host, () => Printed(output, "PlayerName_Label \"" + nickname + "\"")); i++)
			;
		Assert.True(Printed(output, "PlayerName_Label \"" + nickname + "\""), output.ToString());
		return second;
	}

	internal static bool Printed(StringBuilder output, string text)
	{
		lock (output)
			return output.ToString().Contains(text);
	}

	[Fact]
	public void The_sign_in_setting_signs_a_Google_login_in_as_its_user()
	{
		Environment.SetEnvironmentVariable("ENGINE_SIGNIN_USER", "sam");
		try
		{
			using GameHost host = Start();
			Step(host, "Btn_TermsOK_Global", "Check_Service");
			host.Tap("Check_Privacy");
			host.Tap("Btn_TermsOK_Global");
			Assert.True(host.WaitFor("UISS_ServerSelect", 20), host.Show());
			fcSingleton<fcGameManager>.Instance.Logout();
			Step(host, "Btn_PlatformLogin", "Btn_PlatformLogin");
			Assert.True(Until(host, () => Player.p_login_type == eLOGIN_TYPE.PLATFORM), host.Show());
			Assert.True(host.WaitFor("UISS_ServerSelect", 20), host.Show());
			Assert.Equal(host.Web.State.LinkedAccount(4, "sam"), Player.p_base_info.m_account_no);
		}
		finally
		{
			Environment.SetEnvironmentVariable("ENGINE_SIGNIN_USER", null);
		}
	}

	// The invited player is another host on the test's servers: its OK on the invitation takes it into the host's training zone.
	[Fact]
	public void An_invited_player_who_taps_OK_enters_the_host_s_training_zone()
	{
		using GameHost host = BattleTests.EnterTrainingZone("Coach", true);
		StringBuilder output = new StringBuilder();
		using Process second = SecondPlayerInLobby(host, "Pupil", output);
		Step(host, "BTN_Chat", "BTN_Chat");
		fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, "Pupil: hi", fcE_CHAT_SUB_TYPE.None, "Pupil", host.Game.State.FindPlayer("Pupil").PlayerNo);
		Step(host, "Pupil: hi", "UIG_ChatItem#2");
		Step(host, "UIG_Chat_PlayerSelect_Popup", "UIG_Chat_PlayerSelect_Popup/Popup_Btn_4");
		second.StandardInput.Write("wait 3\ntap UIG_BoxBase/Btn_OK\nwait 10\nshow\nquit\n");
		Assert.True(Until(host, () => fcSingleton<fcTrainingzoneManager>.Instance.p_hero_list.Count == 2), host.Show());
		Assert.True(second.WaitForExit(60000));
		second.WaitForExit();
		string screen = output.ToString().Substring(output.ToString().LastIndexOf("UIRoot_Scene"));
		Assert.Contains("UIB_Battle", screen);
		Assert.Contains("Name \"Coach\"", screen);
	}
}
