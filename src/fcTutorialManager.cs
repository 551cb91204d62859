using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tutorials of the Tutorial / TutorialCondition sheets: once the loading screens allow it, starts
/// the first ready one whose conditions hold on the current screen, keeps the completed keys (the
/// server's list and acks) and sends the completion when a tutorial ends.
/// </summary>
public class fcTutorialManager : fcSingleton<fcTutorialManager>
{
	const string _btn_skip = "Btn_Skip";

	/// <summary>
	/// Tutorial key (the number of its GT_Tutorial_ texts) to its overlay; the prefab is the class
	/// name without "fc".
	/// </summary>
	static readonly Dictionary<int, Type> _ui_type_list = new Dictionary<int, Type>
	{
		{ 1, typeof(fcUITutorial_Battle) },
		{ 2, typeof(fcUITutorial_Equip_Skill_Stone) },
		{ 3, typeof(fcUITutorial_Select_Mission) },
		{ 4, typeof(fcUItutorial_Mana_Desce) },
		{ 5, typeof(fcUITutorial_Equip_Item) },
		{ 6, typeof(fcUITutorial_Mission_AngelStone) },
		{ 7, typeof(fcUITutorial_Buy_AngelStone) },
		{ 8, typeof(fcUITutorial_Free_AngelStone) },
		{ 9, typeof(fcUITutorial_LevelUp_Skill) },
		{ 10, typeof(fcUITutorial_Enter_Mission_1_3) },
		{ 11, typeof(fcUITutorial_Enter_Mission_1_4) },
		{ 12, typeof(fcUITutorial_Support_Box) },
		{ 13, typeof(fcUITutorial_Divide_Item) },
		{ 14, typeof(fcUITutorial_Reinforce_Item) },
		{ 15, typeof(fcUITutorial_Friend) },
		{ 16, typeof(fcUITutorial_PartyPlay) },
		{ 17, typeof(fcUITutorial_Artifact) },
		{ 18, typeof(fcUITutorial_Upgrade_Item) },
		{ 19, typeof(fcUITutorial_ReOption_Item) },
		{ 28, typeof(fcUITutorial_Local_Change) },
	};

	SortedDictionary<int, fcTutorial> _tutorial_list = new SortedDictionary<int, fcTutorial>();
	HashSet<int> _complete_list = new HashSet<int>();
	fcTutorial _running = null;

	public bool p_is_running { get { return _running != null; } }
	public bool p_update_tutorial { get; set; }
	public int p_delay_remove_key { get; set; }
	public bool p_use_mission_skip { get; set; }
	public bool p_use_key_skill { get; set; }
	public bool p_use_divide_item { get; set; }

