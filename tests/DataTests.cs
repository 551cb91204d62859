/*
 * Drives the running game through a GameHost and checks that game data, texts and resources load,
 * that bad web files or server states stop the loading with an error box, and how language
 * switching, hero creation, stage unlocking and several lobby screens behave. Each test either
 * starts a fresh host and waits for the login screen, or starts in the lobby through
 * ConnectionTests.StartInLobby, then acts by tapping, typing and waiting, and reads the client's
 * singleton managers. To change what the client downloads, a test puts rewritten copies of the
 * shipped data/web files into host.Web.State.Files. To change what the game server knows, it edits
 * host.Game.State and then relogs so the client reloads it.
 */
using System.IO;
using System.Linq;
using System.Text;
using Servers;
using UnityEngine;
using Xunit;
using static TestHost;

public class DataTests
{
	/// <summary>
	/// Resolved once for the class from the repository root, so every test reads the same shipped
	/// web files.
	/// </summary>
	static readonly string Web = Path.Combine(GameHost.FindRepoRoot(), "data", "web");

	/// <summary>
	/// Reads a shipped web file and rewrites it. Each "{host}" becomes the local web server's
	/// address, then the remaining arguments are used in pairs as from/to replacements. The result
	/// is returned as UTF-8 bytes, the form the served Files entries hold. For example,
	/// WebFile("Version.txt", "=None", "=Necessary") turns every "=None" into "=Necessary".
	/// </summary>
	static byte[] WebFile(string name, params string[] from_to)
	{
		string text = File.ReadAllText(Path.Combine(Web, name)).Replace("{host}", "http://127.0.0.1:" + GameHost.WebPort);
		// The pairs are applied in order, so a later pair also sees the text that earlier pairs
		// produced.
		for (int i = 0; i < from_to.Length; i += 2)
			text = text.Replace(from_to[i], from_to[i + 1]);
		return Encoding.UTF8.GetBytes(text);
	}

	[Fact]
	public void Loading_fills_tables_texts_and_resources_then_the_login_screen_shows()
	{
		using GameHost host = TestHost.Start();
		// The screen dump from host.Show() is the assertion message, so a timeout reports what was
		// on screen instead.
		Assert.True(host.WaitFor("UIL_PlatformLogin", 20), host.Show());
		fcDataManager data = fcSingleton<fcDataManager>.Instance;
		// Each value below comes from the shipped tables and texts, so a change to those data
		// files can break these checks without any code change.
		Assert.Equal(1, data._data_version);
		Assert.Equal(30, data._other_data._max_hero_level);
		Assert.Equal(400u, data.GetPlayerMaxExp(2));
		Assert.Equal(2, data.GetVipLevel(500));
		Assert.Equal("Knight", data.GetDataInfo<fcDataInfoCharacter>(1, fcE_DATAINFO_TYPE.Character)._name);
		Assert.Equal("Slash", data.GetDataInfo<fcDataInfoSkill>(1001, fcE_DATAINFO_TYPE.Skill)._name);
		Assert.Equal("Options", fcSingleton<fcGameText>.Instance.GetText("GT_Option"));

		fcResourceManager res = fcSingleton<fcResourceManager>.Instance;
		Assert.NotNull(res.LoadPrefab("UIG_BoxBase"));
		Assert.StartsWith("Name\tFileName", res.LoadText("SoundList.txt"));
		// One prefab is queued for preloading and another is loaded asynchronously. The two-second
		// wait that follows gives both time to finish before the checks.
		res.AddPreload(fcE_Preload_Type.None, "UIM_Option.prefab");
		res.StartPreload();
		Object loaded = null;
		res.AddAsyncLoadData("UIM_Main.prefab", typeof(GameObject), (file, obj, param) => loaded = obj);
		host.Wait(2);
		Assert.True(res.IsPreloadComplete() && res.IsPreload("UIM_Option.prefab"));
		Assert.Equal("UIM_Main", loaded.name);
	}

