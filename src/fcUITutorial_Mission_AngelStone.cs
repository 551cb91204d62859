/*
 * Guides the player into the second entry of stage 1's normal mission list, across its sector map
 * and skill selection, and into battle, ending when the battle is cleared. Awake chooses the entry
 * point: from the main or stage screen the talk-and-focus chain runs, anywhere else only
 * Check_Battle_Clear is polled. After the mission click, CheckScene is polled to keep that mission
 * open while a tween loops a drag hint over sectors 4, 7 and 8. The skill OK click then starts
 * battle polling with the skip button turned off.
 */
using UnityEngine;

public class fcUITutorial_Mission_AngelStone : fcUITutorial {

	private const string btn_start = "StartButton";
	private const string btn_stage1 = "Enter_Stage1";
	private const string btn_mission = "MissionItem";
	private const string btn_Start_Sector = "4";
	private const string btn_start_mission = "OKButton";
	private const string btn_skil_equip_ok = "Btn_OK";
	private const string btn_skill_3 = "SkillItem3";
	private const string btn_skill_equip_3 = "Skill_2";

	
	private GameObject sector1;
	private GameObject sector2;
	private GameObject sector3;
	private TweenPosition tp;
	
	private void Awake()
	{
		if( fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main ||
		   fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Stage ) {
			SetStartFunc(S_Talkbox);
		}
		else {
			p_full_bg.SetActive(false);
			// With no start step only Check_Battle_Clear runs, so outside the main and stage
			// screens the tutorial just waits for a cleared battle.
			SetStartFunc(null, Check_Battle_Clear);	
		}
	}
	