	public void Init()
	{
		_tutorial_list.Clear();
		foreach (fcDataInfoBase info in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Tutorial].Values)
		{
			fcTutorial tutorial = new fcTutorial((fcDataInfoTutorial)info);
			tutorial.Init();
			if (_complete_list.Contains(tutorial.p_key))
			{
				tutorial.p_state = fcE_TUTORIAL_STATE.Success;
			}
			_tutorial_list[tutorial.p_key] = tutorial;
		}
	}

	/// <summary>
	/// The condition object of a condition row; the screen kinds (UIScene, FirstOpenUIScene,
	/// Mission) give null, as _IsOnScreen checks them when a tutorial would start.
	/// </summary>
	public fcTutorialCondition CreateCondition(fcDataInfoTutorialCondition data)
	{
		fcTutorialCondition condition = null;
		switch (data._condition_type)
		{
			case fcE_TUTORIAL_CONDITION_TYPE.TutorialMap: condition = new fcTC_TutorialMap(); break;
			case fcE_TUTORIAL_CONDITION_TYPE.HeroLevel: condition = new fcTC_HeroLevel(); break;
			case fcE_TUTORIAL_CONDITION_TYPE.MainQuest: condition = new fcTC_MainQuest(); break;
			case fcE_TUTORIAL_CONDITION_TYPE.PrevTutorial: condition = new fcTC_PrevTutorial(); break;
			default: return null;
		}
		condition.SetData(data);
		return condition;
	}

	public fcTutorial GetTutorial(int key)
	{
		fcTutorial tutorial = null;
		_tutorial_list.TryGetValue(key, out tutorial);
		return tutorial;
	}

	public bool IsComplete(int key)
	{
		return _complete_list.Contains(key);
	}

	void Update()
	{
		if (!p_update_tutorial || _running != null)
		{
			return;
		}
		fcE_GAMESCENE_TYPE scene = fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType;
		int ui_type = fcSingleton<fcUIManager>.Instance.m_iCurUIType;
		if ((scene != fcE_GAMESCENE_TYPE.MainScene && scene != fcE_GAMESCENE_TYPE.BattleScene) || ui_type == (int)fcE_UI_TYPE.M_Loading || ui_type == (int)fcE_UI_TYPE.B_Loading)
		{
			return;
		}
		foreach (fcTutorial tutorial in _tutorial_list.Values)
		{
			Type type = null;
			if (tutorial.p_state != fcE_TUTORIAL_STATE.Ready || !_ui_type_list.TryGetValue(tutorial.p_key, out type))
			{
				continue;
			}
			if (_IsOnScreen(tutorial) && tutorial.Update() && _Start(tutorial, type))
			{
				return;
			}
		}
	}

	/// <summary>
	/// UIScene / FirstOpenUIScene: IntData1 is the fcE_UI_TYPE shown; Mission: IntData1 is the key
	/// of the mission being played.
	/// </summary>
	bool _IsOnScreen(fcTutorial tutorial)
	{
		foreach (int key in tutorial.p_data_tutorial._condition_list)
		{
			fcDataInfoTutorialCondition data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoTutorialCondition>(key, fcE_DATAINFO_TYPE.TutorialCondition);
			if (data == null)
			{
				continue;
			}
			switch (data._condition_type)
			{
				case fcE_TUTORIAL_CONDITION_TYPE.UIScene:
				case fcE_TUTORIAL_CONDITION_TYPE.FirstOpenUIScene:
					if (fcSingleton<fcUIManager>.Instance.m_iCurUIType != data._int_data1)
					{
						return false;
					}
					break;
				case fcE_TUTORIAL_CONDITION_TYPE.Mission:
					fcDataInfoMission mission = fcSingleton<fcBattleManager>.Instance._mission_data;
					if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene || mission == null || mission._key != data._int_data1)
					{
						return false;
					}
					break;
			}
		}
		return true;
	}

	/// <summary>
	/// Opens the overlay above the screens; one that is not to run yet is dropped, one whose
	/// SkipCondition holds is completed unseen.
	/// </summary>
	bool _Start(fcTutorial tutorial, Type type)
	{
		string prefab = type.Name.StartsWith("fc") ? type.Name.Substring(2) : type.Name;
		GameObject go = fcSingleton<fcUIManager>.Instance.CreateUI(fcSingleton<fcUIManager>.Instance.p_ui_global_camera.transform, prefab);
		fcUITutorial ui = (fcUITutorial)go.GetComponent(type);
		if (ui == null)
		{
			ui = (fcUITutorial)go.AddComponent(type);
		}
		ui.p_key = tutorial.p_key;

		bool skip = ui.SkipCondition();
		if (!ui.IsRun(tutorial.p_key) || skip)
		{
			go.SetActive(false);
			Destroy(go);
			if (skip)
			{
				CompleteReq(tutorial.p_key);
			}
			return false;
		}
		tutorial.p_state = fcE_TUTORIAL_STATE.Running;
		tutorial.p_ui_tutorial = ui;
		_running = tutorial;
		return true;
	}

	void _Close()
	{
		fcUITutorial ui = _running.p_ui_tutorial;
		if (ui != null)
		{
			ui.gameObject.SetActive(false);
			Destroy(ui.gameObject);
		}
		_running.p_ui_tutorial = null;
		if (p_delay_remove_key == _running.p_key)
		{
			p_delay_remove_key = 0;
		}
		_running = null;
	}

	/// <summary>
	/// Marks the tutorial complete and sends it to the server once.
	/// </summary>
	public void CompleteReq(int key)
	{
		if (IsComplete(key))
		{
			return;
		}
		_complete_list.Add(key);
		fcTutorial tutorial = GetTutorial(key);
		if (tutorial != null)
		{
			tutorial.p_state = fcE_TUTORIAL_STATE.Success;
		}
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_TutorialCompleteReq(key);
	}

	/// <summary>
	/// The tutorial has ended: completion sent (if not yet) and its overlay closed.
	/// </summary>
	public void EndTutorial(int key)
	{
		CompleteReq(key);
		if (_running != null && _running.p_key == key)
		{
			_Close();
		}
	}

	/// <summary>
	/// The server's completion: recorded; a running overlay closes unless it is the one kept by
	/// p_delay_remove_key, which ends itself later.
	/// </summary>
	public void EndAckTutorial(int key)
	{
		_complete_list.Add(key);
		fcTutorial tutorial = GetTutorial(key);
		if (tutorial != null)
		{
			tutorial.p_state = fcE_TUTORIAL_STATE.Success;
		}
		if (_running != null && _running.p_key == key && key != p_delay_remove_key)
		{
			_Close();
		}
	}

	public void NextStep(Callback step, Callback update, float delay)
	{
		if (_running != null && _running.p_ui_tutorial != null)
		{
			_running.p_ui_tutorial.NextStep(step, update, delay);
		}
	}

	/// <summary>
	/// Key 0 forgets every completion (the server's list follows), another key only its own; the
	/// tutorials become ready again.
	/// </summary>
	public void ResetData(int key)
	{
		foreach (fcTutorial tutorial in _tutorial_list.Values)
		{
			if ((key == 0 || tutorial.p_key == key) && tutorial != _running)
			{
				tutorial.Reset();
			}
		}
		if (key == 0)
		{
			_complete_list.Clear();
		}
		else
		{
			_complete_list.Remove(key);
		}
	}

	/// <summary>
	/// The running tutorial stops without completing (the battle was left); it starts again later.
	/// </summary>
	public void ResetTutorial()
	{
		if (_running == null)
		{
			return;
		}
		fcTutorial tutorial = _running;
		_Close();
		tutorial.Reset();
	}

	void Event_Click(string name)
	{
		if (name == _btn_skip && _running != null)
		{
			EndTutorial(_running.p_key);
		}
	}
}
