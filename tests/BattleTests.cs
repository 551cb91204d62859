using System;
using Servers;
using Xunit;

public class BattleTests
{
	static void Step(GameHost host, string wait_for, string tap)
	{
		Assert.True(host.WaitFor(wait_for, 20), "waiting for " + wait_for + "\n" + host.Show());
		Assert.True(host.Tap(tap), "tap " + tap + "\n" + host.Show());
	}

	// The clear's slow motion lasts real seconds (Time.realtimeSinceStartup), so this waits in real time.
	static bool WaitReal(GameHost host, string text, int seconds)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!host.WaitFor(text, 1) && DateTime.Now < end)
		{
		}
		return host.Show().Contains(text);
	}

	/// <summary>From the lobby: Adventure, stage 1, its first mission, Enter, the skill deck's OK, until the battle runs.</summary>
	static GameHost EnterStage1(string nickname)
	{
		GameHost host = ConnectionTests.StartInLobby(nickname);
		Step(host, "StartButton", "StartButton");
		Step(host, "Enter_Stage1", "Enter_Stage1");
		Step(host, "Forest Edge", "UIM_Mission_Item");
		Step(host, "Enter mission message", "OKButton");
		Step(host, "UI_SelectSkill", "UI_SelectSkill/Btn_OK");
		Assert.True(host.WaitFor("NormalAttack", 20), host.Show());
		host.Wait(1);
		Assert.Equal(fcE_BATTLEROOM_STATE.Run, Battle.p_battle_room_state);
		return host;
	}

	static fcBattleManager Battle { get { return fcSingleton<fcBattleManager>.Instance; } }
	static fcCharacter Hero { get { return fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero; } }

	// Taps, then waits (real time, the server answers over the socket) until the game's state meets the condition.
	static void Tap(GameHost host, string name, Func<bool> done)
	{
		Assert.True(host.Tap(name), name + "\n" + host.Show());
		DateTime end = DateTime.Now.AddSeconds(10);
		while (!done() && DateTime.Now < end)
		{
			host.Wait(0.1f);
		}
		Assert.True(done(), "after " + name + "\n" + host.Show());
		host.Wait(0.4f);
	}

	[Fact]
	public void Stage_1_is_entered_a_skill_used_the_stage_cleared_and_the_result_leads_back_to_the_stage_screen()
	{
		using GameHost host = EnterStage1("Fighter");
		fcCharacter monster = Battle.GetCharacter(2);
		Assert.Equal(101, monster.p_CharacterKey);
		Assert.True(monster.m_GameObject.activeSelf);
		Assert.Equal(fcE_AI_STATE.Wait, Hero.p_current_ai_state);

		Tap(host, "Skill1", () => monster.p_hp == 60 && Hero.p_mana == 90);
		Assert.False(Hero.p_skill_controller.FindBattleSkill(1001).IsUseSkillTime());
		Assert.Contains("Damage \"40\"", host.Show());

		Tap(host, "NormalAttack", () => monster.p_hp == 20);
		Assert.Equal(monster, Hero.p_Target);
		Tap(host, "NormalAttack", () => monster.p_current_ai_state == fcE_AI_STATE.Dead);
		Assert.True(WaitReal(host, "Next Mission", 20), host.Show());
		Assert.True(host.WaitFor("Value_Gold \"100\"", 20), host.Show());

		// Quit answers once the reward items have flown in.
		for (int i = 0; i < 10 && host.Tap("Type_3/BTN_Main") && !host.WaitFor("Forest Edge", 2); ++i)
		{
		}
		Assert.True(host.WaitFor("Forest Edge", 20), host.Show());
		Assert.Equal(fcE_GAMESCENE_TYPE.MainScene, fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType);
		Assert.Contains("UIM_Stage", host.Show());
		GamePlayer player = host.Game.State.FindPlayer("Fighter");
		Assert.Equal(10100, player.Gold);
		Assert.Equal(player.HeroExp, Hero.p_exp);
	}

	[Fact]
	public void A_skill_cooling_down_or_short_of_mana_is_refused_and_a_normal_attack_goes_instead()
	{
		using GameHost host = EnterStage1("Cooler");
		fcSkill skill = Hero.p_skill_controller.FindBattleSkill(1001);
		fcCharacter monster = Battle.GetCharacter(2);
		Tap(host, "Skill1", () => Hero.p_mana == 90);

		Tap(host, "Skill1", () => monster.p_hp == 20);
		Assert.Equal(90, Hero.p_mana);
		Assert.False(skill.IsUseSkillTime());

		host.Wait(2);
		Assert.True(skill.IsUseSkillTime());
		Hero.p_mana = 5;
		Tap(host, "Skill1", () => monster.p_hp == 0);
		Assert.Equal(5, Hero.p_mana);
	}
}