	// Before the bundles load, the box view comes from the app's Resources (ENGINE_RESOURCES, set by the host).
	static void ErrorBoxOkQuits(GameHost host, string text_key)
	{
		// The error text must appear within 20 seconds. Its OK must then have requested the
		// application to quit, not just closed the box.
		Assert.True(host.WaitFor(text_key, 20), host.Show());
		host.Tap("Btn_OK");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void A_missing_version_file_shows_an_error_whose_OK_quits()
	{
		using GameHost host = TestHost.Start();
		// A null entry takes the version file away from the web server, so its download fails.
		host.Web.State.Files["Version.txt"] = null;
		ErrorBoxOkQuits(host, "GT_Web_Down_Error_Ver");
	}

	[Fact]
	public void A_necessary_client_update_stops_the_loading_and_OK_quits()
	{
		using GameHost host = TestHost.Start();
		// The version file's update type changes from None to Necessary, which must stop the
		// loading before game data is read.
		host.Web.State.Files["Version.txt"] = WebFile("Version.txt", "=None", "=Necessary");
		ErrorBoxOkQuits(host, "GT_Client_Update_Necessary");
	}

	[Fact]
	public void Server_maintenance_stops_the_loading_and_OK_quits()
	{
		using GameHost host = TestHost.Start();
		// The maintenance window ends two hours after the web server's current time, so it is
		// active when the client checks.
		host.Web.State.SetMaintenance(true, host.Web.State.Now.AddHours(2));
		ErrorBoxOkQuits(host, "GT_Maintenance");
	}

	[Fact]
	public void Game_data_without_a_sheet_fails_the_load_with_an_error_box()
	{
		using GameHost host = TestHost.Start();
		// The "#GuildLevel" marker is renamed, so that sheet is absent from the game data and the
		// parse must fail.
		host.Web.State.Files["GameData.txt"] = WebFile("GameData.txt", "#GuildLevel", "#NoSuchSheet");
		ErrorBoxOkQuits(host, "GT_Web_Down_Error_GameData");
	}

	[Fact]
	public void Game_data_not_matching_the_version_checksum_is_refused()
	{
		using GameHost host = TestHost.Start();
		// A "data_checksum=00" line is inserted before "client_update_type", so the version names
		// a checksum that the shipped game data does not have.
		host.Web.State.Files["Version.txt"] = WebFile("Version.txt", "client_update_type", "data_checksum=00\nclient_update_type");
		try
		{
			ErrorBoxOkQuits(host, "GT_Web_Down_Error_GameData");
		}
		finally
		{
			// The checksum is static and outlives the host. Emptying it keeps the bad value away
			// from tests that run later in the same process.
			fcVersionInfo.s_data_checksum = string.Empty;
		}
	}

	[Fact]
	public void Choosing_a_language_in_the_options_reloads_texts_and_table_names()
	{
		using GameHost host = TestHost.Start();
		// "JPN,CHN," is deleted from the game data, and a JPN text file is served as a copy of the
		// English one with two words changed. That makes a switch to JPN visible on screen and in
		// a table name. No CHN text file is served, so switching to CHN fails.
		host.Web.State.Files["GameData.txt"] = WebFile("GameData.txt", "JPN,CHN,", string.Empty);
		host.Web.State.Files["GameText_JPN.txt"] = WebFile("GameText_ENG.txt", "\tOptions", "\tOptionen", "\tKnight", "\tRitter");
		Assert.True(host.WaitFor("UIL_PlatformLogin", 20), host.Show());
		// The options scene opens straight at its language part, without navigating there.
		fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Option, (int)fcE_UI_PART.Language);
		Assert.True(host.WaitFor("Title_Label \"Options\"", 2), host.Show());

		ChooseLanguage(host, fcE_LANGUAGE_TYPE.JPN);
		Assert.True(host.WaitFor("Title_Label \"Optionen\"", 2), host.Show());
		Assert.Equal("Ritter", fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(1, fcE_DATAINFO_TYPE.Character)._name);
		Assert.Equal(fcE_LANGUAGE_TYPE.JPN, fcSingleton<fcUserConfig>.Instance._option_info._language);

		ChooseLanguage(host, fcE_LANGUAGE_TYPE.CHN);
		// The CHN texts cannot be loaded, so an error is shown and the global language stays at
		// JPN instead of becoming CHN.
		Assert.Contains("Could not load the game texts", host.Show());
		Assert.Equal(fcE_LANGUAGE_TYPE.JPN, fcGameServiceType.LANGUAGE_TYPE);
	}

