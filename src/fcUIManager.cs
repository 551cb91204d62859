/*
 * Owns the game's UI. It lazily builds two camera roots and opens one full-screen fcUIScene at a
 * time, either when Unity loads a scene or when ChangeScene is called. Global UIs are created on
 * first read of their properties and stay in _global_list. Screens and globals come from prefabs
 * named after their class minus the first two characters, and are cached by fcE_UI_TYPE. CloseUI
 * destroys the screens before a Unity scene change. ChangeScene records the previous screen and
 * tells every global and the lobby hero view. SetReservationScene decides where MovePrevScene and
 * the back key return.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens screens (fcUIScene prefabs named after their class without "fc") under the scene UI
/// camera, keeps the global UIs under the global UI camera, and offers the widget helpers.
/// </summary>
public class fcUIManager : fcSingleton<fcUIManager>
{
	/// <summary>
	/// Grey tint given to a disabled button's widgets by SetUIButton_EndbleColor.
	/// </summary>
	public static Color _disable_color = new Color(0.4f, 0.4f, 0.4f, 1f);

	/// <summary>
	/// One instance per screen type; screens that are left are hidden, not destroyed, and are
	/// reused on the next visit until CloseUI.
	/// </summary>
	Dictionary<fcE_UI_TYPE, fcUIScene> _scene_list = new Dictionary<fcE_UI_TYPE, fcUIScene>();
	/// <summary>
	/// Globals by type; _GetGlobal adds entries and nothing here removes them, so globals survive
	/// CloseUI.
	/// </summary>
	Dictionary<fcE_UI_TYPE, Component> _global_list = new Dictionary<fcE_UI_TYPE, Component>();
	Dictionary<fcE_EMOTICON_TYPE, string> _emoticon_list = new Dictionary<fcE_EMOTICON_TYPE, string>();

	UICamera _ui_scene_camera = null;
	Camera _scene_camera = null;
	UICamera _ui_global_camera = null;
	Camera _global_camera = null;

	/// <summary>
	/// Build index of the last Unity scene whose default screen was opened; -1 makes the first load
	/// always open one.
	/// </summary>
	int _open_scene_index = -1;
	/// <summary>
	/// Where MovePrevScene goes next; None sends it to the lobby (M_Main).
	/// </summary>
	fcE_UI_TYPE _reservation_scene = fcE_UI_TYPE.None;
	int _reservation_part = 0;

	/// <summary>
	/// Holds an fcE_UI_TYPE as int and is cast back wherever a screen is looked up.
	/// </summary>
	public int m_iCurUIType { get; private set; }
	public int m_iCurPart { get; set; }
	public fcE_UI_TYPE p_history_scene { get; private set; }
	public int p_history_part { get; private set; }
	public fcE_UI_TYPE p_reservation_scene { get { return _reservation_scene; } }
	public Action<fcE_UI_TYPE> p_cb_change_scene { get; set; }

	public bool p_start_download { get; set; }
	public fcUIS_Loading p_s_loading_ui { get; set; }
	public bool p_do_notify { get; set; }
	public Dictionary<int, string> p_announce_info = new Dictionary<int, string>();

	#region Roots and cameras
	/// <summary>
	/// Two UI roots, each a camera with a UICamera: screens go under the scene one, global UIs under
	/// the global one drawn above it. Their masks take every layer, as views carry no layers.
	/// </summary>
	void _InitRoot()
	{
		// Both roots are built together, so checking one field tells whether setup has run.
		if (_ui_scene_camera != null)
		{
			return;
		}
		_CreateRoot("UIRoot_Scene", 0f, ref _ui_scene_camera, ref _scene_camera);
		// Depth 10 against 0 makes the global camera draw after the scene camera, so global UIs
		// appear above screens.
		_CreateRoot("UIRoot_Global", 10f, ref _ui_global_camera, ref _global_camera);
	}

	void _CreateRoot(string name, float depth, ref UICamera ui_camera, ref Camera camera)
	{
		GameObject root = new GameObject(name);
		// The roots are children of the manager and live as long as it does; SetParent with false
		// keeps their local transform at identity.
		root.transform.SetParent(transform, false);
		GameObject go_camera = new GameObject("Camera");
		go_camera.transform.SetParent(root.transform, false);
		camera = go_camera.AddComponent<Camera>();
		camera.depth = depth;
		ui_camera = go_camera.AddComponent<UICamera>();
	}

	/// <summary>
	/// Every accessor builds the roots on first use, so callers need no setup call first.
	/// </summary>
	public UICamera p_ui_scene_camera { get { _InitRoot(); return _ui_scene_camera; } }
	public Camera p_scene_camera { get { _InitRoot(); return _scene_camera; } }
	public UICamera p_ui_global_camera { get { _InitRoot(); return _ui_global_camera; } }
	public Camera p_global_camera { get { _InitRoot(); return _global_camera; } }

	public Vector3 GetScreenMousePos()
	{
		// Mouse position measured from the screen centre: on a 1280x720 screen a mouse at (640,
		// 360) gives (0, 0).
		return new Vector3(Input.mousePosition.x - Screen.width * 0.5f, Input.mousePosition.y - Screen.height * 0.5f, 0f);
	}

	public Vector3 GetWP2SP(Vector3 world)
	{
		// The world point is projected by the main 3D camera and then mapped into the UI camera's
		// space; z is set to 0 so the 3D depth does not carry into the UI position.
		Vector3 screen = Camera.main.WorldToScreenPoint(world);
		screen.z = 0f;
		return p_scene_camera.ScreenToWorldPoint(screen);
	}

	public bool IsVirtualMove()
	{
		// The pad counts as moving while its p_last_angle is 0 or more; without a battle screen or
		// pad the answer is false.
		return p_battle_ui != null && p_battle_ui.p_virtual_pad != null && p_battle_ui.p_virtual_pad.p_last_angle >= 0f;
	}
	#endregion

	#region Scene switching
	void Awake()
	{
		// Subscribed here and removed in OnDestroy, so a destroyed manager is not called on later
		// scene loads.
		SceneManager.sceneLoaded += _OnSceneLoaded;
	}

	void OnDestroy()
	{
		SceneManager.sceneLoaded -= _OnSceneLoaded;
	}

	void _OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		OpenSceneUI(scene.buildIndex);
	}

	/// <summary>
	/// Called when a Unity scene has loaded: opens that scene's default screen when
	/// the scene type changed or no screen is open (a reloaded battle scene opens B_Loading itself).
	/// </summary>
	public void OpenSceneUI(int scene_index)
	{
		// Reloading the same Unity scene while a screen is open does nothing; after CloseUI has
		// reset m_iCurUIType to None, the same index opens its screen again.
		if (scene_index == _open_scene_index && m_iCurUIType != (int)fcE_UI_TYPE.None)
		{
			return;
		}
		_open_scene_index = scene_index;
		// The build index is cast to fcE_GAMESCENE_TYPE; an index not listed here is recorded but
		// opens no screen.
		switch ((fcE_GAMESCENE_TYPE)scene_index)
		{
			case fcE_GAMESCENE_TYPE.LoginScene:
				ChangeScene(fcE_UI_TYPE.L_PlatformLogin);
				break;
			case fcE_GAMESCENE_TYPE.SelectServerScene:
				ChangeScene(fcE_UI_TYPE.SS_SelectServer);
				break;
			case fcE_GAMESCENE_TYPE.MainScene:
				// The lobby 3D object is made once and kept until CloseUI; the component is added
				// when the prefab lacks it.
				if (p_main_scene_object == null)
				{
					GameObject go = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate("MainSceneObject");
					p_main_scene_object = go.GetComponent<fcMainSceneObject>();
					if (p_main_scene_object == null)
					{
						p_main_scene_object = go.AddComponent<fcMainSceneObject>();
					}
				}
				ChangeScene(fcE_UI_TYPE.M_Loading);
				break;
			case fcE_GAMESCENE_TYPE.BattleScene:
				ChangeScene(fcE_UI_TYPE.B_Loading);
				break;
		}
	}

	public void ChangeScene(fcE_UI_TYPE type, int part = 0)
	{
		// History is recorded before anything changes; re-opening the current type makes the
		// history equal the new type.
		p_history_scene = (fcE_UI_TYPE)m_iCurUIType;
		p_history_part = m_iCurPart;

		fcUIScene old_scene = _GetScene((fcE_UI_TYPE)m_iCurUIType);
		// For the same type the open screen is not closed; only its part changes through
		// ChangeScenePart.
		if ((int)type != m_iCurUIType && old_scene != null)
		{
			old_scene.CloseScene();
			old_scene.gameObject.SetActive(false);
		}

		fcUIScene scene = _GetScene(type);
		if (scene == null)
		{
			// _CreateScene throws for a type it does not know, so scene is never null below.
			scene = _CreateScene(type);
		}

		m_iCurUIType = (int)type;
		m_iCurPart = part;

		fcE_GAMESCENE_TYPE game_scene = fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType;
		if (game_scene == fcE_GAMESCENE_TYPE.MainScene || game_scene == fcE_GAMESCENE_TYPE.BattleScene)
		{
			// In the lobby and battle scenes the title bar is created here if needed, so it exists
			// before the globals are told of the change.
			_GetGlobal<fcUIM_TitleBar>(fcE_UI_TYPE.G_TitleBar);
		}
		// The values are copied because a global's ChangeScene may read a property that creates
		// another global, which would change the dictionary during the loop.
		foreach (Component global in new List<Component>(_global_list.Values))
		{
			fcUIGlobal ui_global = global as fcUIGlobal;
			if (ui_global != null)
			{
				ui_global.ChangeScene(type, part);
			}
		}
		if (p_main_scene_object != null && p_main_scene_object.p_hero_view != null)
		{
			p_main_scene_object.p_hero_view.ChangeScene(type);
		}

		// The screen is activated before ChangeScenePart, so the part change runs on an active
		// object.
		scene.gameObject.SetActive(true);
		scene.ChangeScenePart(part);
	}

	fcUIScene _GetScene(fcE_UI_TYPE type)
	{
		fcUIScene scene = null;
		_scene_list.TryGetValue(type, out scene);
		return scene;
	}

	fcUIScene _CreateScene(fcE_UI_TYPE type)
	{
		switch (type)
		{
			case fcE_UI_TYPE.L_PlatformLogin: return _CreateScene<fcUIL_PlatformLogin>(type);
			case fcE_UI_TYPE.SS_SelectServer: return _CreateScene<fcUISS_ServerSelect>(type);
			case fcE_UI_TYPE.M_Loading: return _CreateScene<fcUIM_Loading>(type);
			case fcE_UI_TYPE.M_NickName: return _CreateScene<fcUIM_NickName>(type);
			case fcE_UI_TYPE.M_CreateHero: return _CreateScene<fcUIM_CreateHero>(type);
			case fcE_UI_TYPE.M_SelectHero: return _CreateScene<fcUIM_SelectHero>(type);
			case fcE_UI_TYPE.M_HeroInfo_Equip: return _CreateScene<fcUIM_HeroInfo_Scene_Equip>(type);
			case fcE_UI_TYPE.M_HeroInfo_SkillStone: return _CreateScene<fcUIM_HeroInfo_Scene_SkillStone>(type);
			case fcE_UI_TYPE.M_HeroInfo_Smithing: return _CreateScene<fcUIM_HeroInfo_Scene_Smithing>(type);
			case fcE_UI_TYPE.M_HeroInfo_Artifact: return _CreateScene<fcUIM_HeroInfo_Scene_Artifact>(type);
			case fcE_UI_TYPE.M_HeroInfo_Warehouse: return _CreateScene<fcUIM_HeroInfo_Scene_Warehouse>(type);
			case fcE_UI_TYPE.M_HeroInfo_Avatar: return _CreateScene<fcUIM_HeroInfo_Scene_Avatar>(type);
			case fcE_UI_TYPE.M_Option: return _CreateScene<fcUIM_Option>(type);
			case fcE_UI_TYPE.M_PlayerSkill: return _CreateScene<fcUIM_PlayerSkill>(type);
			case fcE_UI_TYPE.M_Quest: return _CreateScene<fcUIM_Quest>(type);
			case fcE_UI_TYPE.M_Shop: return _CreateScene<fcUIM_Shop>(type);
			case fcE_UI_TYPE.M_MailBox: return _CreateScene<fcUIM_MailBox>(type);
			case fcE_UI_TYPE.M_Main: return _CreateScene<fcUIM_Main>(type);
			case fcE_UI_TYPE.M_Stage: return _CreateScene<fcUIM_Stage>(type);
			case fcE_UI_TYPE.M_Guild: return _CreateScene<fcUIM_Guild>(type);
			case fcE_UI_TYPE.M_Guild_GuildList: return _CreateScene<fcUIM_Guild_GuildList>(type);
			case fcE_UI_TYPE.M_Raid: return _CreateScene<fcUIM_Raid>(type);
			case fcE_UI_TYPE.M_Friend: return _CreateScene<fcUIM_Friend>(type);
			case fcE_UI_TYPE.M_Ranking: return _CreateScene<fcUIM_Ranking>(type);
			case fcE_UI_TYPE.M_Notify: return _CreateScene<fcUIM_Notify>(type);
			case fcE_UI_TYPE.M_Reward: return _CreateScene<fcUIM_Reward>(type);
			case fcE_UI_TYPE.M_ContinueityQuest: return _CreateScene<fcUIM_Quest_ContinuityQuest>(type);
			case fcE_UI_TYPE.B_Loading:
				// The battle screen is there (hidden) while loading: the loading preloads its resources.
				if (_GetScene(fcE_UI_TYPE.B_Battle) == null)
				{
					_CreateScene<fcUIB_Battle>(fcE_UI_TYPE.B_Battle).gameObject.SetActive(false);
				}
				return _CreateScene<fcUIB_Loading>(type);
			case fcE_UI_TYPE.B_Battle: return _CreateScene<fcUIB_Battle>(type);
		}
		// Types without a case, such as the global UI types, throw here.
		throw new ArgumentException("no screen for " + type);
	}

	T _CreateScene<T>(fcE_UI_TYPE type) where T : fcUIScene
	{
		// Prefab name is the class name minus its first two characters: fcUIM_Shop loads
		// "UIM_Shop". It goes under the scene camera, and ChangeScene activates it.
		T scene = CreateUI<T>(p_ui_scene_camera.transform, typeof(T).Name.Substring(2));
		// A cached entry of the same type is replaced.
		_scene_list[type] = scene;
		return scene;
	}

	public void SetReservationScene()
	{
		// Reserves the screen and part on display now, so a later MovePrevScene returns here.
		SetReservationScene(m_iCurUIType, m_iCurPart);
	}

	public void SetReservationScene(fcE_UI_TYPE type, int part)
	{
		_reservation_scene = type;
		_reservation_part = part;
	}

	public void SetReservationScene(int type, int part)
	{
		SetReservationScene((fcE_UI_TYPE)type, part);
	}

	/// <summary>
	/// Goes to the reserved screen (and clears the reservation), or to the lobby when none is set.
	/// </summary>
	public void MovePrevScene()
	{
		// Read before ResetPrevScene clears them.
		fcE_UI_TYPE type = _reservation_scene;
		int part = _reservation_part;
		ResetPrevScene();
		if (type == fcE_UI_TYPE.None)
		{
			ChangeScene(fcE_UI_TYPE.M_Main);
		}
		else
		{
			ChangeScene(type, part);
		}
	}

	public void ResetPrevScene()
	{
		_reservation_scene = fcE_UI_TYPE.None;
		_reservation_part = 0;
	}

	/// <summary>
	/// Quest "go" button: screen and part by enum name, mapkey the mission to select (0: none).
	/// </summary>
	public void MoveScene(string scene, string part, int mapkey)
	{
		// Enum.Parse throws on a name that is not in the enum; an empty part string means part 0.
		fcE_UI_TYPE type = (fcE_UI_TYPE)Enum.Parse(typeof(fcE_UI_TYPE), scene);
		int ipart = 0;
		if (part.Length > 0)
		{
			ipart = (int)(fcE_UI_PART)Enum.Parse(typeof(fcE_UI_PART), part);
		}
		if (mapkey > 0)
		{
			// The mission is stored before the screen opens, so the new screen sees it when it
			// sets itself up.
			fcSingleton<fcPlayerInfo>.Instance.SetMissionInfo(fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(mapkey, fcE_DATAINFO_TYPE.Mission));
		}
		ChangeScene(type, ipart);
	}

	public void ShowInven()
	{
		fcUIM_HeroInfo_View_Base.SetTweemAnimation();
		ChangeScene(fcE_UI_TYPE.M_HeroInfo_Equip);
	}

	public void HeroViewEquip(fcDataInfoItem data, bool equip)
	{
		if (p_main_scene_object != null && p_main_scene_object.p_hero_view != null)
		{
			p_main_scene_object.p_hero_view.UpdateCharacter(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero);
		}
	}

	/// <summary>
	/// Back key / title-bar exit: the global UIs first, then the screen, then back to the reserved
	/// screen or the lobby. False when nothing took it (in the lobby).
	/// </summary>
	public bool OnBack()
	{
		// Copied for the same reason as in ChangeScene. Only active globals are asked, and the
		// first that handles the key ends the search.
		foreach (Component global in new List<Component>(_global_list.Values))
		{
			fcUIGlobal ui_global = global as fcUIGlobal;
			if (ui_global != null && ui_global.gameObject.activeSelf && ui_global.OnBack())
			{
				return true;
			}
		}
		fcUIScene scene = _GetScene((fcE_UI_TYPE)m_iCurUIType);
		if (scene != null && scene.OnBack())
		{
			return true;
		}
		// Screen types below M_Loading or above M_Count, and the lobby itself, do not step back;
		// this relies on the order of fcE_UI_TYPE. From M_Shop with no reservation the key leads
		// to M_Main.
		if (m_iCurUIType < (int)fcE_UI_TYPE.M_Loading || m_iCurUIType == (int)fcE_UI_TYPE.M_Main || m_iCurUIType > (int)fcE_UI_TYPE.M_Count)
		{
			return false;
		}
		MovePrevScene();
		return true;
	}

	void Update()
	{
		// In Unity the Android back button also arrives as Escape.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnBack();
		}
	}

	/// <summary>
	/// Before a Unity scene change: closes and destroys every screen and the lobby 3D object.
	/// </summary>
	public void CloseUI()
	{
		fcUIScene cur = _GetScene((fcE_UI_TYPE)m_iCurUIType);
		if (cur != null)
		{
			// Only the current screen gets CloseScene; hidden screens were closed when they were
			// left.
			cur.CloseScene();
		}
		foreach (fcUIScene scene in _scene_list.Values)
		{
			Destroy(scene.gameObject);
		}
		// Cleared so the next ChangeScene creates fresh screens; globals are kept.
		_scene_list.Clear();
		if (p_main_scene_object != null)
		{
			Destroy(p_main_scene_object.gameObject);
			p_main_scene_object = null;
		}
		// Resetting to None lets OpenSceneUI open a screen even when the same scene index loads
		// again.
		m_iCurUIType = (int)fcE_UI_TYPE.None;
		m_iCurPart = 0;
	}

	public void ClearUIWhenStartBattle()
	{
		// Each check comes first so the property getters do not create a global only to close it.
		if (IsLoadGlobalUI(fcE_UI_TYPE.G_Tooltip))
		{
			p_tooltip.Close();
		}
		if (IsLoadGlobalUI(fcE_UI_TYPE.G_TalkBox))
		{
			p_talk_box.Hide();
		}
		if (IsLoadGlobalUI(fcE_UI_TYPE.G_SelectSkill))
		{
			p_select_skill.Show(false);
		}
	}

	public void NetClose()
	{
		// Same check, so a network close does not create the loading UI.
		if (IsLoadGlobalUI(fcE_UI_TYPE.G_Loading))
		{
			p_loading.Show(false);
		}
	}

	public bool IsLoadGlobalUI(fcE_UI_TYPE type)
	{
		return _global_list.ContainsKey(type);
	}
	#endregion

	#region Global UIs
	T _GetGlobal<T>(fcE_UI_TYPE type) where T : Component
	{
		Component global = null;
		if (_global_list.TryGetValue(type, out global))
		{
			return (T)global;
		}
		// Globals go under the global camera; the component is added when the prefab lacks it.
		GameObject go = CreateUI(p_ui_global_camera.transform, typeof(T).Name.Substring(2));
		T comp = go.GetComponent<T>();
		if (comp == null)
		{
			comp = go.AddComponent<T>();
		}
		_global_list[type] = comp;
		fcUIGlobal ui_global = comp as fcUIGlobal;
		// A newly created global is told the current screen right away, matching what existing
		// globals heard in ChangeScene; it is skipped when no screen is open.
		if (ui_global != null && m_iCurUIType != (int)fcE_UI_TYPE.None)
		{
			ui_global.ChangeScene((fcE_UI_TYPE)m_iCurUIType, m_iCurPart);
		}
		return comp;
	}

	/// <summary>
	/// Reading any of these properties creates that global if it does not exist yet; use
	/// IsLoadGlobalUI to test for one without creating it.
	/// </summary>
	public fcUIG_BoxBase p_message_box { get { return _GetGlobal<fcUIG_BoxBase>(fcE_UI_TYPE.G_MessageBox); } }
	public fcUIG_Chat p_chat { get { return _GetGlobal<fcUIG_Chat>(fcE_UI_TYPE.G_Chat); } }
	public fcUIG_Loading p_loading { get { return _GetGlobal<fcUIG_Loading>(fcE_UI_TYPE.G_Loading); } }
	public fcUIG_Notify p_Notify { get { return _GetGlobal<fcUIG_Notify>(fcE_UI_TYPE.G_NotifyMessage); } }
	public fcUIG_Quest p_quest { get { return _GetGlobal<fcUIG_Quest>(fcE_UI_TYPE.G_Quest); } }
	public fcUIM_TitleBar p_titlebar { get { return _GetGlobal<fcUIM_TitleBar>(fcE_UI_TYPE.G_TitleBar); } }
	public fcUIG_FadeInOut p_fade { get { return _GetGlobal<fcUIG_FadeInOut>(fcE_UI_TYPE.G_FadeInOut); } }
	public fcUIG_Tooltip p_tooltip { get { return _GetGlobal<fcUIG_Tooltip>(fcE_UI_TYPE.G_Tooltip); } }
	public fcUIG_SelectSkill p_select_skill { get { return _GetGlobal<fcUIG_SelectSkill>(fcE_UI_TYPE.G_SelectSkill); } }
	public fcUIG_TalkBox p_talk_box { get { return _GetGlobal<fcUIG_TalkBox>(fcE_UI_TYPE.G_TalkBox); } }
	public fcUIG_InputBox p_Input_box { get { return _GetGlobal<fcUIG_InputBox>(fcE_UI_TYPE.G_InputBox); } }
	public fcUIG_DragObject p_drag_object { get { return _GetGlobal<fcUIG_DragObject>(fcE_UI_TYPE.G_DragObject); } }
	public fcUIG_RewardPopup p_reward_popup { get { return _GetGlobal<fcUIG_RewardPopup>(fcE_UI_TYPE.G_RewardPopup); } }
	public fcUIG_Purchase p_purchase { get { return _GetGlobal<fcUIG_Purchase>(fcE_UI_TYPE.G_Purchase); } }
	public fcUIG_TopMessageBox p_top_message_box { get { return _GetGlobal<fcUIG_TopMessageBox>(fcE_UI_TYPE.G_TopMessageBox); } }
	public fcUIG_TimeBox p_time_box { get { return _GetGlobal<fcUIG_TimeBox>(fcE_UI_TYPE.G_TimeBox); } }
	public fcUIG_Party_Loading p_party_loading { get { return _GetGlobal<fcUIG_Party_Loading>(fcE_UI_TYPE.G_Party_Loading); } }
	public fcUIM_Shop_Popup p_shop_popup { get { return _GetGlobal<fcUIM_Shop_Popup>(fcE_UI_TYPE.G_Shop_popup); } }
	public fcUIG_PlayerSelect p_player_select { get { return _GetGlobal<fcUIG_PlayerSelect>(fcE_UI_TYPE.G_PlayerSelect); } }
	public fcUIM_OpenContents p_open_contents { get { return _GetGlobal<fcUIM_OpenContents>(fcE_UI_TYPE.G_OpenContents); } }
	public fcUIG_PopupList p_popup_list { get { return _GetGlobal<fcUIG_PopupList>(fcE_UI_TYPE.G_PopupList); } }

	/// <summary>
	/// Set by OpenSceneUI for the lobby scene and cleared by CloseUI.
	/// </summary>
	public fcMainSceneObject p_main_scene_object { get; private set; }
	#endregion

	#region Screens
	T _Scene<T>(fcE_UI_TYPE type) where T : fcUIScene
	{
		// Returns null when the screen has not been created or was destroyed by CloseUI, so
		// callers of these properties must check for null.
		return _GetScene(type) as T;
	}

	public fcUISS_ServerSelect p_server_select_ui { get { return _Scene<fcUISS_ServerSelect>(fcE_UI_TYPE.SS_SelectServer); } }
	public fcUIM_SelectHero p_select_hero_ui { get { return _Scene<fcUIM_SelectHero>(fcE_UI_TYPE.M_SelectHero); } }
	public fcUIM_HeroInfo_Scene_Equip p_s_equip_ui { get { return _Scene<fcUIM_HeroInfo_Scene_Equip>(fcE_UI_TYPE.M_HeroInfo_Equip); } }
	public fcUIM_HeroInfo_Scene_SkillStone p_s_skillstone_ui { get { return _Scene<fcUIM_HeroInfo_Scene_SkillStone>(fcE_UI_TYPE.M_HeroInfo_SkillStone); } }
	public fcUIM_HeroInfo_Scene_Smithing p_smithing_ui { get { return _Scene<fcUIM_HeroInfo_Scene_Smithing>(fcE_UI_TYPE.M_HeroInfo_Smithing); } }
	public fcUIM_HeroInfo_Scene_Artifact p_artifact_ui { get { return _Scene<fcUIM_HeroInfo_Scene_Artifact>(fcE_UI_TYPE.M_HeroInfo_Artifact); } }
	public fcUIM_Option p_option_ui { get { return _Scene<fcUIM_Option>(fcE_UI_TYPE.M_Option); } }
	public fcUIM_PlayerSkill p_playerskill_ui { get { return _Scene<fcUIM_PlayerSkill>(fcE_UI_TYPE.M_PlayerSkill); } }
	public fcUIM_Quest p_quest_ui { get { return _Scene<fcUIM_Quest>(fcE_UI_TYPE.M_Quest); } }
	public fcUIM_Shop p_shop_ui { get { return _Scene<fcUIM_Shop>(fcE_UI_TYPE.M_Shop); } }
	public fcUIM_MailBox p_mailbax_ui { get { return _Scene<fcUIM_MailBox>(fcE_UI_TYPE.M_MailBox); } }
	public fcUIM_Main p_main_ui { get { return _Scene<fcUIM_Main>(fcE_UI_TYPE.M_Main); } }
	public fcUIM_Stage p_stage_ui { get { return _Scene<fcUIM_Stage>(fcE_UI_TYPE.M_Stage); } }
	public fcUIM_Guild p_guild_ui { get { return _Scene<fcUIM_Guild>(fcE_UI_TYPE.M_Guild); } }
	public fcUIM_Guild_GuildList p_guild_list_ui { get { return _Scene<fcUIM_Guild_GuildList>(fcE_UI_TYPE.M_Guild_GuildList); } }
	public fcUIM_Raid p_raid_ui { get { return _Scene<fcUIM_Raid>(fcE_UI_TYPE.M_Raid); } }
	public fcUIM_Friend p_friend_ui { get { return _Scene<fcUIM_Friend>(fcE_UI_TYPE.M_Friend); } }
	public fcUIM_Ranking p_ranking_ui { get { return _Scene<fcUIM_Ranking>(fcE_UI_TYPE.M_Ranking); } }
	public fcUIM_Notify p_notify_ui { get { return _Scene<fcUIM_Notify>(fcE_UI_TYPE.M_Notify); } }
	public fcUIM_Reward p_reward_ui { get { return _Scene<fcUIM_Reward>(fcE_UI_TYPE.M_Reward); } }
	public fcUIM_Quest_ContinuityQuest p_continuity_quest_ui { get { return _Scene<fcUIM_Quest_ContinuityQuest>(fcE_UI_TYPE.M_ContinueityQuest); } }
	public fcUIB_Battle p_battle_ui { get { return _Scene<fcUIB_Battle>(fcE_UI_TYPE.B_Battle); } }
	#endregion

	#region Sub-views set by the screens
	/// <summary>
	/// Screens store their views here; the manager reads them only in UpdateItemSlot, where null
	/// means the view is not open.
	/// </summary>
	public fcUIM_HeroInfo_View_Inven p_inven_view { get; set; }
	public fcUIM_HeroInfo_View_Inven p_warehouse_view { get; set; }
	public fcUIM_HeroInfo_View_Base p_base_view { get; set; }
	public fcUIM_HeroInfo_View_Equip p_equip_view { get; set; }
	public fcUIM_HeroInfo_View_Artifact p_artifact_view { get; set; }
	public fcUIM_HeroInfo_View_Avatar p_avatar_view { get; set; }
	public fcUIM_HeroInfo_View_Equip p_other_player_equip_view { get; set; }
	public fcUIM_HeroInfo_View_Artifact p_other_player_artifact_view { get; set; }
	public fcUIM_HeroInfo_View_Avatar p_other_player_avatar_view { get; set; }
	public fcUIM_Popup_ItemInfo p_popup_iteminfo_view { get; set; }
	public fcUIM_Popup_ItemInfo p_sync_popup_iteminfo_view { get; set; }

	/// <summary>
	/// Refreshes every registered item view; reset_pos reaches only the inventory and warehouse
	/// lists.
	/// </summary>
	public void UpdateItemSlot(bool reset_pos = true)
	{
		if (p_inven_view != null)
		{
			p_inven_view.UpdateItemSlots(reset_pos);
		}
		if (p_warehouse_view != null)
		{
			p_warehouse_view.UpdateItemSlots(reset_pos);
		}
		if (p_equip_view != null)
		{
			p_equip_view.UpdateItemSlots();
		}
		if (p_artifact_view != null)
		{
			p_artifact_view.UpdateItemSlots();
		}
		if (p_avatar_view != null)
		{
			p_avatar_view.UpdateItemSlots();
		}
	}
	#endregion

	#region Prefabs
	public GameObject CreateUI(Transform parent, string prefab)
	{
		GameObject go = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate(prefab);
		// A missing prefab throws instead of returning null.
		if (go == null)
		{
			throw new ArgumentException("prefab not found: " + prefab);
		}
		// SetParent with false keeps the prefab's local position, rotation and scale under the new
		// parent.
		if (parent != null)
		{
			go.transform.SetParent(parent, false);
		}
		return go;
	}

	/// <summary>
	/// active true forces the object on; false leaves it as instantiated and does not turn it off.
	/// </summary>
	public T CreateUI<T>(Transform parent, string prefab, bool active = false) where T : Component
	{
		GameObject go = CreateUI(parent, prefab);
		T comp = go.GetComponent<T>();
		if (comp == null)
		{
			comp = go.AddComponent<T>();
		}
		if (active)
		{
			go.SetActive(true);
		}
		return comp;
	}

	/// <summary>
	/// Puts an instance of the prefab (default: the name) in place of the child named placeholder,
	/// with the same parent, position and name (the callers' form: a second popup or view under its
	/// own name made from a shared prefab).
	/// </summary>
	public GameObject ReplaceFiletoOBJ(GameObject root, string placeholder, string prefab = null)
	{
		if (prefab == null)
		{
			prefab = placeholder;
		}
		// Without the placeholder, the new object is put straight under root and keeps the
		// prefab's position.
		GameObject old = fcGameObject.FindChild(root, placeholder);
		Transform parent = old != null ? old.transform.parent : root.transform;
		GameObject go = CreateUI(parent, prefab);
		go.name = placeholder;
		if (old != null)
		{
			go.transform.localPosition = old.transform.localPosition;
			go.transform.localScale = old.transform.localScale;
			// Destroy only takes effect at the end of the frame, so the old object is detached
			// first; a FindChild for the name in the same frame then finds the new object.
			old.transform.SetParent(null);
			Destroy(old);
		}
		return go;
	}
	#endregion

	#region Widget helpers
	public UILabel SetUILabel(GameObject root, string child, string text = "", bool is_key = true)
	{
		UILabel label = null;
		fcGameObject.FindComponent<UILabel>(root, child, ref label);
		if (label != null)
		{
			// With is_key, a non-empty text is a game-text key that is looked up; empty text is
			// written as it is, which clears the label without a lookup.
			label.text = is_key && text.Length > 0 ? fcSingleton<fcGameText>.Instance.GetText(text) : text;
		}
		return label;
	}

	public UILabel SetUILabelButton(GameObject root, string button, string text, bool is_key = true)
	{
		// Uses the button's child named "Label".
		return SetUILabelButton(root, button, "Label", text, is_key);
	}

	public UILabel SetUILabelButton(GameObject root, string button, string label_name, string text, bool is_key)
	{
		GameObject go_button = fcGameObject.FindChild(root, button);
		if (go_button == null)
		{
			return null;
		}
		return SetUILabel(go_button, label_name, text, is_key);
	}

	public GameObject SetGameObjectActive(GameObject root, string child, bool active)
	{
		GameObject go = fcGameObject.FindChild(root, child);
		if (go != null)
		{
			go.SetActive(active);
		}
		return go;
	}

	/// <summary>
	/// Enables or disables a button; with tint_children its widgets are greyed out as well.
	/// </summary>
	public void SetUIButton_EndbleColor(GameObject button, bool enable, bool tint_children = false)
	{
		// Taps reach NGUI widgets through their collider, so switching it off stops clicks without
		// changing the button's look.
		Collider col = button.GetComponent<Collider>();
		if (col != null)
		{
			col.enabled = enable;
		}
		if (tint_children)
		{
			foreach (UIWidget widget in button.GetComponentsInChildren<UIWidget>(true))
			{
				// Inactive children are tinted too, so they have the right colour when they appear
				// later.
				widget.color = enable ? Color.white : _disable_color;
			}
		}
	}

	public UISprite SetSprite(GameObject root, string child, string sprite)
	{
		GameObject go = fcGameObject.FindChild(root, child);
		return go != null ? SetSprite(go, sprite) : null;
	}

	public UISprite SetSprite(GameObject go, string sprite)
	{
		UISprite ui_sprite = go.GetComponent<UISprite>();
		if (ui_sprite != null)
		{
			ui_sprite.spriteName = sprite;
		}
		return ui_sprite;
	}

	/// <summary>
	/// Turns on the toggle of that name in the toggle group (the others of the group go off).
	/// </summary>
	public void CheckToggleGroup(int group, string name)
	{
		// Scans NGUI's list of all toggles and sets the first with matching group and name; when
		// none matches nothing changes.
		for (int i = 0; i < UIToggle.list.size; ++i)
		{
			UIToggle toggle = UIToggle.list[i];
			if (toggle.group == group && toggle.name == name)
			{
				toggle.value = true;
				return;
			}
		}
	}

	public UITexture CreateTexture(UITexture tex, string texture_name, fcE_CREATE_TEXTRUE_OPETION option = fcE_CREATE_TEXTRUE_OPETION.Transparant)
	{
		// ".png" is appended to the name; anything loaded that is not a Texture2D leaves
		// mainTexture null.
		tex.mainTexture = fcSingleton<fcResourceManager>.Instance.Load(texture_name + ".png") as Texture2D;
		if (option == fcE_CREATE_TEXTRUE_OPETION.Not_Transparant)
		{
			// Only Not_Transparant swaps the material, and it makes a new Material on each call;
			// other options keep the current material.
			tex.material = new Material(Shader.Find("FC_Map/Texture_Alpha"));
		}
		return tex;
	}

	public UITexture CreateTexture(UITexture tex, string texture_name, bool with_alpha)
	{
		// true maps to Transparant_With_Alpha_Texture, false to Transparant.
		return CreateTexture(tex, texture_name, with_alpha ? fcE_CREATE_TEXTRUE_OPETION.Transparant_With_Alpha_Texture : fcE_CREATE_TEXTRUE_OPETION.Transparant);
	}

	public UITexture CreateTexture(GameObject go, string texture_name, fcE_CREATE_TEXTRUE_OPETION option = fcE_CREATE_TEXTRUE_OPETION.Transparant)
	{
		return CreateTexture(go.GetComponent<UITexture>(), texture_name, option);
	}

	public void CreateTextureAsync(UITexture tex, string texture_name, Callback call = null, fcE_CREATE_TEXTRUE_OPETION option = fcE_CREATE_TEXTRUE_OPETION.Transparant)
	{
		// The texture arrives later, so the widget is checked again in the callback; it may have
		// been destroyed meanwhile, and call still runs either way.
		fcSingleton<fcResourceManager>.Instance.AddAsyncLoadData(texture_name + ".png", typeof(Texture2D), delegate(string file_name, UnityEngine.Object obj, object param)
		{
			if (tex != null)
			{
				tex.mainTexture = obj as Texture2D;
			}
			if (call != null)
			{
				call();
			}
		});
	}

	public void SetGuildIcon(UITexture[] icons, short[] symbol)
	{
		// Stops at the shorter array: with 3 icons and 2 symbols, the third icon is left as it
		// was.
		for (int i = 0; i < icons.Length && i < symbol.Length; ++i)
		{
			if (icons[i] == null)
			{
				continue;
			}
			if (symbol[i] > 0)
			{
				fcDataInfoGuildIcon icon = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoGuildIcon>(symbol[i], fcE_DATAINFO_TYPE.GuildIcon);
				CreateTexture(icons[i], icon._texture_name, fcE_CREATE_TEXTRUE_OPETION.Transparant_With_Alpha_Texture);
				icons[i].color = Color.white;
			}
			else
			{
				// A symbol of 0 or less keeps the layer but makes it fully transparent instead of
				// deactivating it.
				icons[i].color = new Color(1f, 1f, 1f, 0f);
			}
		}
	}

	public void SetFlagDataUI(UITexture flag, int nation_code)
	{
		fcDataInfoFlag data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoFlag>(nation_code, fcE_DATAINFO_TYPE.Flag);
		if (data != null)
		{
			// An unknown nation code leaves the texture unchanged.
			CreateTextureAsync(flag, data._icon);
		}
	}

	public void SetLogoTexture(UITexture tex)
	{
		CreateTexture(tex, "Logo", fcE_CREATE_TEXTRUE_OPETION.Transparant_With_Alpha_Texture);
	}

	/// <summary>
	/// Shows the reward's icon in the "Icon" texture under go and returns its count text (with_name: after
	/// the item's name for an item, else the reward type's text).
	/// </summary>
	public string SetRewardItemUI(fcRewardData data, GameObject go, bool with_name = false)
	{
		UITexture icon = null;
		fcGameObject.FindComponent<UITexture>(go, "Icon", ref icon);
		if (icon != null)
		{
			// The texture name comes from GetTextureNameRewardType, which looks up item or skill
			// data for those two reward kinds.
			CreateTexture(icon, GetTextureNameRewardType(data.type, data.value));
		}
		string count = fcSingleton<fcGameText>.Instance.GetNumberComma(data.count);
		if (with_name)
		{
			fcDataInfoItem item = data.type == fcE_REWARD_TYPE.Item ? fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(data.value, fcE_DATAINFO_TYPE.Item) : null;
			// Rewards that are not items, or items without data, use the text "GT_REWARD_TYPE_"
			// plus the type name.
			return (item != null ? item._name : fcSingleton<fcGameText>.Instance.GetText("GT_REWARD_TYPE_" + data.type)) + " " + count;
		}
		return count;
	}
	#endregion

	#region Names and sprites
	public bool LoadDataEmoticonList()
	{
		fcDataLoader loader = new fcDataLoader();
		// Each check returns false right away; a bad row stops the load after the list has been
		// cleared and partly filled.
		if (loader.LoadText("EmoticonList.txt") == false)
		{
			return false;
		}
		fcDataSheet sheet = loader.FindSheet("EmoticonList.txt");
		if (sheet == null)
		{
			return false;
		}
		_emoticon_list.Clear();
		sheet.Begin();
		while (sheet.Next())
		{
			string name = string.Empty;
			string text = string.Empty;
			if (sheet.GetData<string>("Name", ref name, false) == false || sheet.GetData<string>("Text", ref text, false) == false)
			{
				return false;
			}
			// The name is trimmed and parsed as an enum name, and an unknown name throws; a
			// repeated name keeps the later row's text.
			_emoticon_list[(fcE_EMOTICON_TYPE)Enum.Parse(typeof(fcE_EMOTICON_TYPE), name.Trim())] = text;
		}
		return true;
	}

	public bool LoadDataFirstOpenUIList()
	{
		fcDataLoader loader = new fcDataLoader();
		// Only checks that the file and its sheet load; nothing is kept from it here.
		return loader.LoadText("FirstOpenUIList.txt") && loader.FindSheet("FirstOpenUIList.txt") != null;
	}

	public string GetEmoticon(fcE_EMOTICON_TYPE type)
	{
		string text = null;
		// An emoticon without an entry gives an empty string.
		return _emoticon_list.TryGetValue(type, out text) ? text : string.Empty;
	}

	public static string GetMissionIconName(fcE_SUB_MISSION_TYPE type)
	{
		return "Icon_Mission_" + type;
	}

	/// <summary>
	/// The player's clear grade sprite of a mission, empty when not cleared; mission 0 stands for
	/// the stage's last mission, whose clear opens the stage's party contents.
	/// </summary>
	public string GetGradeName(int stage_level, int mission_index = 0)
	{
		// Mission 0 is looked up as mission 10: GetGradeName(3) reads the record of stage 3,
		// mission 10, and returns "" when there is none.
		BattleRecordInfo info = fcSingleton<fcBattleManager>.Instance.GetMissionRecordInfo(stage_level, mission_index > 0 ? mission_index : 10);
		return info == null ? string.Empty : GetGradeName((fcE_MISSION_CLEAR_GRADE)info.grade);
	}

	public string GetGradeName(fcE_MISSION_CLEAR_GRADE grade)
	{
		// None gives an empty string; any other grade gives "Grade_" plus its enum name.
		return grade == fcE_MISSION_CLEAR_GRADE.None ? string.Empty : "Grade_" + grade;
	}

	public string GetSpriteNameRankingType(int rank)
	{
		// Ranks 1 to 3 have their own sprite; 0, negative ranks and 4 or more use "Rank_Etc".
		return rank >= 1 && rank <= 3 ? "Rank_" + rank : "Rank_Etc";
	}

	public string GetSpriteNameRewardType(fcE_SHOP_BUY_TYPE buy_type, fcE_ITEM_GAMEPOINT_TYPE point_type)
	{
		// Game-point purchases are named after the point type, others after the buy type.
		return buy_type == fcE_SHOP_BUY_TYPE.GamePoint ? "Icon_" + point_type : "Icon_" + buy_type;
	}

	public string GetSpriteNameRewardType(fcE_REWARD_TYPE type, int value)
	{
		// Stamina adds its value, so stamina 2 gives "Icon_Stamina_2".
		return type == fcE_REWARD_TYPE.Stamina ? "Icon_Stamina_" + value : "Icon_" + type;
	}

	/// <summary>
	/// Items and angel stones use their data icon; the other reward kinds a fixed texture.
	/// </summary>
	public string GetTextureNameRewardType(fcE_REWARD_TYPE type, int value)
	{
		switch (type)
		{
			case fcE_REWARD_TYPE.Item:
				// The data is used without a null check, so the item key must exist in the data.
				return fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(value, fcE_DATAINFO_TYPE.Item)._resouce_icon;
			case fcE_REWARD_TYPE.AngelStone:
				return fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(value, fcE_DATAINFO_TYPE.Skill)._icon_name;
			case fcE_REWARD_TYPE.Stamina:
				return "Reward_Stamina_" + value;
		}
		// Any other reward kind uses "Reward_" plus the type name.
		return "Reward_" + type;
	}

	public string GetAngelStoneSpriteName(fcE_ITEM_SKILLSTONE_TYPE type)
	{
		return "AngelStone_" + type;
	}
	#endregion
}
