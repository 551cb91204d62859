/*
 * Shows the battle-zone mission panel inside the stage scene. ChangePart reads the selected
 * mission, fills the title, description, rewards and stamina cost, and shows the stage's confirm
 * panel. The left panel slides in with a tween when the part is enabled, and slides out when it
 * closes. Back presses go to the mission info panel first, then close this part through the
 * mission part.
 */
using UnityEngine;

public class fcUIM_Stage_BattleZone : fcUIPart
{
	private const string _btn_tip = "Btn_Tip";

	#region Variables
	private fcUIM_Reward_UI _reward_window;
	private UILabel _label_strategy_contents;
	private UISprite _tip_label_bg;
	private GameObject _left_ui;
	private fcUITween _tp = null;
	private fcDataInfoMission _mi;
	private fcUIM_TitleBar_TipSrollView _tip_label_scrollview;
	#endregion

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_tip, fcE_SOUND_TYPE.Button);
		_left_ui = fcGameObject.FindChild(gameObject, "UI_Left");

		// The tween moves the left panel; OnEnable plays it forward and CloseSceneMove plays it in
		// reverse.
		fcGameObject.FindComponent<fcUITween>(_left_ui, "Ani", ref _tp, true);

		fcGameObject.FindComponent<fcUIM_TitleBar_TipSrollView>(gameObject, "LabelScrollView", ref _tip_label_scrollview);
		fcGameObject.FindComponent<UILabel>(gameObject, "Contents_Label", ref _label_strategy_contents);
		fcGameObject.FindComponent<UISprite>(gameObject, "Label_Bg", ref _tip_label_bg);
		fcGameObject.FindComponent<fcUIM_Reward_UI>(gameObject, "RewardUI", ref _reward_window);
	}

	#region Public Method
	private void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Reward_Label", "GT_Reward_Items", true);
		// The title text key ends with the stage level: stage level 2 reads
		// "GT_BattleZone_Title_2".
		fcSingleton<fcUIManager>.Instance.SetUILabel(_left_ui, "PVPTitle", fcSingleton<fcGameText>.Instance.GetText("GT_BattleZone_Title_" + fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._stage_level.ToString(), true), false);

		if (_mi != null)
		{
			fcGameText.Reset();
			fcGameText.Append(_mi._desc);

			_label_strategy_contents.text = fcGameText.p_temp_text;
			// The background height follows the label, and the scroll view is pinned to the top so
			// a long description starts from its first line.
			_tip_label_bg.height = _label_strategy_contents.height;
			_tip_label_scrollview.SetPivot(UIWidget.Pivot.Top);
		}
	}
	#endregion

	void OnEnable()
	{
		_tp.Forward();
	}

	public override bool OnBack()
	{
		// The mission info panel gets the back press first; if it handles it, this part stays
		// open.
		if (fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission_info.Onback() == true)
			return true;

		// The part closes only when it is the current part and active, by asking the mission part
		// to play its close animation.
		if (p_scene.p_cur_part == (int)fcE_UI_PART.BattleZone && gameObject.activeSelf == true)
		{
			fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission.CloseAni();
			return true;
		}

		return false;
	}

	public override void ChangePart()
	{
		// The mission is cached here so that ResetUILabel and the tip button use the same
		// selection.
		_mi = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;

		ResetUILabel();

		if (_mi != null)
		{
			_reward_window.Init(_mi._sub_mission_type, _mi);
		}

		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "StaminaLabel", fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data.p_stamina_value.ToString(), false);

		fcSingleton<fcUIManager>.Instance.p_stage_ui.p_confirm.Show(true);
	}

	public override void ClosePart()
	{
	}

	private void Event_Click(string name)
	{
		if(_btn_tip == name)
		{
			// The key ends with the mission type's enum name, and the NonePVPZone sub-type adds
			// "_NonePVPZone" after it.
			string key = "GT_Help_Tip_Contents_" + _mi._mission_type;

			// 내부전 튜토리얼 도움말은 따로 세팅해야 함.
			if(_mi._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone)
			{
				key = key + "_" + _mi._sub_mission_type;
			}

			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText(key, true), string.Empty);
		}
	}

	#region public Method
	void CloseSceneMove(bool close_by_mission = false)
	{
		fcSingleton<fcUIManager>.Instance.p_stage_ui.p_confirm.Show(false);

		// The scene changes only after the slide-out finishes. With close_by_mission set, it does
		// not change at all.
		_tp.Reverse(() =>
		{
			if (close_by_mission == false)
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.Mission);
		});
	}

	/// <summary>
	/// Used when the mission part is closing this panel itself: the mission info panel is closed
	/// and the tween reverses without a scene change.
	/// </summary>
	public void CloseAni()
	{
		fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission_info.Onback();
		CloseSceneMove(true);
	}
	#endregion
}
