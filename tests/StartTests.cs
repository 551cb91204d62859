using Xunit;

public class StartTests
{
	[Fact]
	public void The_start_scene_shows_the_logo_then_hands_over_to_the_loading_screen()
	{
		using GameHost host = TestHost.Start();
		Assert.Contains("UIS_Logo", host.Show());
		Assert.True(host.WaitFor("UIS_Loading", 10), host.Show());
	}
}
