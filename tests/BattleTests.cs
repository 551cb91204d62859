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
		return host;
	}

	static fcBattleManager Battle { get { return fcSingleton<fcBattleManager>.Instance; } }
	static fcCharacter Hero { get { return fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero; } }

	// Taps, then waits until the game's state meets the condition.
	static void Tap(GameHost host, string name, Func<bool> done)
	{
		Assert.True(host.Tap(name), name + "\n" + host.Show());
		Assert.True(Until(host, done), "after " + name + "\n" + host.Show());
		host.Wait(0.4f);
	}

	// Waits in real time: the server answers over a socket and the clear's slow motion lasts real seconds.
	static bool Until(GameHost host, Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(20);
		while (!done() && DateTime.Now < end)
		{
			host.Wait(0.1f);
		}
		return done();
	}

	// The result's buttons answer once the reward items have flown in: taps until done.
	static void TapResult(GameHost host, string name, Func<bool> done)
	{
		for (int i = 0; i < 20 && !done(); ++i)
		{
			host.Tap(name);
			host.Wait(2);
		}
		Assert.True(done(), "after " + name + "\n" + host.Show());
	}

	[Fact]
	public void Stage_1_is_entered_a_skill_used_the_stage_cleared_the_result_leads_back_to_the_lobby_and_a_play_is_skipped()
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
		Tap(host, "NormalAttack", () => monster.p_current_ai_state == fcE_AI_STATE.Dead);
		Assert.True(Until(host, () => host.Show().Contains("Next Mission")), host.Show());
		Assert.True(host.WaitFor("Value_Gold \"100\"", 20), host.Show());

		// The first main quest's mission is cleared: the lobby's main screen comes back.
		TapResult(host, "Type_3/BTN_Main", () => host.Show().Contains("PlayerName_Label \"Fighter\""));
		GamePlayer player = host.Game.State.FindPlayer("Fighter");
		Assert.Equal(10100, player.Gold);
		Assert.Equal(player.HeroExp, Hero.p_exp);
		Assert.Contains("EXPValue \"Lv.1 EXP 10/80\"", host.Show());

		// One play of the first mission is spent, a skip (paid in carats) spends another, and the next mission is open.
		Step(host, "StartButton", "StartButton");
		Step(host, "Enter_Stage1", "Enter_Stage1");
		Step(host, "Goblin Camp", "UIM_Mission_Item");
		Step(host, "Count \"Plays left 29/30\"", "Btn_SkipTicket");
		Assert.True(host.WaitFor("Count \"Plays left 28/30\"", 20), host.Show());
		Assert.Contains("Label_Stamina \"90/100\"", host.Show());
		Assert.Equal(90, player.Carat);
		Assert.True(UICamera.Tap(host.Find("SV_Mission/Grid").transform.GetChild(1).gameObject));
		Assert.True(host.WaitFor("StageTitle \"Goblin Camp\"", 20), host.Show());
		Assert.Equal(102, fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._key);
	}

	[Fact]
	public void A_skill_cooling_down_or_short_of_mana_is_refused_for_a_normal_attack_a_stun_runs_out_and_a_walk_follows_its_path()
	{
		using GameHost host = EnterStage1("Cooler");
		fcSkill skill = Hero.p_skill_controller.FindBattleSkill(1002);
		fcCharacter monster = Battle.GetCharacter(2);
		Tap(host, "Skill2", () => Hero.p_mana == 90 && monster.IsAbnormalState(fcE_ABNORMAL_TYPE.Stun));
		Assert.Contains("BossName \"Goblin\"", host.Show());

		Tap(host, "Skill2", () => monster.p_hp == 20);
		Assert.Equal(90, Hero.p_mana);
		Assert.False(skill.IsUseSkillTime());

		host.Wait(8);
		Assert.True(skill.IsUseSkillTime());
		Assert.False(monster.IsAbnormalState(fcE_ABNORMAL_TYPE.Stun));
		Assert.Empty(monster.p_abnormal_controller.p_abnormal_list);

		// A walk the server paths: the hero follows it to the point and stands.
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Send_Packet_MovePositionReq(new UnityEngine.Vector3(3, 0, 0));
		Assert.True(Until(host, () => (new UnityEngine.Vector3(3, 0, 0) - Hero.p_Position).magnitude < 0.1f), Hero.p_Position.ToString());
		Assert.Equal(fcE_AI_STATE.Move, Hero.p_current_ai_state);

		Hero.p_mana = 5;
		Tap(host, "Skill2", () => monster.p_hp == 0);
		Assert.Equal(5, Hero.p_mana);
	}

	[Fact]
	public void A_potion_heals_a_hero_killed_by_the_monster_is_revived_from_the_result_and_a_cleared_stage_is_played_again()
	{
		using GameHost host = EnterStage1("Revived");
		host.Game.State.MonsterDamage = 300;
		Tap(host, "NormalAttack", () => Hero.p_hp == 700);
		Tap(host, "BTN_Buff", () => Hero.p_hp == 1000);
		Assert.True(host.WaitFor("LabelReturn \"2\"", 20), host.Show());

		host.Game.State.MonsterDamage = 1000;
		Tap(host, "NormalAttack", () => Hero.p_current_ai_state == fcE_AI_STATE.Dead);
		Assert.False(Hero.p_live);
		Assert.True(Until(host, () => host.Show().Contains("Revive and keep fighting?")), host.Show());
		Assert.Equal(fcE_BATTLEROOM_STATE.GameOver, Battle.p_battle_room_state);

		host.Game.State.MonsterDamage = 0;
		TapResult(host, "BTN_Resurrection", () => Hero.p_live && Battle.p_battle_room_state == fcE_BATTLEROOM_STATE.Run);
		Assert.Equal(1000, Hero.p_hp);
		Assert.Equal(1, fcSingleton<fcPlayerInfo>.Instance.p_resurrection_count);
		Tap(host, "NormalAttack", () => Battle.GetCharacter(2).p_hp == 0);
		Assert.True(Until(host, () => host.Show().Contains("Next Mission")), host.Show());

		TapResult(host, "Type_3/BTN_Again", () => Battle.p_battle_room_state != fcE_BATTLEROOM_STATE.GameClear);
		Assert.True(host.WaitFor("NormalAttack", 20), host.Show());
		host.Wait(1);
		Assert.Equal(fcE_BATTLEROOM_STATE.Run, Battle.p_battle_room_state);
		Assert.Equal(100, Battle.GetCharacter(2).p_hp);
	}

	[Fact]
	public void The_daily_dungeon_is_entered_from_the_world_map_cleared_and_left_one_play_spent()
	{
		using GameHost host = ConnectionTests.StartInLobby("Daily");
		Step(host, "StartButton", "StartButton");
		Step(host, "DailyDungeon", "DailyDungeon");
		Step(host, "Gold Cave", "UIM_Mission_Item");
		Step(host, "UIM_DailyDungeonSlot", "UIM_DailyDungeonSlot/Slot");
		Step(host, "OKButton", "OKButton");
		Step(host, "UI_SelectSkill", "UI_SelectSkill/Btn_OK");
		Assert.True(host.WaitFor("NormalAttack", 20), host.Show());
		host.Wait(1);
		Assert.Equal(3001, Battle._mission_data._key);
		Assert.Equal(2, fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[(int)fcE_DAILY_ACTIVITY_TYPE.DAT_DUNGEON1]);
		Tap(host, "NormalAttack", () => Battle.GetCharacter(2).p_hp == 60);
		Tap(host, "NormalAttack", () => Battle.GetCharacter(2).p_hp == 20);
		Tap(host, "NormalAttack", () => Battle.p_battle_room_state == fcE_BATTLEROOM_STATE.GameClear);
		Assert.True(Until(host, () => host.Show().Contains("Value_Gold \"100\"")), host.Show());
		TapResult(host, "Type_2/BTN_Main", () => host.Show().Contains("UIM_DailyDungeon"));
		Assert.True(host.WaitFor("Count \"Plays left 2/30\"", 20), host.Show());
		Assert.Equal(10100, host.Game.State.FindPlayer("Daily").Gold);
	}
}
