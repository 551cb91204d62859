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

	// Waits in real time (the servers and the chat link answer in real time), at most 20 seconds.
	static bool Until(GameHost host, Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(20);
		while (!done() && DateTime.Now < end)
			host.Wait(0.1f);
		return done();
	}

	static GamePlayer AddPlayerWithHero(GameHost host, string name)
	{
		return host.Game.State.AddHero(host.Game.State.AddPlayer(-1, name), 1);
	}

	[Fact]
	public void A_founder_creates_a_guild_accepts_a_member_sets_its_options_notice_and_skills_and_deletes_it()
	{
		using GameHost host = ConnectionTests.StartInLobby("Founder");
		host.Game.State.AddGuild(AddPlayerWithHero(host, "Rover"), "Rovers", 1);
		host.Game.State.AddGuild(AddPlayerWithHero(host, "Pirate"), "Pirates", 1);
		GamePlayer joiner = AddPlayerWithHero(host, "Joiner");
		host.Tap("Btn_Guild");
		Assert.True(host.WaitFor("Name_Label \"Pirates\"", 20), host.Show());
		host.Type("Search_Input", "Rov");
		host.Tap("Btn_Search");
		Assert.True(Until(host, () => !host.Show().Contains("\"Pirates\"")), host.Show());
		Assert.Contains("Name_Label \"Rovers\"", host.Show());

		host.Tap("Btn_Create");
		host.Type("Name_Input", "Knights");
		Step(host, "Btn_CreateOK", "Btn_CreateOK");
		Step(host, "Count_Label \"Gold 10,000\"", "UIG_Purchase/PurchaseWindow/Btn_Ok");
		Assert.True(host.WaitFor("GuildName_Label \"Knights\"", 20), host.Show());
		GameGuild guild = host.Game.State.FindGuild(host.Game.State.FindPlayer("Founder").GuildNo);
		Assert.True(host.WaitFor("Grade_Label \"Guild master\"", 20), host.Show());

		host.Tap("Btn_Option");
		host.Tap("Option/Btn_Accept");
		host.Tap("Option/Btn_Save");
		Assert.True(Until(host, () => guild.Info.public_info.join_info.join_type == (byte)fcE_GUILD_JOIN_TYPE.ACCEPT), host.Show());
		Assert.True(Until(host, () => host.Find("Option") == null), host.Show());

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

		guild.Info.public_info.point = 600;
		Step(host, "GuildSkill", "GuildSkill");
		Step(host, "Name_Label \"Guild Might\"", "LevelUp_1");
		Assert.True(host.WaitFor("Point_Label \"100\"", 20), host.Show());
		Assert.Equal((ushort)1, guild.Skills[1]);
		Step(host, "GuildRank", "GuildRank");
		Assert.True(host.WaitFor("Grade_Label \"Member\"", 20), host.Show());
		Assert.Contains("Player_Label \"Joiner\"", host.Show());
		Assert.True(host.Tap("GuildInfo"), host.Show());

		host.Tap("Btn_Quit");
		Step(host, "Btn_Cancel", "Btn_OK");
		Assert.True(host.WaitFor("GuildName_Label \"You are not in a guild.\"", 20), host.Show());
		Assert.DoesNotContain(guild, host.Game.State.Guilds);
		Assert.Equal(0UL, joiner.GuildNo);
	}
	[Fact]
	public void A_raid_party_is_made_by_invitation_searches_and_cancels_then_starts_its_battle()
	{
		using GameHost host = ConnectionTests.StartInLobby("Raider");
		GamePlayer raider = host.Game.State.FindPlayer("Raider");
		raider.Records.Add(new BattleRecordInfo { stage = 3, mission = 10, grade = 3 });
		raider.Tutorials.Add(1);
		GamePlayer buddy = AddPlayerWithHero(host, "Buddy");
		host.Game.Stop();
		host.Game.Start();
		Step(host, "Reconnecting to the server", "Btn_OK");
		Assert.True(Until(host, () => fcSingleton<fcNetManager>.Instance.IsConnected_chat()), host.Show());
		Step(host, "StartButton", "StartButton");
		Step(host, "Raid world map", "Raid");
		Step(host, "Label \"Dragon Lair\"", "UIM_Mission_Item");
		Step(host, "OKButton", "OKButton");
		Step(host, "Btn_PartyInvite", "Btn_PartyInvite");
		Assert.True(host.WaitFor("UIM_Raid_FriendWindow", 20), host.Show());
		host.Type("UIM_Raid_FriendWindow/Input", "Buddy");
		// The invite button takes one tap per 2 real seconds, counted from the start.
		Assert.True(Until(host, () => UnityEngine.Time.realtimeSinceStartup > 2f));
		host.Tap("UIM_Raid_FriendWindow/Btn_Invite");
		Assert.True(Until(host, () => host.Show().Contains("Name_Label \"Lv.1 Buddy\"")), host.Show());
		GameParty party = host.Game.State.Parties.Find(x => x.Members.Exists(m => m.player_no == raider.PlayerNo));
		Assert.True(party.Members.Exists(m => m.player_no == buddy.PlayerNo));
		Assert.Contains("Name_Label \"Lv.1 Raider\"", host.Show());
		Assert.NotNull(host.Find("Raid_PlayerList/Grid/UIM_Party_PlayerItem/Ready"));
		Step(host, "Btn_Start", "Btn_Start");
		Step(host, "UIG_SelectSkill", "UIG_SelectSkill/UI_SelectSkill/Btn_OK");
		Step(host, "UIG_Party_Loading", "UIG_Party_Loading/Base/BG/Btn_Cancel");
		Assert.True(Until(host, () => host.Find("UIG_Party_Loading/Base") == null), host.Show());

		host.Tap("AutoToggle_Off");
		Step(host, "Btn_Start", "Btn_Start");
		Step(host, "UIG_SelectSkill", "UIG_SelectSkill/UI_SelectSkill/Btn_OK");
		Step(host, "UIG_BoxBase", "UIG_BoxBase/Btn_OK");
		Assert.True(host.WaitFor("UIB_Battle", 20), host.Show());
		Assert.Equal(10001, fcSingleton<fcBattleManager>.Instance._mission_data._key);
	}
}
