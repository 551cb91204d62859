/*
 * Guides a change of the player flag: a message, the player info button, the flag change button,
 * then a final message that ends the tutorial.
 */
using UnityEngine;



public class fcUITutorial_Local_Change : fcUITutorial {

	private const string btn_playerinfo = "CharacterInfo";
	private const string btn_flag_change = "Btn_PlayerFlagChange";

	private void Awake()
	{
		SetStartFunc(S_Talkbox);
	}
	
	private void Event_Click(string name)
	{
		if(name == btn_playerinfo) {
			fcSingleton<fcUIManager>.Instance.p_main_ui.OnClick_Playerinfo();
			NextStep(Step2, 0.3f);
		}
		else if(name == btn_flag_change) {
			// The player info handler is called again before the flag window is shown, followed by
			// the closing message step.
			fcSingleton<fcUIManager>.Instance.p_main_ui.OnClick_Playerinfo();
			fcSingleton<fcUIManager>.Instance.p_main_ui.p_flag_change_window.Show();
			NextStep(Step3, 0.3f);
		}
	}

	public override bool SkipCondition ()
	{
		// Skipped once a user country is set to any non-empty string.
		if(fcSingleton<fcPlayerInfo>.Instance._user_country != string.Empty) {
			return true;
		}
		return false;
	}

	private void S_Talkbox()
	{
		if ( fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active == true )
			fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();

		AddMessage("GT_Tutorial_28_1", delegate() {
			NextStep(Step1, 0.5f);
		});
	}
	
	private void Step1()
	{
		GameObject ui = FindUI(null, "UIM_Main");
		ui = FindUI(ui, btn_playerinfo);
		ui = FocusUI(ui, btn_playerinfo);
		// Inside the object FocusUI returns, the Btn_PlayerInfo child is turned off.
		ui = FindUI(ui, "Btn_PlayerInfo");
		ui.SetActive(false);
	}

	private void Step2()
	{
		GameObject ui = FindUI(null, "UIM_Main");
		ui = FindUI(ui, btn_flag_change);
		FocusUI(ui, btn_flag_change);
	}

	private void Step3()
	{
		AddMessage("GT_Tutorial_28_2", delegate() {
			EndTutorialReq();
		});
	}
}
