/*
 * Drives the game client through a GameHost to check battle modes from entry to result: each test
 * starts a player in the lobby with ConnectionTests.StartInLobby, walks the UI with Step and Tap,
 * then checks the client singletons (fcBattleManager, fcPlayerInfo) against the server's
 * GamePlayer record from host.Game.State. The Enter helpers share the walk into a battle and
 * return only once the NormalAttack button is up. Tap and TapResult pair an input with a polled
 * condition, so a test goes on only after the game's state has changed. Tests that set GameState
 * values such as HeroDamage or BattleZoneRewardTime set them before the step that reads them.
 */
using System;
using System.Linq;
using Servers;
using Xunit;
using static TestHost;

public class BattleTests
{
	/// <summary>From the lobby: Adventure, stage 1, its first mission, Enter, the skill deck's OK, until the battle runs.</summary>
	static GameHost EnterStage1(string nickname)
	{
		// Creates the host and hands it to the overload, which other test classes can call on a
		// host they already hold.
		GameHost host = ConnectionTests.StartInLobby(nickname);
		EnterStage1(host);
		return host;
	}

	/// <summary>
	/// Precondition: the host shows the lobby's main screen. It returns with the battle running and
	/// the monster at full hp.
	/// </summary>
	internal static void EnterStage1(GameHost host)
	{
		Step(host, "StartButton", "StartButton");
		Step(host, "Enter_Stage1", "Enter_Stage1");
		Step(host, "Forest Edge", "UIM_Mission_Item");
		Step(host, "Enter mission message", "OKButton");
		Step(host, "UI_SelectSkill", "UI_SelectSkill/Btn_OK");
		// The NormalAttack button shows the battle UI is up; host.Show() is passed as the message
		// so a failure prints the screen. The second's wait after it lets the battle start before
		// tests read its state.
		Assert.True(host.WaitFor("NormalAttack", 20), host.Show());
		host.Wait(1);
	}

	/// <summary>
	/// Reads the singleton on every access rather than caching it, so after a replay it returns the
	/// manager of the battle now running.
	/// </summary>
	static fcBattleManager Battle { get { return fcSingleton<fcBattleManager>.Instance; } }
	/// <summary>
	/// The hero is read through the player info on every access, like Battle.
	/// </summary>
	static fcCharacter Hero { get { return fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero; } }

	// Taps, then waits until the game's state meets the condition.
	static void Tap(GameHost host, string name, Func<bool> done)
	{
		// The first assert fails if the named object could not be tapped. The second waits for the
		// condition, and the 0.4 s wait lets the UI settle before the next input.
		Assert.True(host.Tap(name), name + "\n" + host.Show());
		Assert.True(Until(host, done), "after " + name + "\n" + host.Show());
		host.Wait(0.4f);
	}

	// The gold of the last result's drawn clear drop (its list after the mission row's gold): ClearDropKey 1 draws Gold 500 or Iron Ore x2.
	static int DropGold()
	{
		// Skip(1) drops the first entry, the mission row's gold, and sums gold over the rest.
		// Example: [Gold 150, Gold 500] gives 500; [Gold 150, Item 506 x2] gives 0.
		return fcSingleton<fcPlayerInfo>.Instance.p_drop_item_list.Skip(1).Sum(x => x.type == fcE_REWARD_TYPE.Gold ? x.count : 0);
	}

