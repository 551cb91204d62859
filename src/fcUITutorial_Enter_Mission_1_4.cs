/*
 * Walks the player from the main screen to stage 1, then to the fourth entry of stage 1's normal
 * mission list, focusing one button at a time. S_Talkbox closes an open chat panel and focuses the
 * start button. Each matching click in Event_Click changes the stage scene and queues the next
 * focus step, so the order is start, stage 1, then the mission item. End_Talk then shows a closing
 * message and requests the end of the tutorial.
 */
using UnityEngine;

/// <summary>
/// 퀘스트 씬 진입
/// </summary>
public class fcUITutorial_Enter_Mission_1_4 : fcUITutorial {

	private const string btn_start = "StartButton";
	private const string btn_stage1 = "Enter_Stage1";
	private const string btn_mission = "MissionItem";
	private const string btn_Start_Sector = "4";
	private const string btn_skil_equip_ok = "Btn_OK";
	private const string btn_skill_3 = "SkillItem3";
	private const string btn_skill_equip_3 = "Skill_2";

	private void Awake()
	{
		SetStartFunc(S_Talkbox);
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
			// Index 3 is the same list entry that Mission_Click focuses, so the selected mission
			// matches the highlighted item.
			fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data = list[3];
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 13);
			NextStep(End_Talk, 0f);
		}

		
	}
	
	private void S_Talkbox()
	{
		if ( fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active == true )
			fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();

		GameObject ui = FindUI(null, "UIM_Main");
		ui = FindUI(ui, btn_start);
		FocusUI(ui, btn_start);		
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

		// When CheckMission fails, the step returns without focusing anything.
		if(CheckMission(1,4) == false) return;

		ui = ui.transform.GetChild(0).gameObject;

		fcDataInfoMission[] list = fcSingleton<fcDataManager>.Instance.GetMissionList(1, fcE_MISSION_TYPE.Normal);	
		ui = GetMissionItemObject(ui, list[3]._name);
		FocusUI(ui, btn_mission);
	}

	private void End_Talk()
	{
		AddMessage("GT_Tutorial_11", delegate() {
			EndTutorialReq();
		});
	}


}
