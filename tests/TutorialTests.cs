using System;
using Servers;
using Xunit;
using static TestHost;

public class TutorialTests
{
	// Taps the tutorial's copy of a screen object once its step has put it up.
	static void TapFocus(GameHost host, string name, string tutorial = "UITutorial_Select_Mission")
	{
		string path = tutorial + "/Step/" + name;
		for (int i = 0; i < 200 && host.Find(path) == null; i++)
			host.Wait(0.1f);
		Assert.True(host.Tap(path), "tap " + path + "\n" + host.Show());
	}

	[Fact]
	public void Tutorials_start_on_their_screens_advance_by_taps_and_are_completed_once()
	{
		using GameHost host = ConnectionTests.StartInLobby("Pupil");
		GamePlayer player = host.Game.State.FindPlayer("Pupil");
		host.Wait(2);
		Assert.False(fcSingleton<fcTutorialManager>.Instance.p_is_running, host.Show());
		// The battle tutorial's end, which the client learns from the server's answer (StartInLobby passed it in the stand-in's state only).
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_TutorialCompleteReq(1);
		host.Tap("Btn_Hero");
		Step(host, "Btn_Skill", "Btn_Skill");
		Step(host, "Talk_Label \"Tutorial 2 step1\"", "UIG_TalkBox/BG");
		Assert.True(host.Tap("UITutorial_Equip_Skill_Stone/Btn_Skip"), host.Show());
		Assert.True(host.WaitFor("UIM_HeroInfo_Scene_SkillStone", 20), host.Show());
		host.Tap("Btn_Home");
		Step(host, "Talk_Label \"Tutorial 3 step1 1\"", "UIG_TalkBox/BG");
		TapFocus(host, "StartButton");
		TapFocus(host, "Enter_Stage1");
		TapFocus(host, "MissionItem");
		for (int i = 0; i < 200 && host.Find("UITutorial_Select_Mission/Step/OKButton") == null; i++)
			host.Wait(0.1f);
		Assert.Contains("UI_Confirm", host.Show());
		Assert.True(host.Tap("UITutorial_Select_Mission/Btn_Skip"), host.Show());
		Until(host, () => player.Tutorials.Contains(3));
		Assert.Equal(new uint[] { 1, 2, 3 }, player.Tutorials.ToArray());
		Assert.DoesNotContain("UITutorial_Select_Mission", host.Show());
		host.Tap("Btn_Home");
		Assert.True(host.WaitFor("UIM_Main", 20), host.Show());
		host.Wait(3);
		Assert.False(fcSingleton<fcTutorialManager>.Instance.p_is_running, host.Show());
	}

	[Fact]
	public void A_new_knight_wears_its_start_equipment_and_its_start_skill_stones_carry_tutorials_2_and_3_to_their_end()
	{
		using GameHost host = ConnectionTests.StartInLobby("Squire");
		GamePlayer player = host.Game.State.FindPlayer("Squire");
		Assert.Equal(new[] { 1001, 1002, 1003, 1004 }, player.Skills.ConvertAll(x => x.skill_key).ToArray());
		Assert.Equal(new[] { fcE_ITEM_EQUIP_TYPE.Weapon, fcE_ITEM_EQUIP_TYPE.SubWeapon, fcE_ITEM_EQUIP_TYPE.Helmet, fcE_ITEM_EQUIP_TYPE.Chest },
			player.Items.ConvertAll(x => (fcE_ITEM_EQUIP_TYPE)x.position).ToArray());
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_TutorialCompleteReq(1);
		host.Tap("Btn_Hero");
		Step(host, "Btn_Skill", "Btn_Skill");
		Step(host, "Talk_Label \"Tutorial 2 step1\"", "UIG_TalkBox/BG");
		// Tutorial 2 shows each of the four stones and ends with the fourth.
		Assert.True(host.WaitFor("SkillNameLabel \"Whirlwind\"", 20), host.Show());
		for (int i = 0; i < 4; i++)
		{
			Step(host, "UIG_RewardPopup", "UIG_RewardPopup/Btn_OK");
			host.Wait(0.5f);
		}
		Assert.True(Until(host, () => player.Tutorials.Contains(2)), host.Show());

		// Tutorial 3 puts the four stones into the deck and starts the first mission.
		host.Tap("Btn_Home");
		Step(host, "Talk_Label \"Tutorial 3 step1 1\"", "UIG_TalkBox/BG");
		foreach (string name in new[] { "StartButton", "Enter_Stage1", "MissionItem", "OKButton" })
			TapFocus(host, name);
		Step(host, "Talk_Label \"Tutorial 3 step5 1\"", "UIG_TalkBox/BG");
		for (int i = 0; i < 4; i++)
		{
			TapFocus(host, "SkillItem" + (i + 1));
			TapFocus(host, "Skill_" + i);
		}
		TapFocus(host, "Btn_OK");
		Assert.True(Until(host, () => player.Tutorials.Contains(3)), host.Show());
		Assert.True(host.WaitFor("NormalAttack", 30), host.Show());
		Assert.Empty(UnityEngine.Engine.Errors);
	}

