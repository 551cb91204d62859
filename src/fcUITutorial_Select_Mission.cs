/*
 * Teaches mission selection and skill equipping. It clears the normal skill deck, then focuses the
 * main start button, the stage 1 entry, the first normal mission and the confirm button, and opens
 * skill selection for that mission's deck type. The player then picks four skills in turn: each
 * pick moves the highlight from list item i to equip slot i, and each slot click moves on to the
 * next list item, ending at the OK button. Event_Click receives the name of each focused button
 * and drives the step chain through NextStep. _focus holds the current list item highlight so it
 * can be hidden when its slot is highlighted.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

public class fcUITutorial_Select_Mission : fcUITutorial {
    #region find ui
    const string btn_start = "StartButton";
    const string btn_stage1 = "Enter_Stage1";
    const string btn_mission1 = "MissionItem";

    const string btn_skill_1 = "SkillItem1";
    const string btn_skill_2 = "SkillItem2";
    const string btn_skill_3 = "SkillItem3";
    const string btn_skill_4 = "SkillItem4";

    const string btn_skill_equip_1 = "Skill_0";
    const string btn_skill_equip_2 = "Skill_1";
    const string btn_skill_equip_3 = "Skill_2";
    const string btn_skill_equip_4 = "Skill_3";

    const string btn_skil_equip_ok = "Btn_OK";

    const string btn_start_mission = "OKButton";

    /// <summary>
    /// Highlight object returned by FocusUI for the current skill list item. The skill steps store
    /// it, and the item-click branches deactivate it before focusing the matching slot.
    /// </summary>
    GameObject _focus = null;
    #endregion
    void Awake() {
        // Empties the player's normal skill deck before the tutorial starts; a null or empty deck
        // is left alone.
        List<fcSkillSlotInfo> deck = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.GetSkillDeckList(fcE_DECK_TYPE.Normal);
        if(deck != null && deck.Count > 0) deck.Clear();
        SetStartFunc(S1_Talkbox);
    }

    void Event_Click(string name) {
        if(name == btn_start) {
            fcSingleton<fcPlayerInfo>.Instance.p_select_stage = 1;
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 1);
            NextStep(S3_Stage_Click, null, 0.6f);
        }
        else if(name == btn_stage1) {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 2);
            NextStep(S4_Mission_Click, null, 0.5f);
        }
        else if(name == btn_mission1) {
            // The first entry of GetMissionList(1, Normal) is stored as the selected mission
            // before confirm scene 13 opens. CheckScene is passed as the update function that
            // re-applies this if the scene or selection drifts.
            fcDataInfoMission[] mission_list = fcSingleton<fcDataManager>.Instance.GetMissionList(1, fcE_MISSION_TYPE.Normal);
            fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data = mission_list[0];

            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 13);
            NextStep(S12_ConfirmUI_OK, CheckScene, 0.5f);
        }
        else if(name == btn_skill_1) {
            fcSingleton<fcUIManager>.Instance.p_select_skill.p_equip_ui.ClickItemByIndex(0);

            GameObject mObject = FindUI(null, "UIG_SelectSkill");
            mObject = FindUI(mObject, "UI_SelectSkill");
            mObject = FindUI(mObject, btn_skill_equip_1);

            _focus.SetActive(false);
            mObject = FocusUI(mObject, btn_skill_equip_1, true);
            mObject = FindUI(mObject, "Select");
            mObject.SetActive(false);
        }
        else if(name == btn_skill_equip_1) {
            fcSingleton<fcUIManager>.Instance.p_select_skill.p_equip_ui.ClickSlotByIndex(0);

            NextStep(S_Select_Skill2);
        }
        else if(name == btn_skill_2) {
            fcSingleton<fcUIManager>.Instance.p_select_skill.p_equip_ui.ClickItemByIndex(1);

            GameObject mObject = FindUI(null, "UIG_SelectSkill");
            mObject = FindUI(mObject, "UI_SelectSkill");
            mObject = FindUI(mObject, btn_skill_equip_2);

            _focus.SetActive(false);
            mObject = FocusUI(mObject, btn_skill_equip_2, true);
            mObject = FindUI(mObject, "Select");
            mObject.SetActive(false);
        }
        else if(name == btn_skill_equip_2) {
            fcSingleton<fcUIManager>.Instance.p_select_skill.p_equip_ui.ClickSlotByIndex(1);

            NextStep(S_Select_Skill3);
        }
        else if(name == btn_skill_3) {
            fcSingleton<fcUIManager>.Instance.p_select_skill.p_equip_ui.ClickItemByIndex(2);

            GameObject mObject = FindUI(null, "UIG_SelectSkill");
            mObject = FindUI(mObject, "UI_SelectSkill");
            mObject = FindUI(mObject, btn_skill_equip_3);

            _focus.SetActive(false);
            mObject = FocusUI(mObject, btn_skill_equip_3, true);
            mObject = FindUI(mObject, "Select");
            mObject.SetActive(false);
        }
        else if(name == btn_skill_equip_3) {
            fcSingleton<fcUIManager>.Instance.p_select_skill.p_equip_ui.ClickSlotByIndex(2);

            NextStep(S_Select_Skill4);
        }
        else if(name == btn_skill_4) {
            fcSingleton<fcUIManager>.Instance.p_select_skill.p_equip_ui.ClickItemByIndex(3);

            GameObject mObject = FindUI(null, "UIG_SelectSkill");
            mObject = FindUI(mObject, "UI_SelectSkill");
            mObject = FindUI(mObject, btn_skill_equip_4);

            _focus.SetActive(false);
            mObject = FocusUI(mObject, btn_skill_equip_4, true);
            mObject = FindUI(mObject, "Select");
            mObject.SetActive(false);
        }
        else if(name == btn_skill_equip_4) {
            fcSingleton<fcUIManager>.Instance.p_select_skill.p_equip_ui.ClickSlotByIndex(3);

            NextStep(S9_Equip_OK_Button);
        }
        else if(name == btn_skil_equip_ok) {
            // OK goes through EndTutorialReq with _CloseTutorial, which re-sends Btn_OK to the
            // equip UI's own Event_Click.
            EndTutorialReq(_CloseTutorial);
        }
        else if(name == btn_start_mission) {
            // The skill window opens for the selected mission's deck type, with StartBattleReq as
            // its callback, which starts the normal mission battle.
            fcSingleton<fcUIManager>.Instance.p_select_skill.Show(true, fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._deck_type, StartBattleReq);
            NextStep(S5_Equip_Skill_Button);
        }
    }

    void S1_Talkbox() {
        if(fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active) {
            fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();
        }
        p_full_bg.SetActive(false);
        AddMessage("GT_Tutorial_3_Step1_1", delegate () {
            NextStep(S2_Main_StartButton);
        });
    }

    void S2_Main_StartButton() {
        GameObject s = FindUI(null, "UIM_Main");
        s = FindUI(s, btn_start);
        FocusUI(s, btn_start, true);
    }

    void S3_Stage_Click() {
        GameObject s = FindUI(null, "UIM_Stage");
        s = FindUI(s, btn_stage1);
        FocusUI(s, btn_stage1, true);
    }

    void S4_Mission_Click() {
        GameObject s = FindUI(null, "UIM_Stage");
        s = FindUI(s, "SV_Mission");
        // Stops without focusing when CheckMission(1, 1) is false. Otherwise the mission item is
        // located inside the list content by the first normal mission's name.
        if(!CheckMission(1, 1)) return;
        s = s.transform.GetChild(0).gameObject;

        fcDataInfoMission[] mission_list = fcSingleton<fcDataManager>.Instance.GetMissionList(1, fcE_MISSION_TYPE.Normal);

        s = GetMissionItemObject(s, mission_list[0]._name);
        FocusUI(s, btn_mission1, true);
    }

    void S5_Equip_Skill_Button() {
        p_full_bg.SetActive(false);
        AddMessage("GT_Tutorial_3_Step5_1", delegate () {
            p_full_bg.SetActive(true);

            // Highlights the first child of SV_SkillList's first child as skill item 1 and keeps
            // the returned highlight in _focus; S_Select_Skill2 to 4 repeat this for children 1 to
            // 3.
            GameObject mObject = GameObject.Find("UIG_SelectSkill");
            mObject = fcGameObject.FindChild(mObject, "SV_SkillList");
            mObject = mObject.transform.GetChild(0).gameObject;

            _focus = FocusUI(mObject.transform.GetChild(0).gameObject, btn_skill_1, true);
        });
    }

    void S_Select_Skill2() {
        GameObject mObject = FindUI(null, "UIG_SelectSkill");
        mObject = FindUI(mObject, "SV_SkillList");
        mObject = mObject.transform.GetChild(0).gameObject;

        _focus = FocusUI(mObject.transform.GetChild(1).gameObject, btn_skill_2, true);
    }

    void S_Select_Skill3() {
        GameObject mObject = FindUI(null, "UIG_SelectSkill");
        mObject = FindUI(mObject, "SV_SkillList");
        mObject = mObject.transform.GetChild(0).gameObject;

        _focus = FocusUI(mObject.transform.GetChild(2).gameObject, btn_skill_3, true);
    }

    void S_Select_Skill4() {
        GameObject mObject = FindUI(null, "UIG_SelectSkill");
        mObject = FindUI(mObject, "SV_SkillList");
        mObject = mObject.transform.GetChild(0).gameObject;

        _focus = FocusUI(mObject.transform.GetChild(3).gameObject, btn_skill_4, true);
    }

    void S9_Equip_OK_Button() {
        GameObject mObject = FindUI(null, "UIG_SelectSkill");
        mObject = FindUI(mObject, "UI_SelectSkill");
        mObject = FindUI(mObject, btn_skil_equip_ok);
        FocusUI(mObject, btn_skil_equip_ok, true);
    }

    /// <summary>
    /// Runs as the update function of the confirm step. It resets when the current UI type is not
    /// the stage screen, the part is not Normal, or a selected mission exists whose _mission_index
    /// is not 1. The reset restores the first normal mission as the selection and reopens confirm
    /// scene 13. Example: a selected mission with index 2 triggers the reset, while a null
    /// selection on the right scene and part does not.
    /// </summary>
    void CheckScene() {
        if(fcSingleton<fcUIManager>.Instance.m_iCurUIType != (int)fcE_UI_TYPE.M_Stage ||
            fcSingleton<fcUIManager>.Instance.m_iCurPart != (int)fcE_UI_PART.Normal ||
            (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data != null && fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_index != 1))
        {
            fcDataInfoMission[] mission_list = fcSingleton<fcDataManager>.Instance.GetMissionList(1, fcE_MISSION_TYPE.Normal);
            fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data = mission_list[0];

            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 13);
        }
    }

    void S12_ConfirmUI_OK() {
        GameObject mObject = FindUI(null, "UI_Confirm");
        mObject = FindUI(mObject, btn_start_mission);
        FocusUI(mObject, btn_start_mission, true);
    }

    void _CloseTutorial() {
        fcSingleton<fcUIManager>.Instance.p_select_skill.p_equip_ui.Event_Click(btn_skil_equip_ok);
    }

    void StartBattleReq() {
        fcSingleton<fcUIManager>.Instance.p_stage_ui.p_normal_mission.StartBattle(false,0);
    }
}
