using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of a tutorial overlay started by fcTutorialManager: runs its steps (each with an optional
/// per-frame update) after their delays, and focuses copies of the screen's buttons above FullBG
/// whose taps come to the tutorial's Event_Click.
/// </summary>
public class fcUITutorial : MonoBehaviour
{
	public enum fcE_UI_TUTORIAL_STATE
	{
		Start,
		Stop,
	}

	const string _full_bg_name = "FullBG";
	const string _step_name = "Step";
	const string _btn_skip = "Btn_Skip";

	protected int _step = 0;
	protected bool _show_skip_button = true;

	GameObject _full_bg = null;
	GameObject _go_step_obj = null;
	GameObject _go_skip = null;
	List<GameObject> _focus_list = new List<GameObject>();

	Callback _start_func = null;
	Callback _start_update = null;
	float _start_delay = 0f;

	Callback _next_func = null;
	Callback _next_update = null;
	float _next_time = -1f;
	Callback _update_func = null;

	public int p_key { get; set; }

	public GameObject p_full_bg
	{
		get
		{
			if (_full_bg == null)
			{
				_full_bg = _FindOrCreate(_full_bg_name);
			}
			return _full_bg;
		}
	}

	protected GameObject _go_step
	{
		get
		{
			if (_go_step_obj == null)
			{
				_go_step_obj = _FindOrCreate(_step_name);
			}
			return _go_step_obj;
		}
	}

	GameObject _FindOrCreate(string name)
	{
		GameObject go = fcGameObject.FindChild(gameObject, name);
		if (go == null)
		{
			go = new GameObject(name);
			go.transform.SetParent(gameObject.transform, false);
		}
		return go;
	}

	public virtual bool SkipCondition()
	{
		return false;
	}

	public virtual bool IsRun(int tutorial_key)
	{
		return true;
	}

	protected void SetStartFunc(Callback start, Callback update = null, float delay = 0f)
	{
		_start_func = start;
		_start_update = update;
		_start_delay = delay;
	}

	void Start()
	{
		_go_skip = fcGameObject.FindChild(gameObject, _btn_skip);
		if (_go_skip != null)
		{
			fcUIEventButton.EventClick(gameObject, fcSingleton<fcTutorialManager>.Instance.gameObject, _btn_skip, fcE_SOUND_TYPE.Button);
		}
		if (_start_func != null || _start_update != null)
		{
			NextStep(_start_func, _start_update, _start_delay);
		}
	}

	public void NextStep(Callback step, float delay)
	{
		NextStep(step, null, delay);
	}

	/// <summary>
	/// The current update stops now; after delay (unscaled, the battle may be stopped) the old
	/// focus goes, the step count rises, step runs once and update runs every frame after it.
	/// </summary>
	public void NextStep(Callback step, Callback update = null, float delay = 0f)
	{
		_update_func = null;
		_next_func = step;
		_next_update = update;
		_next_time = Time.unscaledTime + delay;
	}

	void Update()
	{
		if (_go_skip != null && _go_skip.activeSelf != _show_skip_button)
		{
			_go_skip.SetActive(_show_skip_button);
		}
		if (_next_time >= 0f && Time.unscaledTime >= _next_time)
		{
			Callback step = _next_func;
			_next_time = -1f;
			_next_func = null;
			_update_func = _next_update;
			_ClearFocus();
			++_step;
			if (step != null)
			{
				step();
			}
			return;
		}
		if (_next_time < 0f && _update_func != null)
		{
			_update_func();
		}
	}

	void _ClearFocus()
	{
		foreach (GameObject go in _focus_list)
		{
			if (go != null)
			{
				go.SetActive(false);
				Destroy(go);
			}
		}
		_focus_list.Clear();
	}

	/// <summary>
	/// The named object under parent, or the active object of that name anywhere when parent is null.
	/// </summary>
	protected GameObject FindUI(GameObject parent, string name)
	{
		if (parent == null)
		{
			return GameObject.Find(name);
		}
		return fcGameObject.FindChild(parent, name);
	}

	/// <summary>
	/// Puts a copy of go (named button_name) at its place above the full background; with is_event
	/// a tap on the copy calls this tutorial's Event_Click(button_name).
	/// </summary>
	protected GameObject FocusUI(GameObject go, string button_name, bool is_event = true)
	{
		p_full_bg.SetActive(true);
		_go_step.SetActive(true);

		GameObject focus = (GameObject)Instantiate(go);
		focus.name = button_name;
		focus.transform.SetParent(_go_step.transform, false);
		focus.transform.position = go.transform.position;
		focus.transform.rotation = go.transform.rotation;
		focus.SetActive(true);
		_focus_list.Add(focus);

		if (is_event)
		{
			fcUIEventButton.EventClick(_go_step, gameObject, button_name, fcE_SOUND_TYPE.Button);
		}
		return focus;
	}

	protected void AddMessage(string key, Callback call)
	{
		fcSingleton<fcUIManager>.Instance.p_talk_box.SetData(key, call, true);
	}

	/// <summary>
	/// Stops (or restarts) the battle while the tutorial talks; outside battle nothing runs on its own.
	/// </summary>
	protected void SceneState(fcE_UI_TUTORIAL_STATE state)
	{
		if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
		{
			return;
		}
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_SetBattleSpeedReq(state == fcE_UI_TUTORIAL_STATE.Stop ? fcE_BATTLE_SPEED_TYPE.Stop : fcE_BATTLE_SPEED_TYPE.Init);
	}

	/// <summary>
	/// Completes the tutorial (request to the server, overlay closed), then calls call.
	/// </summary>
	protected void EndTutorialReq(Callback call = null)
	{
		fcSingleton<fcTutorialManager>.Instance.EndTutorial(p_key);
		if (call != null)
		{
			call();
		}
	}

	/// <summary>
	/// Sends the completion now but keeps the overlay for the steps left; they end it with EndTutorial.
	/// </summary>
	protected void EndTutorialReq_Delay(Callback call)
	{
		fcSingleton<fcTutorialManager>.Instance.p_delay_remove_key = p_key;
		fcSingleton<fcTutorialManager>.Instance.CompleteReq(p_key);
		if (call != null)
		{
			call();
		}
	}

	/// <summary>
	/// True when the mission is open to the player; otherwise the tutorial ends.
	/// </summary>
	protected bool CheckMission(int stage, int mission)
	{
		fcBattleManager battle = fcSingleton<fcBattleManager>.Instance;
		if (stage <= battle.GetEnableStage() && mission <= battle.GetEnableMission(stage))
		{
			return true;
		}
		EndTutorialReq();
		return false;
	}

	/// <summary>
	/// True when the stage's last mission is cleared, which opens its party mission; otherwise the
	/// tutorial ends.
	/// </summary>
	protected bool CheckPartyMission(int stage)
	{
		if (fcSingleton<fcUIManager>.Instance.GetGradeName(stage).Length > 0)
		{
			return true;
		}
		EndTutorialReq();
		return false;
	}

	/// <summary>
	/// The mission list item (under the list's grid) showing the mission of that data name.
	/// </summary>
	protected GameObject GetMissionItemObject(GameObject grid, string mission_name)
	{
		foreach (Transform child in grid.transform)
		{
			fcUIM_Mission_Item item = child.GetComponent<fcUIM_Mission_Item>();
			if (item != null && item.p_info != null && item.p_info.mi != null && item.p_info.mi._name == mission_name)
			{
				return child.gameObject;
			}
		}
		return null;
	}
}
