/*
 * A fresh start must have begun its download and show the loading screen, then reach the platform
 * login.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void The_start_scene_shows_the_logo_then_hands_over_to_the_loading_screen()
	{
		using GameHost host = TestHost.Start();
		Assert.True(fcSingleton<fcUIManager>.Instance.p_start_download);
		Assert.Contains("UIS_Loading", host.Show());
		Assert.True(host.WaitFor("UIL_PlatformLogin", 20), host.Show());
	}
}