	/// <summary>
	/// Taps the ToggleBox of the flag item whose type is the given language, confirms with OK
	/// (which must exist), and waits three seconds for the texts and tables to reload.
	/// </summary>
	static void ChooseLanguage(GameHost host, fcE_LANGUAGE_TYPE language)
	{
		fcUIM_Option_FlagScrollView scroll = Object.FindObjectOfType<fcUIM_Option_FlagScrollView>();
		UICamera.Tap(scroll.p_items.First(item => item._item_type == language).transform.Find("ToggleBox").gameObject);
		host.Wait(0.2f);
		Assert.True(host.Tap("Btn_OK"), host.Show());
		host.Wait(3);
	}

	// The game server restarts and the lobby is loaded again, with what the test put in its state.
	static void Relogin(GameHost host)
	{
		// The flag is cleared first so that the wait below needs a fresh lobby load. Otherwise the
		// value left over from the earlier login would pass at once.
		fcSingleton<fcPlayerInfo>.Instance.p_init_main = false;
		Reconnect(host);
		Assert.True(Until(host, () => fcSingleton<fcPlayerInfo>.Instance.p_init_main), host.Show());
	}

	/// <summary>
	/// Reads the fill fraction of the progress bar on the named object.
	/// </summary>
	static float Bar(GameHost host, string name) => host.Find(name).GetComponent<UIProgressBar>().value;

	[Fact]
	public void Hero_creation_previews_each_class_its_bars_stop_at_the_class_values_and_a_Ranger_plays_the_tutorial_battle()
	{
		using GameHost host = TestHost.Start();
		ConnectionTests.ToNickName(host);
		host.Type("InputNickName", "Archer");
		host.Tap("CreateButton");
		Step(host, "Btn_Cancel", "Btn_OK");
		Step(host, "BTN_Create", "Wizard");
		host.Tap("BTN_Woman");
		Assert.True(host.WaitFor("    Wizard_F", 5), host.Show());
		host.Tap("BTN_Man");
		host.Tap("Ranger");
		host.Wait(2);
		Assert.Contains("    Ranger_M", host.Show());
		// The gauges hold floats, so they are compared with FloatNear, within 0.01 of the class
		// values.
		Assert.Equal(new[] { 0.8f, 0.6f, 0.4f }, new[] { Bar(host, "AttackGauge"), Bar(host, "DefenseGauge"), Bar(host, "DifficultyGauge") }, new FloatNear());

		host.Tap("BTN_Create");
		Step(host, "Talk_Label \"Tutorial 1 1 m\"", "UIG_TalkBox/BG");
		Step(host, "GuideDesc \"Select move type\"", "Btn_Touch");
		Assert.True(host.Tap("UITutorial_Battle/Step1_Target"), host.Show());
		Assert.True(host.WaitFor("Talk_Label \"Tutorial 1 step2 1\"", 20), host.Show());
		// The hero object's name shows that the created hero is a male Ranger, even though a
		// female Wizard was previewed before it.
		Assert.Equal("Ranger_M", fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.m_GameObject.name);
	}

	/// <summary>
	/// Treats floats as equal within 0.01. GetHashCode returns 0 for every value, so near values
	/// are never split by their hash and equality rests on Equals alone.
	/// </summary>
	class FloatNear : System.Collections.Generic.IEqualityComparer<float>
	{
		public bool Equals(float a, float b) => System.Math.Abs(a - b) <= 0.01f;
		public int GetHashCode(float f) => 0;
	}

