using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["GAME_SHARED_SERVERS"] = "1";
		start.Environment["ENGINE_DATA_PATH"] = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		using Process second = Process.Start(start);
		second.StandardInput.Write("wait 15\ntap Check_Service\ntap Check_Privacy\ntap Btn_TermsOK_Global\nwait 8\nshow\nquit\n");
		string output = second.StandardOutput.ReadToEnd();
		Assert.True(second.WaitForExit(60000));
		Assert.Contains("UISS_ServerSelect", output);
		lock (host.Web.State)
			Assert.Equal(2, host.Web.State.Links.Keys.Count(k => k.Item1 == WebState.ANDROID_DEVICE));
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
}
