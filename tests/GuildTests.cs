using System;
using Servers;
using Xunit;

public class GuildTests
{
	static void Step(GameHost host, string wait_for, string tap)
	{
		Assert.True(host.WaitFor(wait_for, 20), "waiting for " + wait_for + "\n" + host.Show());
		Assert.True(host.Tap(tap), "tap " + tap + "\n" + host.Show());
	}

	static GamePlayer AddPlayerWithHero(GameHost host, string name)
	{
		return host.Game.State.AddHero(host.Game.State.AddPlayer(-1, name), 1);
	}

	[Fact]
	public void A_player_lists_searches_creates_a_guild_accepts_a_join_request_and_deletes_it()
	{
		using GameHost host = ConnectionTests.StartInLobby("Founder");
		host.Game.State.AddGuild(AddPlayerWithHero(host, "Rover"), "Rovers", 1);
		host.Game.State.AddGuild(AddPlayerWithHero(host, "Pirate"), "Pirates", 1);
		GamePlayer joiner = AddPlayerWithHero(host, "Joiner");
		host.Tap("Btn_Guild");
		Assert.True(host.WaitFor("Name_Label \"Pirates\"", 20), host.Show());
		host.Type("Search_Input", "Rov");
		host.Tap("Btn_Search");
		for (int i = 0; i < 200 && host.Show().Contains("\"Pirates\""); i++)
			host.Wait(0.1f);
		Assert.DoesNotContain("\"Pirates\"", host.Show());
		Assert.Contains("Name_Label \"Rovers\"", host.Show());

		host.Tap("Btn_Create");
		host.Type("Name_Input", "Knights");
		Step(host, "Btn_CreateOK", "Btn_CreateOK");
		Step(host, "Count_Label \"Gold 10,000\"", "UIG_Purchase/PurchaseWindow/Btn_Ok");
		Assert.True(host.WaitFor("GuildName_Label \"Knights\"", 20), host.Show());
		GameGuild guild = host.Game.State.FindGuild(host.Game.State.FindPlayer("Founder").GuildNo);
		Assert.Contains("Grade_Label \"Guild master\"", host.Show());

		lock (host.Game.State)
			guild.Requests.Add(joiner.PlayerNo);
		Step(host, "Btn_Requests", "Btn_Requests");
		Step(host, "Player_Label \"Joiner\"", "Btn_Accept");
		Assert.True(host.WaitFor("Member_Label \"2\"", 20), host.Show());
		Assert.Equal((ulong)guild.Info.public_info.no, joiner.GuildNo);

		host.Tap("Btn_Quit");
		Step(host, "Btn_Cancel", "Btn_OK");
		Assert.True(host.WaitFor("GuildName_Label \"You are not in a guild.\"", 20), host.Show());
		Assert.DoesNotContain(guild, host.Game.State.Guilds);
		Assert.Equal(0UL, joiner.GuildNo);
	}
}