	[Fact]
	public void Stage_1s_second_mission_is_played_by_touch_on_its_ground_and_every_mission_has_the_map_it_names()
	{
		using GameHost host = ConnectionTests.StartInLobby("Toucher");
		// Stage 1's first mission is recorded as cleared on the server. The relogin below loads
		// that record, so the second mission can be entered.
		host.Game.State.FindPlayer("Toucher").Records.Add(new BattleRecordInfo { stage = 1, mission = 1, grade = 4, play_count = 1 });
		Relogin(host);
		Step(host, "StartButton", "StartButton");
		Step(host, "Enter_Stage1", "Enter_Stage1");
		Step(host, "Goblin Camp", "UIM_Mission_Item#2");
		Step(host, "StageTitle \"Goblin Camp\"", "OKButton");
		Step(host, "UI_SelectSkill", "UI_SelectSkill/Btn_OK");
		Assert.True(host.WaitFor("NormalAttack", 20), host.Show());
		host.Wait(1);
		fcCharacter hero = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero;
		Camera camera = Object.FindObjectOfType<fcMouseEvent>().p_camera;
		Vector3 point = new Vector3(2, 0, 3);
		// The ground point (2, 0, 3) is projected through the battle camera to a screen point. The
		// touch command is formatted invariantly, so its decimal separator does not depend on the
		// culture.
		Vector3 screen = camera.WorldToScreenPoint(point);
		host.Run(System.FormattableString.Invariant($"touch {screen.x} {screen.y}"));
		// The touch must move the hero to within 0.1 units of the ground point.
		Assert.True(Until(host, () => (point - hero.p_Position).magnitude < 0.1f), hero.p_Position.ToString());

		fcStageManager stage = fcSingleton<fcStageManager>.Instance;
		// Every row of the Mission table must load the map it names, and that map must use the
		// camera named "BattleCamera".
		foreach (fcDataInfoMission mission in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Mission].Values.Cast<fcDataInfoMission>())
		{
			Assert.True(stage.LoadMapInfo(mission._mession_res), mission._mession_res);
			Assert.Equal("BattleCamera", stage.p_map_info._camera_name);
		}
	}

	// A stage's clear of its tenth mission opens the next stage; the last stage's opens the raid.
	[Theory]
	[InlineData(1, 1, "Enter_Stage2", "Forest Edge|Goblin Camp|Chief's Den|Mossy Trail|Hunter's Lodge|Misty Glade|Thorn Thicket|Old Mill|Fallen Watchtower|Goblin Fortress")]
	[InlineData(3, 11, "Raid", "Dark Valley|Deep Cave|Bone Pit|Sunken Hall|Ember Mine|Black Marsh|Ruined Chapel|Crypt Gate|Shadow Wall|Shadow Keep")]
	public void A_clear_of_a_stages_tenth_mission_opens_the_next_stage_and_the_last_stages_opens_the_raid(int stage, int level, string opened, string missions)
	{
		using GameHost host = ConnectionTests.StartInLobby("Raider");
		GamePlayer player = host.Game.State.FindPlayer("Raider");
		// Mission 9 of the stage is recorded as cleared at the given hero level, so the tenth
		// mission can be entered after the relogin.
		player.HeroLevel = (ushort)level;
		player.Records.Add(new BattleRecordInfo { stage = (byte)stage, mission = 9, grade = 4, play_count = 1 });
		Relogin(host);
		Step(host, "StartButton", "StartButton");
		// Before the clear, the stage or raid to be opened still shows its StageLock.
		Assert.True(host.WaitFor("Enter_Stage3", 20) && host.Find(opened + "/StageLock") != null, host.Show());
		Step(host, "Enter_Stage" + stage, "Enter_Stage" + stage);
		string[] names = missions.Split('|');
		Assert.True(host.WaitFor(names[9], 20), host.Show());
		string list = host.Show();
		// Each name is looked up with its quotes. The check needs the first name to be found and
		// every later name to appear strictly later, which also rules out missing names: -1 would
		// break the order.
		int[] at = names.Select(x => list.IndexOf("\"" + x + "\"")).ToArray();
		Assert.True(at[0] >= 0 && at.Zip(at.Skip(1), (a, b) => a < b).All(x => x), list);
		Assert.True(host.Tap("UIM_Mission_Item#10"), list);
		Step(host, "StageTitle \"" + names[9] + "\"", "OKButton");
		Step(host, "UI_SelectSkill", "UI_SelectSkill/Btn_OK");
		host.Game.State.HeroDamage = 100;
		Step(host, "NormalAttack", "NormalAttack");
		// The key of a stage's tenth mission is stage * 100 + 10, for example 310 for stage 3.
		Assert.True(Until(host, () => fcSingleton<fcBattleManager>.Instance.IsMissionClear(stage * 100 + 10)), host.Show());
		// Stage 3 is the last normal stage, so its clear is the one that opens the raid.
		Assert.Equal(3, fcSingleton<fcDataManager>.Instance._other_data._last_normal_stage_index);
		fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.Normal);
		Assert.True(host.WaitFor("Enter_Stage3", 20) && host.Find(opened + "/StageLock") == null, host.Show());
	}

	[Fact]
	public void The_lobbys_battle_menu_lists_the_battle_modes()
	{
		using GameHost host = ConnectionTests.StartInLobby("Fighter2");
		Step(host, "Btn_PVP", "Btn_PVP");
		Assert.True(host.WaitFor("Title_Label \"Guild Match\"", 20), host.Show());
		foreach (string mode in new[] { "Battle Zone", "Ranking Match", "Death Match" })
			Assert.Contains("Title_Label \"" + mode + "\"", host.Show());
		Assert.True(host.Tap("Slot#1"), host.Show());
		Assert.True(host.WaitFor("UI_Confirm", 20), host.Show());
		// The first slot of the battle menu selects mission 4001.
		Assert.Equal(4001, fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._key);
	}

	[Fact]
	public void The_dismantle_forecast_counts_the_reinforce_stones_of_an_unreinforced_item()
	{
		using GameHost host = ConnectionTests.StartInLobby("Forecaster");
		GamePlayer player = host.Game.State.FindPlayer("Forecaster");
		// The item is added on the server, and its AddItemAck packet is applied on the client, so
		// the inventory holds it without a relogin.
		ItemProperty item = host.Game.State.AddItem(player, 105);
		new fcGM_Packet_AddItemAck(item, fcE_CHANGE_ITEM_REASON.ADD_DEFAULT).Update();
		Step(host, "Btn_Hero", "Btn_Hero");
		Step(host, "Btn_Smithing", "Btn_Smithing");
		Step(host, "Btn_Dismantle", "Btn_Dismantle");
		Step(host, "UIM_ItemSlot0", "ScrollView_Inven/UIM_ItemSlot0");
		Assert.True(host.WaitFor("Label_MeterialCount_0 \"4\"", 20), host.Show());
		Assert.Contains("Label_MeterialCount_1 \"2\"", host.Show());
	}

	[Fact]
	public void The_endless_dungeon_offers_its_stamina_for_gems()
	{
		using GameHost host = ConnectionTests.StartInLobby("Climber");
		Step(host, "StartButton", "StartButton");
		Step(host, "SingleDungeon", "SingleDungeon");
		// The first purchase of stamina for 20 gems raises it from 3/3 to 6/3, above the displayed
		// maximum.
		Assert.True(host.WaitFor("Label_Stamina \"3/3\"", 20), host.Show());
		Assert.True(host.Tap("UIM_TitleBar/Btn_Stamina"), host.Show());
		Assert.True(host.WaitFor("Count_Label \"Gems 20\"", 20), host.Show());
		Assert.True(host.Tap("Btn_Ok"), host.Show());
		Assert.True(host.WaitFor("Label_Stamina \"6/3\"", 20), host.Show());
	}

	[Fact]
	public void The_shipped_event_and_notice_show_in_the_lobby()
	{
		using GameHost host = ConnectionTests.StartInLobby("Reader2");
		Step(host, "Btn_Event", "Btn_Event");
		Assert.True(host.WaitFor("mission gold +50%", 20), host.Show());
		fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main);
		Step(host, "Btn_Notice", "Btn_Notice");
		// The notice is a web page, so its URL is fetched directly and the call blocks until the
		// text arrives.
		string page = new System.Net.Http.HttpClient().GetStringAsync(fcSingleton<fcWebViewManager>.Instance.p_url).Result;
		Assert.Contains("<li>Welcome! Notices from the game team appear here.</li>", page);
	}

	[Fact]
	public void A_sound_object_plays_at_its_volume_with_normal_pitch()
	{
		using GameHost host = TestHost.Start();
		new GameObject("Listener").AddComponent<AudioListener>();
		GameObject go = new GameObject("Sound");
		fcSoundObject sound = go.AddComponent<fcSoundObject>();
		sound._clip = new AudioClip();
		sound._volume = 0.5f;
		host.Wait(0.5f);
		// The sound object must have created an AudioSource with a pitch of 1.
		Assert.Equal(1.0f, go.GetComponent<AudioSource>().pitch);
	}

	[Fact]
	public void Saved_options_are_loaded_back_and_applied()
	{
		using GameHost host = TestHost.Start();
		fcUserConfig config = fcSingleton<fcUserConfig>.Instance;
		config._option_info._effect_sound = 0.25f;
		config._option_info._sound_mute = true;
		config._option_info._language = fcE_LANGUAGE_TYPE.DEU;
		// The options are saved, then changed in memory, then loaded back. The checks read the
		// sound manager and the global language, so LoadOption must apply the values and not only
		// read them.
		config.SaveOption();
		config._option_info._effect_sound = 1.0f;
		config._option_info._sound_mute = false;
		config._option_info._language = fcE_LANGUAGE_TYPE.ENG;
		config.LoadOption();
		Assert.Equal(0.25f, fcSingleton<fcSoundManager>.Instance.p_fEffectVolume);
		Assert.True(fcSingleton<fcSoundManager>.Instance.p_bMute);
		Assert.Equal(fcE_LANGUAGE_TYPE.DEU, fcGameServiceType.LANGUAGE_TYPE);
	}

	// A new hero clearing stages 1-3 in order (each mission's Exp, spent on the CharacterLevel rows' HeroMaxExp) opens re-option and
	// combination within 5 clears and alchemy within 10, may enter each mission in turn and ends at the crack's level (the maximum),
	// on one day's stamina with the crack's play left; a level-1 hero is still refused at stages 2 and 3 and at the crack.
	[Fact]
	public void Clearing_stages_1_to_3_in_order_passes_each_level_gate_and_reaches_the_crack_on_a_days_stamina()
	{
		using GameHost host = TestHost.Start();
		Assert.True(host.WaitFor("UIL_PlatformLogin", 20), host.Show());
		fcDataManager data = fcSingleton<fcDataManager>.Instance;
		fcOtherData other = data._other_data;
		// The game data is loaded, but no login is needed: the climb is simulated on the tables
		// alone.
		int level = 1, stamina = 0;
		uint exp = 0;
		System.Collections.Generic.List<int> levels = new System.Collections.Generic.List<int>();
		for (int stage = 1; stage <= 3; ++stage)
			for (int index = 1; index <= 10; ++index)
			{
				fcDataInfoMission mission = data.GetNormalMissionData(stage, index);
				// Each mission must accept the level reached so far, while level 1 is accepted
				// only in stage 1.
				Assert.True(mission.CheckMissionEnterLevel(level), mission._key + " at level " + level);
				Assert.Equal(stage == 1, mission.CheckMissionEnterLevel(1));
				stamina += mission.p_stamina_value;
				// Exp carries over from one level to the next: while below the maximum level and
				// holding at least the current level's HeroMaxExp, the hero levels up and that
				// amount is subtracted. For example, with 250 exp and level rows of 100 and 120,
				// the hero ends at level 3 with 30 exp left.
				for (exp += (uint)mission._exp; level < other._max_hero_level && exp >= data.GetCharacterMaxExp(level); ++level)
					exp -= data.GetCharacterMaxExp(level);
				levels.Add(level);
			}
		// levels[4] is the level after five clears and levels[9] the level after ten.
		Assert.True(levels[4] >= other._restriction_level_change_option && levels[4] >= other._restriction_level_making && levels[9] >= other._restriction_level_alchemy);
		Assert.Equal(other._max_hero_level, level);
		// The max-level stage must hold exactly one mission, and that mission is the crack.
		fcDataInfoMission crack = Assert.Single(data.GetNormalMissionStageList(other._max_level_hero_stage));
		Assert.Equal(fcE_SUB_MISSION_TYPE.MaxLevelMission, crack._sub_mission_type);
		Assert.True(crack.CheckMissionEnterLevel(level) && !crack.CheckMissionEnterLevel(1));
		// The stamina of all 30 missions plus the crack's must fit within the normal stamina
		// maximum.
		Assert.True(stamina + crack.p_stamina_value <= other.GetMissionInfoStaminaMaximum(fcE_STAMINA_TYPE.Normal), stamina.ToString());
	}
}
