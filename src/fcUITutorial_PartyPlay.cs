/*
 * Walks the player through starting a raid party mission as a chain of steps. An intro message
 * picks a raid mission with stage level 1, then the tutorial highlights the main start button, the
 * stage 1 entry, the mission item, the confirm OK button and the raid start button in turn. Each
 * highlighted button's name comes back through Event_Click, which performs the matching scene
 * change and hands NextStep the method that highlights the next button. The last click opens skill
 * selection with StartBattleReq as its callback, and a closing message then ends the tutorial.
 */
using UnityEngine;

public class fcUITutorial_PartyPlay : fcUITutorial {
    const string btn_start = "StartButton";
    const string btn_stage1 = "Enter_Stage1";
    const string btn_mission = "MissionItem";
    const string btn_start_mission = "OKButton";
    const string btn_party_mission_start = "Btn_Start";
    void Awake() {
        SetStartFunc(S_Talkbox);
    }

    /// <summary>
    /// Each branch matches one of the button names passed to FocusUI by the steps below, so the
    /// click order follows the focus order; an unmatched name does nothing.
    /// </summary>
    void Event_Click(string name) {
        if (name == btn_start) {
            fcSingleton<fcPlayerInfo>.Instance.p_select_stage = 1;
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 1);
            NextStep(Stage_Click, null, 0.6f);
        }
        else if (name == btn_stage1) {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 2);
            NextStep(Mission_Click, null, 0.5f);
        }
        else if (name == btn_mission) {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 13);
            NextStep(ConfirmUI_OK, null, 0.3f);
        }
        else if (name == btn_start_mission) {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Raid, 0);
            fcSingleton<fcUIManager>.Instance.p_raid_ui.SetData(false);
            NextStep(PartySceneTalk, null, 0.5f);
        }
        else if (name == btn_party_mission_start) {
            // The deck type comes from the party manager's current mission, not the player's
            // selected mission. StartBattleReq is handed to the skill window as its callback.
            fcSingleton<fcUIManager>.Instance.p_select_skill.Show(true, fcSingleton<fcPartyManager>.Instance.p_party_info._mission._deck_type, StartBattleReq);
            NextStep(CheckEquipSkill_Talk, null, 0.3f);
        }
    }

    void S_Talkbox() {
        if(fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active) {
            fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();
        }

        p_full_bg.SetActive(false);
        // Runs after message GT_Tutorial_16_1 and stores the first entry of GetMissionList(1,
        // Raid) whose _stage_level is 1 as the selected mission. If none matches, the previous
        // selection is left as it was.
        AddMessage("GT_Tutorial_16_1", delegate() {
            fcDataInfoMission[] mission_list = fcSingleton<fcDataManager>.Instance.GetMissionList(1, fcE_MISSION_TYPE.Raid);
            foreach(fcDataInfoMission infomatino in mission_list) {
                if(infomatino._stage_level == 1) {
                    fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data = infomatino;
                    break;
                }
            }
            p_full_bg.SetActive(true);
            // On the main screen the flow starts at the start button. From any other UI type it
            // scrolls the stage mission list, if present, and goes straight to Mission_Click.
            if(fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main) {
                GameObject tObject = FindUI(null, "UIM_Main");
                tObject = FindUI(tObject, btn_start);
                FocusUI(tObject, btn_start, true);
            }
            else {
                if(fcSingleton<fcUIManager>.Instance.p_stage_ui != null && fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission != null) {
                    fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission.MoveScrollView();
                }
                NextStep(Mission_Click, null, 0.5f);
            }
        });
    }

    void Stage_Click() {
        GameObject tObject = FindUI(null, "UIM_Stage");
        tObject = FindUI(tObject, btn_stage1);
        FocusUI(tObject, btn_stage1, true);
    }

    void Mission_Click() {
        GameObject tObject = FindUI(null, "UIM_Stage");
        tObject = FindUI(tObject, "SV_Mission");
        // Stops without focusing anything when CheckPartyMission(1) is false. Otherwise the first
        // child of SV_Mission's first child is highlighted as the mission item.
        if(!CheckPartyMission(1)) return;
        tObject = tObject.transform.GetChild(0).gameObject;
        FocusUI(tObject.transform.GetChild(0).gameObject, btn_mission, true);
    }

    void ConfirmUI_OK() {
        GameObject tObject = FindUI(null, "UI_Confirm");
        tObject = FindUI(tObject, btn_start_mission);
        FocusUI(tObject, btn_start_mission, true);
    }

    void PartySceneTalk() {
        p_full_bg.SetActive(false);
        AddMessage("GT_Tutorial_16_2", delegate () {
            p_full_bg.SetActive(true);
            GameObject tObject = FindUI(null, "UIM_Raid");
            tObject = FindUI(tObject, btn_party_mission_start);
            FocusUI(tObject, btn_party_mission_start, true);
        });
    }

    void StartBattleReq() {
        fcSingleton<fcUIManager>.Instance.p_raid_ui.CheckStartBattle();
    }

    void CheckEquipSkill_Talk() {
        p_full_bg.SetActive(false);
        AddMessage("GT_Tutorial_16_3", delegate () {
            EndTutorialReq();
        });
    }
}