	private void Event_Click(string name)
	{
		if(name == btn_start) {
			fcSingleton<fcPlayerInfo>.Instance.p_select_stage = 1;
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 1);
			NextStep(Stage_Click, 0.6f);
		}
		else if(name == btn_stage1) {
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 2);
			NextStep(Mission_Click, 0.5f);
		}
		else if(name == btn_mission) {
			fcDataInfoMission[] list = fcSingleton<fcDataManager>.Instance.GetMissionList(1, fcE_MISSION_TYPE.Normal);
			fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data = list[1];
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 13);
			NextStep(S_Sector_Drag, CheckScene, 0.5f);
		}
		else if(name ==btn_start_mission) {

			// StartBattleReq is passed as the callback for the skill selection window opened for
			// the mission's deck type.
			fcSingleton<fcUIManager>.Instance.p_select_skill.Show(true, fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._deck_type, StartBattleReq);
			NextStep(S_Equip_OK_Button, .5f);

		}
		else if(name ==btn_skil_equip_ok) {

			fcSingleton<fcUIManager>.Instance.p_select_skill.p_equip_ui.Event_Click(btn_skil_equip_ok);
			p_full_bg.SetActive(false);
			// From here only Check_Battle_Clear is polled, after a 5 delay.
			NextStep(null, Check_Battle_Clear, 5f);
			_show_skip_button = false;

		}
	}
	
	private void S_Talkbox()
	{
		if ( fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active == true )
			fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();
		
		p_full_bg.SetActive(false);
		AddMessage("GT_Tutorial_6_1", delegate() {
			p_full_bg.SetActive(true);
			if(fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Stage) {
				// When the stage screen is already open, _step is set to 2 and the flow goes
				// straight to the mission focus, skipping the start and stage 1 buttons.
				_step = 2;
				NextStep(Mission_Click, 0.5f);
			}
			else {
				GameObject ui = FindUI(null, "UIM_Main");
				ui = FindUI(ui, btn_start);
				FocusUI(ui, btn_start);
			}
			
		});
	}
	
	private void Stage_Click()
	{
		GameObject ui = FindUI(null, "UIM_Stage");
		ui = FindUI(ui, btn_stage1);
		FocusUI(ui, btn_stage1);
	}
	
	private void Mission_Click()
	{
		GameObject ui = FindUI(null, "UIM_Stage");
		ui = FindUI(ui, "SV_Mission");

		if(CheckMission(1,2) == false) return;

		ui = ui.transform.GetChild(0).gameObject;
		fcDataInfoMission[] list = fcSingleton<fcDataManager>.Instance.GetMissionList(1, fcE_MISSION_TYPE.Normal);	
		ui = GetMissionItemObject(ui, list[1]._name);
		FocusUI(ui, btn_mission);
	}
	
	private void S_Sector_Drag()
	{
		GameObject ui = FindUI(null, "UI_Sector");
		ui = FindUI(ui, "Sector_Stage");
		sector1 = FindUI(ui, btn_Start_Sector);
		sector1 = FocusUI(sector1, btn_Start_Sector, false);
		// Only sector 4 gets a press-up event, routed to this object under the name "4".
		fcUIEventButton.EventPressUp(sector1, this.gameObject, btn_Start_Sector, fcE_SOUND_TYPE.Button);
		
		sector2 = FindUI(ui, "7");
		sector2 = FocusUI(sector2, "7", false);

		sector3 = FindUI(ui, "8");
		sector3 = FocusUI(sector3, "8", false);
		
		// The drag hint plays only if a TweenPosition is found on the "drag" child.
		fcGameObject.FindComponent<TweenPosition>(this.gameObject, "drag", ref tp, false);
		if(tp != null) {
			drag1();
		}
	}
	
	/// <summary>
	/// drag1 and drag2 hand over to each other through one-shot onFinished handlers, so the hint
	/// loops 4 to 7, 7 to 8, 4 to 7 and so on.
	/// </summary>
	private void drag1()
	{
		tp.from = sector1.transform.localPosition;
		tp.to = sector2.transform.localPosition;
		tp.ResetToBeginning();
		tp.PlayForward();
		EventDelegate.Remove(tp.onFinished, drag1);
		EventDelegate.Add(tp.onFinished, drag2, true);
	}
	

	private void drag2()
	{
		tp.from = sector2.transform.localPosition;
		tp.to = sector3.transform.localPosition;
		tp.ResetToBeginning();
		tp.PlayForward();
		EventDelegate.Remove(tp.onFinished, drag2);
		EventDelegate.Add(tp.onFinished, drag1, true);
	}
	
	private void Event_Press(string name)
	{
	}
	
	private void Event_Up(string name)
	{
	}

	private void CheckScene()
	{
		// Reselects the mission and reopens part 13 when the scene is not the stage, the part is
		// not Mission, or a selected mission's _mission_index is not 2; a null selection alone
		// does not trigger it.
		if( fcSingleton<fcUIManager>.Instance.m_iCurUIType != (int)fcE_UI_TYPE.M_Stage ||
		   fcSingleton<fcUIManager>.Instance.m_iCurPart != (int)fcE_UI_PART.Mission ||
		   (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data != null 
		&& fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_index !=2))
		{
			fcDataInfoMission[] list = fcSingleton<fcDataManager>.Instance.GetMissionList(1, fcE_MISSION_TYPE.Normal);
			fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data = list[1];
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 13);
		}
	}
	
	private void S_ConfirmUI_OK()
	{
		GameObject ui = FindUI(null, "UI_Confirm");
		ui = FindUI(ui, btn_start_mission);
		FocusUI(ui, btn_start_mission);
	}
	
	private void StartBattleReq()
	{
		fcSingleton<fcUIManager>.Instance.p_stage_ui.p_normal_mission.StartBattle(false, 0);
	}
	
	private void S_Select_Skill3()
	{
		GameObject ui = FindUI(null, "UIG_SelectSkill");
		ui = FindUI(ui, "SV_SkillList");
		// Takes the third child (index 2) under the first child of SV_SkillList.
		ui = ui.transform.GetChild(0).gameObject;
		GameObject skill = ui.transform.GetChild(2).gameObject;
		FocusUI(skill, btn_skill_3);
	}
	
	private void S_Equip_OK_Button()
	{
		GameObject ui = FindUI(null, "UIG_SelectSkill");
		ui = FindUI(ui, "UI_SelectSkill");
		ui = FindUI(ui, btn_skil_equip_ok);
		FocusUI(ui, btn_skil_equip_ok);
	}

	private void Check_Battle_Clear()
	{
		// Hides the background whenever it is active, then ends the tutorial once the battle room
		// state is GameClear.
		if(p_full_bg.gameObject.activeSelf) p_full_bg.SetActive(false);

		if(fcSingleton<fcBattleManager>.Instance.p_battle_room_state == fcE_BATTLEROOM_STATE.GameClear) {
			EndTutorialReq();
		}
	}
	
	
}