	[Fact]
	public void Completions_the_server_lists_at_login_are_not_shown_again()
	{
		using GameHost host = ConnectionTests.StartInLobby("Veteran");
		GamePlayer player = host.Game.State.FindPlayer("Veteran");
		player.Tutorials.AddRange(new uint[] { 1, 2 });
		Reconnect(host);
		Step(host, "Talk_Label \"Tutorial 3 step1 1\"", "UITutorial_Select_Mission/Btn_Skip");
		Until(host, () => player.Tutorials.Contains(3));
		Assert.Contains(3u, player.Tutorials);

		Reconnect(host);
		host.Wait(5);
		Assert.True(fcSingleton<fcTutorialManager>.Instance.IsComplete(3));
		Assert.False(fcSingleton<fcTutorialManager>.Instance.p_is_running, host.Show());
		Assert.DoesNotContain("UITutorial_", host.Show());
	}

	// A new player's first hero of the class, sent into the battle tutorial, walks and taps the first skill the tutorial points at.
	static GameHost TutorialSkill1(string nickname, string hero_class)
	{
		GameHost host = TestHost.Start();
		ConnectionTests.ToNickName(host);
		host.Type("InputNickName", nickname);
		host.Tap("CreateButton");
		Step(host, "Btn_Cancel", "Btn_OK");
		Step(host, "BTN_Create", hero_class);
		Step(host, "BTN_Create", "BTN_Create");
		Step(host, "Talk_Label \"Tutorial 1 1 m\"", "UIG_TalkBox/BG");
		Step(host, "GuideDesc \"Select move type\"", "Btn_Touch");
		Assert.True(host.Tap("UITutorial_Battle/Step1_Target"), host.Show());
		Step(host, "Talk_Label \"Tutorial 1 step2 1\"", "UIG_TalkBox/BG");
		TapFocus(host, "Skill1", "UITutorial_Battle");
		return host;
	}

	[Fact]
	public void A_new_hero_is_sent_into_the_battle_tutorial_and_a_returning_player_is_not()
	{
		using GameHost host = TutorialSkill1("Recruit", "Knight");
		Step(host, "Talk_Label \"Tutorial 1 step3 1\"", "UIG_TalkBox/BG");
		TapFocus(host, "Skill2", "UITutorial_Battle");
		Assert.True(host.Tap("UITutorial_Battle/Step3_Target"), host.Show());
		Step(host, "Talk_Label \"Tutorial 1 step4 1\"", "UIG_TalkBox/BG");
		TapFocus(host, "Skill3", "UITutorial_Battle");
		Step(host, "Talk_Label \"Tutorial 1 step4 2\"", "UIG_TalkBox/BG");
		TapFocus(host, "BTN_Auto", "UITutorial_Battle");
		// On auto the map's boss enters, and the hero falls to it once its talk is read; the tutorial finishes the battle.
		GamePlayer player = host.Game.State.FindPlayer("Recruit");
		Step(host, "Talk_Label \"Tutorial 1 step4 3\"", "UIG_TalkBox/BG");
		Assert.Empty(player.Tutorials);
		Assert.True(host.WaitFor("UIM_Main", 30), host.Show());
		Assert.Equal(new uint[] { 1 }, player.Tutorials.ToArray());
		Assert.False(fcSingleton<fcTutorialManager>.Instance.p_is_running, host.Show());

		Assert.DoesNotContain("UIG_FadeInOut", host.Show());

		// A login after it (the game server restarted) goes to the lobby, not into the tutorial battle again.
		Reconnect(host);
		host.Wait(3);
		Assert.Contains("UIM_Main", host.Show());
		Assert.DoesNotContain("UITutorial_", host.Show());
		Assert.Equal(new uint[] { 1 }, player.Tutorials.ToArray());
	}

	// The tutorial's first skill fires at once (each class's TutorialSkillKey is a Target skill): the Wizard's fells the goblin too.
	[Fact]
	public void A_Wizards_first_tutorial_skill_fells_the_goblin()
	{
		using GameHost host = TutorialSkill1("Mage", "Wizard");
		Assert.True(host.WaitFor("Talk_Label \"Tutorial 1 step3 1\"", 20), host.Show());
	}
}
