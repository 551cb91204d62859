using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class DataTests
{
	static readonly string Web = Path.Combine(GameHost.FindRepoRoot(), "data", "web");

	static byte[] WebFile(string name, params string[] from_to)
	{
		string text = File.ReadAllText(Path.Combine(Web, name)).Replace("{host}", "http://127.0.0.1:" + GameHost.WebPort);
		for (int i = 0; i < from_to.Length; i += 2)
			text = text.Replace(from_to[i], from_to[i + 1]);
		return Encoding.UTF8.GetBytes(text);
	}

	[Fact]
	public void Loading_fills_tables_texts_and_resources_then_the_login_screen_shows()
	{
		using GameHost host = TestHost.Start();
		Assert.True(host.WaitFor("UIL_PlatformLogin", 20), host.Show());
		fcDataManager data = fcSingleton<fcDataManager>.Instance;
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
		Assert.True(host.WaitFor(text_key, 20), host.Show());
		host.Tap("Btn_OK");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void A_missing_version_file_shows_an_error_whose_OK_quits()
	{
		using GameHost host = TestHost.Start();
		host.Web.State.Files["Version.txt"] = null;
		ErrorBoxOkQuits(host, "GT_Web_Down_Error_Ver");
	}

	[Fact]
	public void A_necessary_client_update_stops_the_loading_and_OK_quits()
	{
		using GameHost host = TestHost.Start();
		host.Web.State.Files["Version.txt"] = WebFile("Version.txt", "=None", "=Necessary");
		ErrorBoxOkQuits(host, "GT_Client_Update_Necessary");
	}

	[Fact]
	public void Server_maintenance_stops_the_loading_and_OK_quits()
	{
		using GameHost host = TestHost.Start();
		host.Web.State.SetMaintenance(true, host.Web.State.Now.AddHours(2));
		ErrorBoxOkQuits(host, "GT_Maintenance");
	}

	[Fact]
	public void Game_data_without_a_sheet_fails_the_load_with_an_error_box()
	{
		using GameHost host = TestHost.Start();
		host.Web.State.Files["GameData.txt"] = WebFile("GameData.txt", "#GuildLevel", "#NoSuchSheet");
		ErrorBoxOkQuits(host, "GT_Web_Down_Error_GameData");
	}

	[Fact]
	public void Game_data_not_matching_the_version_checksum_is_refused()
	{
		using GameHost host = TestHost.Start();
		host.Web.State.Files["Version.txt"] = WebFile("Version.txt", "client_update_type", "data_checksum=00\nclient_update_type");
		try
		{
			ErrorBoxOkQuits(host, "GT_Web_Down_Error_GameData");
		}
		finally
		{
			fcVersionInfo.s_data_checksum = string.Empty;
		}
	}

	[Fact]
	public void Choosing_a_language_in_the_options_reloads_texts_and_table_names()
	{
		using GameHost host = TestHost.Start();
		host.Web.State.Files["GameData.txt"] = WebFile("GameData.txt", "JPN,CHN,", string.Empty);
		host.Web.State.Files["GameText_JPN.txt"] = WebFile("GameText_ENG.txt", "\tOptions", "\tOptionen", "\tKnight", "\tRitter");
		Assert.True(host.WaitFor("UIL_PlatformLogin", 20), host.Show());
		fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Option, (int)fcE_UI_PART.Language);
		Assert.True(host.WaitFor("Title_Label \"Options\"", 2), host.Show());

		ChooseLanguage(host, fcE_LANGUAGE_TYPE.JPN);
		Assert.True(host.WaitFor("Title_Label \"Optionen\"", 2), host.Show());
		Assert.Equal("Ritter", fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(1, fcE_DATAINFO_TYPE.Character)._name);
		Assert.Equal(fcE_LANGUAGE_TYPE.JPN, fcSingleton<fcUserConfig>.Instance._option_info._language);

		ChooseLanguage(host, fcE_LANGUAGE_TYPE.CHN);
		Assert.Contains("Could not load the game texts", host.Show());
		Assert.Equal(fcE_LANGUAGE_TYPE.JPN, fcGameServiceType.LANGUAGE_TYPE);
	}

	static void ChooseLanguage(GameHost host, fcE_LANGUAGE_TYPE language)
	{
		fcUIM_Option_FlagScrollView scroll = Object.FindObjectOfType<fcUIM_Option_FlagScrollView>();
		UICamera.Tap(scroll.p_items.First(item => item._item_type == language).transform.Find("ToggleBox").gameObject);
		host.Wait(0.2f);
		Assert.True(host.Tap("Btn_OK"), host.Show());
		host.Wait(3);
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
		config.SaveOption();
		config._option_info._effect_sound = 1.0f;
		config._option_info._sound_mute = false;
		config._option_info._language = fcE_LANGUAGE_TYPE.ENG;
		config.LoadOption();
		Assert.Equal(0.25f, fcSingleton<fcSoundManager>.Instance.p_fEffectVolume);
		Assert.True(fcSingleton<fcSoundManager>.Instance.p_bMute);
		Assert.Equal(fcE_LANGUAGE_TYPE.DEU, fcGameServiceType.LANGUAGE_TYPE);
	}
}
