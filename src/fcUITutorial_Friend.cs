/*
 * Runs the game-friend reward tutorial: two messages, a focus on the reward button, a third
 * message, then a focus on the point-use button, whose click ends the tutorial. If the stage skip
 * popup is showing at start, the flow first forces its result button type and waits until the
 * popup is hidden. Focus steps turn _go_step back on because each message step turns it off.
 */
using UnityEngine;

public class fcUITutorial_Friend : fcUITutorial {

	private const string _btn_gamble = "Btn_Reward";
	private const string _btn_start = "Btn_UsePoint";

	/// <summary>
	/// Holds the focused point-use button so it can be hidden after the final click.
	/// </summary>
	private GameObject _btn_go;

	private void Awake()
	{
		SetStartFunc(Start_Init);
	}

	private void Event_Click(string name)
	{
		if(name == _btn_gamble) {
			fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_gamefriend.OnClick_Gameble();
			NextStep(TalkBeforGamble, 0.3f);
		}
		else if(name == _btn_start) {
			fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_gamefriend.p_reward.OnClick_Gamble();
			EndTutorialReq();

			if(_btn_go != null)
				_btn_go.SetActive(false);
		}
	}

	public override bool SkipCondition ()
	{
		// Skipped once the player has at least one game friend.
		if(fcSingleton<fcPlayerInfo>.Instance.p_game_friend_list.Count > 0) {
			return true;
		}
		return false;
	}

	void Start_Init()
	{
		if ( fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active == true )
			fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();

		bool skip = false;
		// Every level is null-checked before reading p_show; any null leaves skip false and goes
		// straight to Start_Talk.
		if(fcSingleton<fcUIManager>.Instance.p_stage_ui != null) {
			if(fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip != null) {
				if(fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.p_show) skip = true;
			}
		}

		if(skip == false) NextStep(Start_Talk);
		else NextStep(Check_Skip_Result, Check_Skip_Result_Update);
	}
	
	/// <summary>
	/// 스킵 확인 이후.. 스킵 강제 진행
	/// </summary>
	private void Check_Skip_Result()
	{
		_go_step.SetActive(false);
		p_full_bg.SetActive(false);
		fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.ResultUIButtonType(Result_Button_Type.One);
	}
	
	private void Check_Skip_Result_Update()
	{
		// Polled as the update function; the talk starts only once the skip popup reports it is no
		// longer shown.
		if(fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.p_show == false) {
			NextStep(Start_Talk);
		}
	}

	private void Start_Talk()
	{
		_go_step.SetActive(false);
		p_full_bg.SetActive(false);
		AddMessage("GT_Tutorial_15_1", delegate(){ NextStep(TalkInFriend, 0.5f); });
	}

	private void TalkInFriend(){
		_go_step.SetActive(false);
		p_full_bg.SetActive(false);
		AddMessage("GT_Tutorial_15_2", delegate(){ NextStep(FocusingGambleButton, 0.3f); });
	}

	private void FocusingGambleButton()
	{
		_go_step.SetActive(true);
		GameObject ui = FindUI(null, "Friend_GameFriend");
		ui = FindUI(ui, _btn_gamble);
		FocusUI(ui, _btn_gamble);
	}

	private void TalkBeforGamble(){
		_go_step.SetActive(false);
		p_full_bg.SetActive(false);
		AddMessage("GT_Tutorial_15_3", delegate(){ NextStep(FocusingStartButton, 0.3f); });
	}

	private void FocusingStartButton()
	{
		_go_step.SetActive(true);
		GameObject ui = FindUI(null, "UIM_Friend_RewardWindow");
		ui = FindUI(ui, _btn_start);
		_btn_go = ui;
		FocusUI(ui, _btn_start);
	}
}