	// The result's buttons answer once the reward items have flown in: taps until done.
	static void TapResult(GameHost host, string name, Func<bool> done)
	{
		// Taps at most 20 times, 2 s apart, so about 40 s in all. It stops as soon as the
		// condition holds, because taps made before the rewards land are ignored.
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
		// Character 2 is the stage's monster, data key 101. The hero waits in the Wait state until
		// an input arrives.
		fcCharacter monster = Battle.GetCharacter(2);
		Assert.Equal(101, monster.p_CharacterKey);
		Assert.True(monster.m_GameObject.activeSelf);
		Assert.Equal(fcE_AI_STATE.Wait, Hero.p_current_ai_state);

		// The skill's 40 damage takes the monster's 100 hp to 60, and its cost leaves the hero 90
		// mana; the damage number also shows on screen.
		Tap(host, "Skill1", () => monster.p_hp == 60 && Hero.p_mana == 90);
		Assert.False(Hero.p_skill_controller.FindBattleSkill(1001).IsUseSkillTime());
		Assert.Contains("Damage \"40\"", host.Show());

		// Normal attacks hit for 40: 60 falls to 20, and the next attack kills.
		Tap(host, "NormalAttack", () => monster.p_hp == 20);
		Tap(host, "NormalAttack", () => monster.p_current_ai_state == fcE_AI_STATE.Dead);
		Assert.True(Until(host, () => host.Show().Contains("Next Mission")), host.Show());
		// The mission row's gold (150) and exp (70).
		Assert.True(host.WaitFor("Value_Gold \"150\"", 20), host.Show());
		// The hero stays at level 1, since 70 exp is short of level 1's 80.
		Assert.True(host.WaitFor("Value_HeroLevel \"1\"", 5), host.Show());
		// Its clear drop, one row of RandomGroup 1 drawn, is listed after the row's gold and paid: gold, or Iron Ore in the inventory.
		fcRewardData drop = fcSingleton<fcPlayerInfo>.Instance.p_drop_item_list.Last();
		Assert.Contains((drop.type, drop.value, drop.count), new[] { (fcE_REWARD_TYPE.Gold, 0, 500), (fcE_REWARD_TYPE.Item, 506, 2) });
		// Read before the lobby and the skip make new results, which replace the drop list; the
		// skip's own drop is added later by a second DropGold call.
		int gold = DropGold();

		// The first main quest's mission is cleared: the lobby's main screen comes back.
		TapResult(host, "Type_3/BTN_Main", () => host.Show().Contains("PlayerName_Label \"Fighter\""));
		GamePlayer player = host.Game.State.FindPlayer("Fighter");
		// 10150 is a starting 10000 plus the row's 150.
		Assert.Equal(10150 + gold, player.Gold);
		// The inventory holds 2 Iron Ore (item 506) only when the drop was not gold. A missing
		// item counts as 0.
		Assert.Equal(gold == 0 ? 2u : 0u, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_inven_item_manamger.FindItem(506)?._stack_count ?? 0u);
		Assert.Equal(player.HeroExp, Hero.p_exp);
		Assert.Contains("EXPValue \"Lv.1 EXP 70/80\"", host.Show());

		// One play of the first mission is spent, a skip without skip cards (paid in their carat cost) spends another, and the next mission is open.
		Step(host, "StartButton", "StartButton");
		Step(host, "Enter_Stage1", "Enter_Stage1");
		Step(host, "Goblin Camp", "UIM_Mission_Item");
		// 29 of 30 plays left after the clear; the skip's tap spends a second play.
		Step(host, "Count \"Plays left 29/30\"", "Btn_SkipTicket");
		Step(host, "Not enough skip", "UIG_Purchase/PurchaseWindow/Btn_Ok");
		Assert.True(host.WaitFor("Count \"Plays left 28/30\"", 20), host.Show());
		// Stamina falls by 6 from 100 over the play and the skip.
		Assert.Contains("Label_Stamina \"94/100\"", host.Show());
		// With no skip cards, the skip took 10 of the player's 100 carats.
		Assert.Equal(90, player.Carat);

		// Two skip slots bought past the base 10, for 1 + 2 gold.
		Step(host, "CountLabel \"0/10\"", "SkipInfo");
		Step(host, "UIM_BuySkipPopup", "Btn_Up");
		host.Tap("BTN_Ok");
		Assert.True(host.WaitFor("CountLabel \"0/12\"", 20), host.Show());
		// Worked: 10150 from the clear, plus the skip's row gold 150, minus 1 + 2 for the slots,
		// gives 10297, plus both drops.
		Assert.Equal(10297 + gold + DropGold(), player.Gold);
		// An addition typed past the cap of 20 stands as the 8 that fit, which OK buys.
		Step(host, "CountLabel \"0/12\"", "SkipInfo");
		Assert.True(host.WaitFor("UIM_BuySkipPopup", 20), host.Show());
		// 30 is typed past the cap of 20; the field stands at 20 - 12 = 8.
		Assert.True(host.Type("UIM_BuySkipPopup/Input", "30"), host.Show());
		Assert.Contains("[input \"8\"]", host.Show());
		Step(host, "UIG_BoxBase", "UIG_BoxBase/Btn_OK");
		host.Tap("BTN_Ok");
		Assert.True(host.WaitFor("CountLabel \"0/20\"", 20), host.Show());
		// The grid's second row is the next mission, opened by the clear; its key is 102.
		Assert.True(UICamera.Tap(host.Find("SV_Mission/Grid").transform.GetChild(1).gameObject));
		Assert.True(host.WaitFor("StageTitle \"Goblin Camp\"", 20), host.Show());
		Assert.Equal(102, fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._key);
	}

	[Fact]
	public void On_auto_the_hero_fights_the_monster_on_its_own_to_the_clear()
	{
		using GameHost host = EnterStage1("Automaton");
		// Auto mode attacks without further taps, so any hp below 100 shows the hero acting alone.
		// The clear then comes with no more input.
		Tap(host, "BTN_Auto", () => Battle.GetCharacter(2).p_hp < 100);
		Assert.True(Until(host, () => Battle.p_battle_room_state == fcE_BATTLEROOM_STATE.GameClear), host.Show());
	}

	[Fact]
	public void Skip_cards_bought_in_the_shop_are_counted_on_the_skip_panel_a_skip_spends_one_and_no_carats_and_a_reinforce_stone_received_is_a_contents_point()
	{
		using GameHost host = EnterStage1("Carder");
		GamePlayer player = host.Game.State.FindPlayer("Carder");
		// A server-side damage of 100 kills the 100-hp monster in one hit, so a single tap clears
		// the stage.
		host.Game.State.HeroDamage = 100;
		Tap(host, "NormalAttack", () => Battle.p_battle_room_state == fcE_BATTLEROOM_STATE.GameClear);
		TapResult(host, "Type_3/BTN_Main", () => host.Show().Contains("PlayerName_Label \"Carder\""));
		Step(host, "Btn_Shop", "Btn_Shop");
		Assert.True(host.WaitFor("Buy_Label", 20), host.Show());
		LobbyTests.TapRow(host, "UIM_Shop_PartItem", "Carat", "Background");
		Assert.True(host.WaitFor("Skip Cards", 20), host.Show());
		LobbyTests.TapRow(host, "UIM_Shop_Item", "Skip Cards", "Btn_Purchase");
		Step(host, "UIG_Purchase", "Btn_Ok");
		// The ten bought cards are counted in the DAT_SKIP slot, on the server first and then on
		// the client; both waits are needed before the panel is read.
		Assert.True(Until(host, () => player.DailyActivity[(int)fcE_DAILY_ACTIVITY_TYPE.DAT_SKIP] == 10), host.Show());
		Assert.True(Until(host, () => fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[(int)fcE_DAILY_ACTIVITY_TYPE.DAT_SKIP] == 10), host.Show());
		host.Tap("UIM_TitleBar/Btn_Home");
		Step(host, "StartButton", "StartButton");
		Step(host, "Enter_Stage1", "Enter_Stage1");
		Step(host, "Forest Edge", "UIM_Mission_Item");
		// The panel shows 10 of 10 cards; the skip spends one and leaves the player's carats at
		// 100.
		Step(host, "CountLabel \"10/10\"", "Btn_SkipTicket");
		Assert.True(host.WaitFor("CountLabel \"9/10\"", 20), host.Show());
		Assert.Equal(100, player.Carat);
		TapResult(host, "Type_2/BTN_Main", () => host.Show().Contains("Btn_Home"));

		// A stone (item 501, a Reinforce consumable) from the mail is the Reinforce contents point the smithing screens count.
		host.Game.State.AddPresent(player, fcE_REWARD_TYPE.Item, 501, 5);
		host.Tap("UIM_TitleBar/Btn_Home");
		Step(host, "Btn_MailBox", "Btn_MailBox");
		Step(host, "Btn_Get", "Btn_Get");
		Assert.True(Until(host, () => fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.Reinforce) == 5), host.Show());
		Assert.Equal(5, player.ContentsPoints[(int)fcE_CONTENTS_POINT_TYPE.Reinforce]);
		Assert.DoesNotContain(player.Items, x => x.key == 501);
	}

	[Fact]
	public void A_skill_cooling_down_or_short_of_mana_is_refused_for_a_normal_attack_a_stun_runs_out_and_a_walk_follows_its_path()
	{
		using GameHost host = EnterStage1("Cooler");
		fcSkill skill = Hero.p_skill_controller.FindBattleSkill(1002);
		fcCharacter monster = Battle.GetCharacter(2);
		// Skill 1002 costs the hero 10 mana and leaves the monster stunned.
		Tap(host, "Skill2", () => Hero.p_mana == 90 && monster.IsAbnormalState(fcE_ABNORMAL_TYPE.Stun));
		Assert.Contains("BossName \"Goblin\"", host.Show());

		// Tapped again while cooling down, the skill is refused and a normal attack's 40 takes the
		// monster to 20; mana stays at 90.
		Tap(host, "Skill2", () => monster.p_hp == 20);
		Assert.Equal(90, Hero.p_mana);
		Assert.False(skill.IsUseSkillTime());

		// Eight seconds outlast both the skill's cooldown and the stun, whose entry leaves the
		// abnormal list empty.
		host.Wait(8);
		Assert.True(skill.IsUseSkillTime());
		Assert.False(monster.IsAbnormalState(fcE_ABNORMAL_TYPE.Stun));
		Assert.Empty(monster.p_abnormal_controller.p_abnormal_list);

		// A walk the server paths: the hero follows it to the point and stands.
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Send_Packet_MovePositionReq(new UnityEngine.Vector3(3, 0, 0));
		Assert.True(Until(host, () => (new UnityEngine.Vector3(3, 0, 0) - Hero.p_Position).magnitude < 0.1f), Hero.p_Position.ToString());
		Assert.Equal(fcE_AI_STATE.Move, Hero.p_current_ai_state);

		// Mana 5 is below the skill's cost, so the tap becomes a normal attack that takes 20 hp to
		// 0 and leaves mana at 5.
		Hero.p_mana = 5;
		Tap(host, "Skill2", () => monster.p_hp == 0);
		Assert.Equal(5, Hero.p_mana);
	}

	[Fact]
	public void A_potion_heals_a_hero_killed_by_the_monster_is_revived_from_the_result_for_its_carats_and_a_cleared_stage_is_played_again()
	{
		using GameHost host = EnterStage1("Revived");
		// The goblin swings once a second for its data's Attack, 20.
		Assert.True(Until(host, () => Hero.p_hp <= 960), host.Show());
		// Each swing removes exactly 20, so the hp stays a multiple of 20.
		Assert.Equal(0, Hero.p_hp % 20);
		// The potion button must lift the hp back to at least 980.
		Tap(host, "BTN_Buff", () => Hero.p_hp >= 980);
		Assert.True(host.WaitFor("LabelReturn \"2\"", 20), host.Show());

		// 1000 hp fall to 50 swings.
		Assert.True(host.WaitFor("Revive and keep fighting?", 70), host.Show());
		Assert.False(Hero.p_live);
		Assert.Equal(fcE_AI_STATE.Dead, Hero.p_current_ai_state);
		Assert.Equal(fcE_BATTLEROOM_STATE.GameOver, Battle.p_battle_room_state);

		// Resurrection is retried like the other result buttons, until the hero lives and the room
		// is running again.
		TapResult(host, "BTN_Resurrection", () => Hero.p_live && Battle.p_battle_room_state == fcE_BATTLEROOM_STATE.Run);
		Assert.True(Hero.p_hp > 900);
		// For the data's ResurrectionCost, 10 carats.
		Assert.True(Until(host, () => fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_carat == 90), host.Show());
		Assert.Equal(1, fcSingleton<fcPlayerInfo>.Instance.p_resurrection_count);
		host.Game.State.HeroDamage = 100;
		Tap(host, "NormalAttack", () => Battle.GetCharacter(2).p_hp == 0);
		Assert.True(Until(host, () => host.Show().Contains("Next Mission")), host.Show());

		// Replays the mission: the loop stops once the room leaves GameClear, and the monster is
		// back at 100 hp.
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
		// After entry the client shows 2 daily plays left for DAT_DUNGEON1; the lobby then shows
		// the same 2 of 30.
		Assert.Equal(2, fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[(int)fcE_DAILY_ACTIVITY_TYPE.DAT_DUNGEON1]);
		// Three normal attacks of 40 take the 100-hp monster to 60, 20, then 0.
		Tap(host, "NormalAttack", () => Battle.GetCharacter(2).p_hp == 60);
		Tap(host, "NormalAttack", () => Battle.GetCharacter(2).p_hp == 20);
		Tap(host, "NormalAttack", () => Battle.p_battle_room_state == fcE_BATTLEROOM_STATE.GameClear);
		Assert.True(Until(host, () => host.Show().Contains("Value_Gold \"150\"")), host.Show());
		TapResult(host, "Type_2/BTN_Main", () => host.Show().Contains("UIM_DailyDungeon"));
		Assert.True(host.WaitFor("Count \"Plays left 2/30\"", 20), host.Show());
		// A starting 10000 plus the row's 150 and the drawn drop.
		Assert.Equal(10150 + DropGold(), host.Game.State.FindPlayer("Daily").Gold);
	}

	[Fact]
	public void Battle_exp_past_the_levels_max_exp_raises_the_hero_a_level_shown_in_the_lobby()
	{
		// Two clears of mission 101 (70 exp each) pass level 1's 80.
		using GameHost host = EnterStage1("Leveler");
		host.Game.State.HeroDamage = 100;
		Tap(host, "NormalAttack", () => Battle.p_battle_room_state == fcE_BATTLEROOM_STATE.GameClear);
		TapResult(host, "Type_3/BTN_Again", () => Battle.p_battle_room_state != fcE_BATTLEROOM_STATE.GameClear);
		Assert.True(host.WaitFor("NormalAttack", 20), host.Show());
		host.Wait(1);
		Tap(host, "NormalAttack", () => Battle.p_battle_room_state == fcE_BATTLEROOM_STATE.GameClear);
		// Worked: 70 + 70 = 140 exp passes 80, so the hero reaches level 2 and keeps 140 - 80 = 60
		// toward level 2's 320.
		Assert.True(Until(host, () => Hero.p_level == 2), host.Show());
		Assert.True(host.WaitFor("Value_HeroLevel \"2\"", 20), host.Show());
		TapResult(host, "Type_3/BTN_Main", () => host.Show().Contains("PlayerName_Label \"Leveler\""));
		Assert.Contains("EXPValue \"Lv.2 EXP 60/320\"", host.Show());
		Assert.Equal(2, host.Game.State.FindPlayer("Leveler").HeroLevel);
	}

	[Fact]
	public void A_tap_on_the_ground_walks_the_hero_to_the_point_under_it_and_a_monster_under_a_tap_is_picked()
	{
		using GameHost host = EnterStage1("Walker");
		// The world point (3, 0, 4) is projected through the battle camera, and its screen
		// position is sent as a touch command.
		UnityEngine.Camera camera = UnityEngine.Object.FindObjectOfType<fcMouseEvent>().p_camera;
		UnityEngine.Vector3 point = new UnityEngine.Vector3(3, 0, 4);
		UnityEngine.Vector3 screen = camera.WorldToScreenPoint(point);
		// Invariant formatting keeps a dot as the decimal sign in the command text under any
		// culture.
		host.Run(FormattableString.Invariant($"touch {screen.x} {screen.y}"));
		Assert.True(Until(host, () => (point - Hero.p_Position).magnitude < 0.1f), Hero.p_Position.ToString());

		// The monster is the first character on a team other than the hero's.
		fcCharacter monster = System.Linq.Enumerable.First(Battle.p_character_list.Values, ch => ch.p_team_id != Hero.p_team_id);
		// Picks at the screen point one unit above the monster's position, using the mask for all
		// characters; the picked character must be that monster, and point is overwritten.
		Assert.True(Battle.GetPickingPosition(camera.WorldToScreenPoint(monster.p_Position + UnityEngine.Vector3.up), out point, out fcCharacter picked, fcSingleton<fcLayer>.Instance.p_mask_character_all));
		Assert.Same(monster, picked);
	}

	[Fact]
	public void The_battle_zone_spends_its_own_stamina_its_reward_time_runs_out_the_hero_returns_home_the_kill_and_gold_are_scored_and_it_leads_back()
	{
		using GameHost host = ConnectionTests.StartInLobby("Zoner");
		// Set before entry, so the zone's reward window closes within a few seconds of the test.
		host.Game.State.BattleZoneRewardTime = 3;
		Step(host, "StartButton", "StartButton");
		Step(host, "PVP", "PVP");
		Step(host, "Border Field", "UIM_Mission_Item");
		Step(host, "UIM_Stage_BattleZone", "OKButton");
		Step(host, "UI_SelectSkill", "UI_SelectSkill/Btn_OK");
		// The prefix matches a remaining time under ten seconds.
		Assert.True(host.WaitFor("RemainTime \"0:00:0", 20), host.Show());
		GamePlayer player = host.Game.State.FindPlayer("Zoner");
		// Entry spends one of the zone's own 5 plays and leaves the main stamina at 100.
		Assert.Equal(4, player.ModeStamina[(int)fcE_STAMINA_TYPE.BattleZone]);
		Assert.Equal(100, player.Stamina);
		Assert.True(Until(host, () => host.Show().Contains("RemainTime \"Battle zone reward end\"")), host.Show());
		Assert.False(Battle.p_is_able_reward_battle_zone);

		// The return home: the hero is on its way, then back at its start point.
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Send_Packet_MovePositionReq(new UnityEngine.Vector3(3, 0, 0));
		Assert.True(Until(host, () => Hero.p_Position.x > 2.9f), Hero.p_Position.ToString());
		// The hero is sent away first, so the Return state and the walk back to the origin are
		// both seen.
		Tap(host, "BTN_Return", () => Hero.p_current_ai_state == fcE_AI_STATE.Return);
		Assert.True(Until(host, () => Hero.p_current_ai_state == fcE_AI_STATE.Wait && Hero.p_Position.magnitude < 0.1f), Hero.p_Position.ToString());

		host.Game.State.HeroDamage = 100;
		Tap(host, "NormalAttack", () => Battle.p_battle_room_state == fcE_BATTLEROOM_STATE.GameClear);
		Assert.True(Until(host, () => host.Show().Contains("Value_HeroKill \"1\"")), host.Show());
		// The hero's score holds the row's 150 gold; the zone's panel then shows 4 of 5 plays.
		Assert.Equal(150u, Battle.GetFindScore(Hero.p_battle_uid)._gold);
		TapResult(host, "Type_2/BTN_Main", () => host.Show().Contains("UIM_Stage_BattleZone"));
		Assert.True(host.WaitFor("Label_Stamina \"4/5\"", 20), host.Show());
	}

	[Fact]
	public void The_world_boss_lists_its_rank_rewards_spends_a_daily_play_a_step_clears_for_its_reward_and_point_the_next_step_follows_and_the_rank_reward_is_paid()
	{
		using GameHost host = ConnectionTests.StartInLobby("Slayer");
		GamePlayer player = host.Game.State.FindPlayer("Slayer");
		Step(host, "StartButton", "StartButton");
		Step(host, "WorldBoss", "WorldBoss");
		Step(host, "Dragon's Lair", "UIM_Mission_Item");
		Step(host, "Btn_RewardInfo", "Btn_RewardInfo");
		// The rank reward list shows 100 carats and a value of 500.
		Assert.True(host.WaitFor("Carat \"100\"", 20), host.Show());
		Assert.Contains("Value \"500\"", host.Show());
		Step(host, "Btn_Exit", "Btn_Exit");
		Step(host, "Btn_Enter", "Btn_Enter");
		Step(host, "UI_SelectSkill", "UI_SelectSkill/Btn_OK");
		Assert.True(host.WaitFor("NormalAttack", 20), host.Show());
		host.Wait(1);
		Assert.True(Battle.GetCharacter(2).p_IsWorldBoss);
		Assert.Equal(1, Battle.p_worldboss_step);
		// Entry spends a daily world boss play; the next step spends another, leaving 1.
		Assert.Equal(2, player.DailyActivity[(int)fcE_DAILY_ACTIVITY_TYPE.DAT_WORLD_BOSS]);

		Tap(host, "NormalAttack", () => Battle.GetCharacter(2).p_hp == 60);
		// The point shown equals the 40 damage dealt so far.
		Assert.Contains("Point_Label \"Point 40\"", host.Show());
		host.Game.State.HeroDamage = 100;
		Tap(host, "NormalAttack", () => Battle.p_battle_room_state == fcE_BATTLEROOM_STATE.GameClear);
		Assert.True(Until(host, () => host.Show().Contains("Worldboss_Clear_Reward_Label \"X 500\"")), host.Show());
		// The clear's point is the boss's 100 hp dealt in all.
		Assert.Contains("NewPoint_Value_Label \"Point 100\"", host.Show());

		// The next step: another daily play, the boss a level up.
		TapResult(host, "Btn_Next", () => Battle.p_worldboss_step == 2);
		Assert.True(host.WaitFor("NormalAttack", 20), host.Show());
		host.Wait(1);
		Assert.Equal(1, player.DailyActivity[(int)fcE_DAILY_ACTIVITY_TYPE.DAT_WORLD_BOSS]);
		host.Game.State.HeroDamage = 100;
		Tap(host, "NormalAttack", () => Battle.p_battle_room_state == fcE_BATTLEROOM_STATE.GameClear);
		TapResult(host, "Btn_Finish", () => host.Show().Contains("UIM_Stage_WorldBoss"));
		// Two steps of 100 each give 200, at rank 1.
		Assert.True(host.WaitFor("WorldBossPoint_Label \"Point 200\"", 20), host.Show());
		Assert.True(host.WaitFor("Rank_Label \"Th 1\"", 20), host.Show());
		Assert.Equal(10800, player.Gold);

		Step(host, "Btn_GetReward", "Btn_GetReward");
		Assert.True(host.WaitFor("ConquestPoint_Label \"1,000\"", 20), host.Show());
		Assert.Contains("Rank_Label \"Th 1 Rank reward\"", host.Show());
		// The rank reward adds 100 carats, and the flag stops it being claimed again.
		Assert.Equal(200, player.Carat);
		Assert.True(fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._is_get_rank_reward);
	}

	[Fact]
	public void An_endless_floor_lists_its_first_clear_reward_spends_endless_stamina_and_its_first_clear_records_the_step_and_pays_once()
	{
		using GameHost host = ConnectionTests.StartInLobby("Delver");
		GamePlayer player = host.Game.State.FindPlayer("Delver");
		Step(host, "StartButton", "StartButton");
		Step(host, "SingleDungeon", "SingleDungeon");
		Step(host, "Endless Floor 1", "UIM_Mission_Item");
		Step(host, "Btn_RewardInfo", "Btn_RewardInfo");
		Step(host, "Value \"300\"", "RewardListWindow/Close");
		// Entry spends one of 3 endless-dungeon plays, leaving 2.
		Step(host, "Label_Stamina \"3/3\"", "OKButton");
		Step(host, "UI_SelectSkill", "UI_SelectSkill/Btn_OK");
		Assert.True(host.WaitFor("NormalAttack", 20), host.Show());
		host.Wait(1);
		Assert.Equal(2, player.ModeStamina[(int)fcE_STAMINA_TYPE.EndlessDungeon]);

		host.Game.State.HeroDamage = 100;
		Tap(host, "NormalAttack", () => Battle.p_battle_room_state == fcE_BATTLEROOM_STATE.GameClear);
		Assert.True(Until(host, () => fcSingleton<fcPlayerInfo>.Instance.p_endless_dungeon_step == 1), host.Show());
		Assert.True(fcSingleton<fcUIManager>.Instance.p_battle_ui.p_result.p_ui.p_is_endlessdungeon_first_clear);
		TapResult(host, "Type_2/BTN_Main", () => host.Show().Contains("UIM_Stage_SingleDungeon"));
		Assert.True(host.WaitFor("High step: 1", 20), host.Show());
		int drop = DropGold();
		// Worked: 10000 + the row's 150 + the first-clear 300 = 10450, plus the drop.
		Assert.Equal(10450 + drop, player.Gold);

		// The floor again, through the panel's own enter button: no first-clear reward.
		Step(host, "OKButton", "UIM_Stage_SingleDungeon/Btn_Enter");
		Step(host, "UI_SelectSkill", "UI_SelectSkill/Btn_OK");
		Assert.True(host.WaitFor("NormalAttack", 20), host.Show());
		host.Wait(1);
		Tap(host, "NormalAttack", () => Battle.p_battle_room_state == fcE_BATTLEROOM_STATE.GameClear);
		TapResult(host, "Type_2/BTN_Main", () => host.Show().Contains("UIM_Stage_SingleDungeon"));
		// The replay adds only the row's 150 and its drop: 10450 + 150 = 10600. The step stays 1.
		Assert.Equal(10600 + drop + DropGold(), player.Gold);
		Assert.Equal(1, player.EndlessStep);
	}

	// Taps the mission list's item of that name.
	static void TapMission(GameHost host, string name)
	{
		// Taps every row having a label that begins with the name, so a prefix shared by two rows
		// taps both.
		Assert.True(host.WaitFor(name, 20), host.Show());
		foreach (UnityEngine.Transform item in host.Find("SV_Mission/Grid").transform)
			if (Array.Exists(item.GetComponentsInChildren<UILabel>(), x => x.text.StartsWith(name)))
				Assert.True(UICamera.Tap(item.gameObject));
	}

	[Fact]
	public void A_ranking_match_against_the_rank_above_is_won_the_ranks_swap_and_the_history_shows_it()
	{
		using GameHost host = EnterRankingMatch("Duelist");
		host.Game.State.HeroDamage = 100;
		Tap(host, "NormalAttack", () => Battle.GetCharacter(2).p_hp == 0);
		Assert.True(host.WaitFor("Result \"Victory\"", 20), host.Show());
		// The player's 101 and the opponent's 98 swap; the defeat test keeps 101.
		Assert.Contains("Rank \"98\"", host.Show());
		Assert.Equal(98, host.Game.State.FindPlayer("Duelist").RankingRank);

		// Back on the world map: the duel's screen lists the player at the new rank, and its history the battle won.
		TapResult(host, "UIB_DeathMatch_Result/OK", () => host.Show().Contains("SV_WorldMap"));
		Step(host, "PVP", "PVP");
		TapMission(host, "Honor Duel");
		Step(host, "Slot1", "Btn_BattleHistory");
		Assert.True(host.WaitFor("UIM_RankingMatch_HistoryItem", 20), host.Show());
		Assert.Contains("MyRanking_Label \"Th 98\"", host.Show());
		Assert.Contains("Rank_Label \"3\"", host.Show());
	}

	/// <summary>From the lobby: the duel against the rank above, until the battle runs.</summary>
	static GameHost EnterRankingMatch(string nickname)
	{
		GameHost host = ConnectionTests.StartInLobby(nickname);
		Step(host, "StartButton", "StartButton");
		Step(host, "PVP", "PVP");
		TapMission(host, "Honor Duel");
		Step(host, "Slot1", "Slot1/Btn_Battle");
		Step(host, "UI_SelectSkill", "UI_SelectSkill/Btn_OK");
		Assert.True(host.WaitFor("NormalAttack", 20), host.Show());
		host.Wait(1);
		return host;
	}

	/// <summary>From the lobby (with chat: reconnected past the battle tutorial, chat up): PVP, the training grounds, OK, the skill deck's OK, until the battle runs with its opener as host.</summary>
	internal static GameHost EnterTrainingZone(string nickname, bool chat = false)
	{
		GameHost host = ConnectionTests.StartInLobby(nickname);
		// In chat mode the player first goes through GuildTests.OpenRaid before entering.
		if (chat)
			GuildTests.OpenRaid(host, nickname);
		Step(host, "StartButton", "StartButton");
		Step(host, "PVP", "PVP");
		Assert.True(host.WaitFor("Training Grounds", 20), host.Show());
		// Unlike TapMission, this compares the row's first label exactly.
		foreach (UnityEngine.Transform item in host.Find("SV_Mission/Grid").transform)
			if (item.GetComponentInChildren<UILabel>().text == "Training Grounds")
				Assert.True(UICamera.Tap(item.gameObject));
		Step(host, "UIM_Stage_TrainingZone", "OKButton");
		Step(host, "UI_SelectSkill", "UI_SelectSkill/Btn_OK");
		Assert.True(host.WaitFor("NormalAttack", 20), host.Show());
		// The opener must become the training zone's host before tests use the setting panel.
		Assert.True(Until(host, () => fcSingleton<fcTrainingzoneManager>.Instance.p_is_host), host.Show());
		Assert.Equal(fcE_MISSION_TYPE.TrainingZone, Battle._mission_data._mission_type);
		return host;
	}

	[Fact]
	public void The_training_zone_makes_its_opener_host_whose_setting_panel_counts_the_heroes_and_its_cleared_room_leads_back()
	{
		using GameHost host = EnterTrainingZone("Trainer");
		Step(host, "BTN_Invite", "BTN_Invite");
		Assert.True(host.WaitFor("HeroCount \"1\"", 20), host.Show());
		Assert.True(host.Tap("UIB_PracticeModeSetting/Close"), host.Show());

		host.Game.State.HeroDamage = 100;
		Tap(host, "NormalAttack", () => Battle.p_battle_room_state == fcE_BATTLEROOM_STATE.GameClear);
		Assert.True(Until(host, () => host.Show().Contains("Type_2")), host.Show());
		// The training zone's result has neither a retry button nor a next-mission button.
		Assert.True(!host.Show().Contains("FailedButton") && !host.Show().Contains("BTN_Next"), host.Show());
		TapResult(host, "Type_2/BTN_Main", () => host.Show().Contains("UIM_Stage_TrainingZone"));
		// The training zone leaves the main stamina at 100.
		Assert.Equal(100, host.Game.State.FindPlayer("Trainer").Stamina);
	}

	[Fact]
	public void A_death_match_is_matched_at_once_its_opponent_killed_ends_it_and_the_rating_rises()
	{
		using GameHost host = ConnectionTests.StartInLobby("Gladiator");
		Step(host, "StartButton", "StartButton");
		Step(host, "PVP", "PVP");
		TapMission(host, "Arena");
		Step(host, "UIM_Stage_DeathMatch", "Btn_Enter");
		Step(host, "UI_SelectSkill", "UI_SelectSkill/Btn_OK");
		Assert.True(host.WaitFor("NormalAttack", 20), host.Show());
		host.Wait(1);
		Assert.Equal(fcE_MISSION_TYPE.DeathMatch, Battle._mission_data._mission_type);
		host.Game.State.HeroDamage = 100;
		// Killing the opponent ends the match in the TimeOver state, with a rating gain of 30.
		Tap(host, "NormalAttack", () => Battle.p_battle_room_state == fcE_BATTLEROOM_STATE.TimeOver);
		Assert.True(host.WaitFor("AddRating \"+30\"", 20), host.Show());
		Assert.Contains("Rating \"30\"", host.Show());
		TapResult(host, "UIB_DeathMatch_Result/OK", () => host.Show().Contains("UIM_Stage_DeathMatch"));
		// One of the day's death match plays is spent, leaving 2.
		Assert.Equal(2, fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[(int)fcE_DAILY_ACTIVITY_TYPE.DAT_DEATHMATCH]);
	}

	[Fact]
	public void A_raid_party_alone_plays_its_battle_to_the_clear_and_the_result_returns_to_the_raid_screen()
	{
		using GameHost host = EnterRaidBattle("Raider");
		GamePlayer raider = host.Game.State.FindPlayer("Raider");
		host.Game.State.HeroDamage = 100;
		Tap(host, "NormalAttack", () => Battle.p_battle_room_state == fcE_BATTLEROOM_STATE.GameClear);
		Assert.True(Until(host, () => host.Show().Contains("Value_Gold \"150\"")), host.Show());
		TapResult(host, "BTN_Main", () => host.Show().Contains("UIM_Raid"));
		Assert.Equal(10150 + DropGold(), raider.Gold);
	}

	/// <summary>From the lobby: a raid party of one (or with an invited mate not online) starts its battle (the raid opened by a cleared stage 3), until it runs.</summary>
	static GameHost EnterRaidBattle(string nickname, string mate = null)
	{
		GameHost host = ConnectionTests.StartInLobby(nickname);
		GuildTests.OpenRaid(host, nickname);
		Step(host, "StartButton", "StartButton");
		Step(host, "Raid world map", "Raid");
		Step(host, "Label \"Dragon Lair\"", "UIM_Mission_Item");
		Step(host, "OKButton", "OKButton");
		if (mate != null)
		{
			// The mate is created but not marked online, unlike the training zone test's pupil.
			host.Game.State.AddHero(host.Game.State.AddPlayer(-2, mate), 1);
			Step(host, "Btn_PartyInvite", "Btn_PartyInvite");
			host.Type("UIM_Raid_FriendWindow/Input", mate);
			Assert.True(Until(host, () => UnityEngine.Time.realtimeSinceStartup > 2f));
			Assert.True(host.Tap("UIM_Raid_FriendWindow/Btn_Invite"), host.Show());
			Assert.True(host.WaitFor("Name_Label \"Lv.1 " + mate + "\"", 20), host.Show());
		}
		// Auto is turned off, so the hero acts only on the test's taps.
		host.Tap("AutoToggle_Off");
		Step(host, "Btn_Start", "Btn_Start");
		Step(host, "UIG_SelectSkill", "UIG_SelectSkill/UI_SelectSkill/Btn_OK");
		Step(host, "UIG_BoxBase", "UIG_BoxBase/Btn_OK");
		Assert.True(host.WaitFor("NormalAttack", 20), host.Show());
		host.Wait(1);
		Assert.Equal(fcE_MISSION_TYPE.Raid, Battle._mission_data._mission_type);
		return host;
	}

	[Fact]
	public void A_guild_match_kill_counts_on_the_kill_board_and_its_time_over_shows_the_finish_and_leads_to_the_lobby()
	{
		using GameHost host = ConnectionTests.StartInLobby("Knightly");
		GameState state = host.Game.State;
		// The rival guild's master is a new player, Foe, given a hero of level 1.
		GameGuild guild = state.AddGuild(state.FindPlayer("Knightly"), "Lions"), rival = state.AddGuild(state.AddHero(state.AddPlayer(-1, "Foe"), 1), "Tigers");
		guild.WarOpponent = rival;
		rival.WarOpponent = guild;
		// The chained assignment sets all four fields to 1.
		guild.WarContinent = guild.WarTime = rival.WarContinent = rival.WarTime = 1;
		guild.WarBattle = rival.WarBattle = true;
		// A short play time of 8 lets the match reach its time over within the test.
		state.GuildMatchPlayTime = 8;
		// A reconnect loads the guild.
		Reconnect(host);
		Step(host, "Btn_GuildMatch", "Btn_GuildMatch");
		Step(host, "EnterMission_Btn", "EnterMission_Btn");
		Step(host, "Btn_PopupOK", "Btn_PopupOK");
		Assert.True(host.WaitFor("NormalAttack", 20), host.Show());
		host.Wait(1);
		state.HeroDamage = 100;
		Tap(host, "NormalAttack", () => Battle.GetCharacter(2).p_hp == 0);
		// The kill counts on the red side's board and adds a war win to the player's guild.
		Assert.True(host.WaitFor("RedGuildKill_Label \"1\"", 20), host.Show());
		Assert.True(host.WaitFor("Continent \"1\"", 20), host.Show());
		Assert.Equal(1, guild.Info.public_info.guild_war_win_count);
		TapResult(host, "UIB_DeathMatch_Result/OK", () => host.Show().Contains("SV_WorldMap"));
	}

	[Fact]
	public void A_macro_picked_in_a_raid_battle_shows_a_speech_bubble_over_the_hero()
	{
		using GameHost host = EnterRaidBattle("Talker", "Buddy");
		// The list's first change is taken for its initial value and not sent; one chat line a real second.
		for (int i = 0; i < 2; i++)
		{
			Assert.True(host.Tap("MacroChat/ShowMacroChatList"), host.Show());
			// A real-time sleep is needed because chat is limited to one line per real second.
			System.Threading.Thread.Sleep(1100);
			Assert.True(host.Tap("Drop-down List/Hello!"), host.Show());
		}
		Assert.True(host.WaitFor("Msg \"Hello!\"", 20), host.Show());
	}

	[Fact]
	public void A_ranking_match_whose_hero_dies_shows_the_defeat_the_ranks_stay_and_the_history_keeps_the_loss()
	{
		using GameHost host = EnterRankingMatch("Loser");
		// The opponent, a knight, swings once a second for its data's Attack, 30: 1000 hp fall to 34 swings.
		Assert.True(host.WaitFor("Result \"Defeat\"", 60), host.Show());
		Assert.Equal(0, Hero.p_hp);
		Assert.DoesNotContain("UIB_RewardUI", host.Show());
		GamePlayer loser = host.Game.State.FindPlayer("Loser");
		Assert.Contains("Rank \"101\"", host.Show());
		Assert.Equal(101, loser.RankingRank);
		Assert.Equal(0, loser.RankingHistory[0]._result);
		TapResult(host, "UIB_DeathMatch_Result/OK", () => host.Show().Contains("SV_WorldMap"));
	}

	[Fact]
	public void The_training_zone_host_invites_an_online_player_from_a_chat_line_whose_hero_joins_and_the_setting_panel_counts_two()
	{
		using GameHost host = EnterTrainingZone("Coach", true);
		GamePlayer pupil = host.Game.State.AddHero(host.Game.State.AddPlayer(-2, "Pupil"), 1);
		pupil.Online = true;
		Step(host, "BTN_Chat", "BTN_Chat");
		// Puts a line from Pupil into the chat list; tapping it opens the player menu, whose
		// fourth button invites.
		fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, "Pupil: hi", fcE_CHAT_SUB_TYPE.None, "Pupil", pupil.PlayerNo);
		Step(host, "Pupil: hi", "UIG_ChatItem#2");
		Step(host, "UIG_Chat_PlayerSelect_Popup", "UIG_Chat_PlayerSelect_Popup/Popup_Btn_4");
		// The pupil's hero joins, making two heroes in the zone.
		Assert.True(Until(host, () => fcSingleton<fcTrainingzoneManager>.Instance.p_hero_list.Count == 2), host.Show());
		Step(host, "BTN_Invite", "BTN_Invite");
		Assert.True(host.WaitFor("HeroCount \"2\"", 20), host.Show());
	}

	[Fact]
	public void A_world_boss_and_a_death_match_refill_raise_their_own_plays()
	{
		using GameHost host = ConnectionTests.StartInLobby("Refiller");
		GamePlayer player = host.Game.State.FindPlayer("Refiller");
		Step(host, "StartButton", "StartButton");
		Step(host, "WorldBoss", "WorldBoss");
		Step(host, "Dragon's Lair", "UIM_Mission_Item");
		// The world boss shows 3 of 3 plays; a refill for 20 gems raises it past the cap to 6.
		Step(host, "Label_Stamina \"3/3\"", "UIM_TitleBar/Btn_Stamina");
		Step(host, "Gems 20", "UIG_Purchase/PurchaseWindow/Btn_Ok");
		Assert.True(host.WaitFor("Label_Stamina \"6/3\"", 20), host.Show());
		host.Tap("UIM_TitleBar/Btn_Home");
		Step(host, "StartButton", "StartButton");
		Step(host, "PVP", "PVP");
		TapMission(host, "Arena");
		// The arena's refill adds its own 5: 3/5 becomes 8/5, while the main stamina stays at 100.
		Step(host, "Label_Stamina \"3/5\"", "UIM_TitleBar/Btn_Stamina");
		Step(host, "Gems 20", "UIG_Purchase/PurchaseWindow/Btn_Ok");
		Assert.True(host.WaitFor("Label_Stamina \"8/5\"", 20), host.Show());
		Assert.Equal(100, player.Stamina);
	}
}
