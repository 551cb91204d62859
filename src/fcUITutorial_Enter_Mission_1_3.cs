/*
 * Holds focus steps for entering mission 1-3. They cover the start button, the stage and mission
 * entries, a looping drag hint across sectors, the confirm button, an unequipped skill and its OK
 * button. A final check ends the tutorial once the battle is cleared. Each step finds a UI object
 * by name and focuses it, or moves to another step through NextStep.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUITutorial_Enter_Mission_1_3 : fcUITutorial
{
    const string btn_start = "StartButton";
    const string btn_stage1 = "Enter_Stage1";
    const string btn_mission = "MissionItem";
    /// <summary>
    /// Sector names are plain numbers; S_Sector_Drag uses this one as the drag start and "1" and
    /// "2" as the points after it.
    /// </summary>
    const string btn_Start_Sector = "4";
    const string btn_start_mission = "OKButton";
    const string btn_skil_equip_ok = "Btn_OK";
    const string btn_skill_1 = "SkillItem1";
    const string btn_skill_equip_4 = "Skill_3";

    private GameObject _focus;
    private int _index;

    private GameObject sector1;
    private GameObject sector2;
    private GameObject sector3;
    private TweenPosition tp;
    /// <summary>
    /// Keeps Check_Battle_Clear from sending the end request more than once.
    /// </summary>
    bool end_reqest = false;

    void Awake()
    {
    }

    void Event_Click(string name)
    {
    }

    void S_Talkbox()
    {
        if (fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active)
        {
            fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();
        }

        p_full_bg.SetActive(false);

        AddMessage("GT_Tutorial_10_1", () =>
        {
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main)
            {
                p_full_bg.SetActive(true);

                GameObject parent = FindUI(null, "UIM_Main");
                GameObject go = FindUI(parent, btn_start);

                FocusUI(go, btn_start, true);
            }
            else if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Stage)
            {
                // From the stage scene the start-button step is passed over: _step is set to 2 and
                // the mission is focused next.
                _step = 2;
                NextStep(Mission_Click, null, 0.3f);
            }
        });
    }

    void Stage_Click()
    {
        GameObject parent = FindUI(null, "UIM_Stage");
        GameObject go = FindUI(parent, btn_stage1);

        FocusUI(go, btn_stage1, true);
    }

    void Mission_Click()
    {
        GameObject parent = FindUI(null, "UIM_Stage");
        GameObject sv_mission = FindUI(parent, "SV_Mission");

        // Stops here when CheckMission(1, 3) fails, leaving nothing focused.
        if (!CheckMission(1, 3))
            return;

        // Mission items sit under the first child of SV_Mission; index 2 is the third entry of the
        // normal mission list for 1, matching the 3 given to CheckMission.
        sv_mission = sv_mission.transform.GetChild(0).gameObject;

        fcDataInfoMission[] mission_list = fcSingleton<fcDataManager>.Instance.GetMissionList(1, fcE_MISSION_TYPE.Normal);
        GameObject go = GetMissionItemObject(sv_mission, mission_list[2]._name);

        FocusUI(go, btn_mission, true);
    }

    void S_Sector_Drag()
    {
        GameObject parent = FindUI(null, "UI_Sector");
        parent = FindUI(parent, "Sector_Stage");

        sector1 = FindUI(parent, btn_Start_Sector);
        sector1 = FocusUI(sector1, btn_Start_Sector, false);
        // Only the start sector gets a press-up event routed to this object.
        fcUIEventButton.EventPressUp(sector1, base.gameObject, btn_Start_Sector, fcE_SOUND_TYPE.Button);

        sector2 = FindUI(parent, "1");
        sector2 = FocusUI(sector2, "1", false);

        sector3 = FindUI(parent, "2");
        sector3 = FocusUI(sector3, "2", false);

        // The drag hint runs only if a TweenPosition is found under a child named drag.
        fcGameObject.FindComponent<TweenPosition>(gameObject, "drag", ref tp);

        if (tp != null)
        {
            drag1();
        }
    }

    /// <summary>
    /// drag1 and drag2 take turns as the tween's finish handler. drag1 moves the hint from sector1
    /// to sector2, drag2 from sector2 to sector3, then drag1 starts again from sector1, so the hint
    /// repeats with no end condition here.
    /// </summary>
    void drag1()
    {
        tp.from = sector1.transform.localPosition;
        tp.to = sector2.transform.localPosition;
        tp.ResetToBeginning();
        tp.PlayForward();
        // Removing itself before adding the other keeps one handler on onFinished; the true flag
        // adds it as one-shot.
        EventDelegate.Remove(tp.onFinished, drag1);
        EventDelegate.Add(tp.onFinished, drag2, true);
    }

    void drag2()
    {
        tp.from = sector2.transform.localPosition;
        tp.to = sector3.transform.localPosition;
        tp.ResetToBeginning();
        tp.PlayForward();
        EventDelegate.Remove(tp.onFinished, drag2);
        EventDelegate.Add(tp.onFinished, drag1, true);
    }

    void Event_Press(string name)
    {
    }

    void Event_Up(string name)
    {
    }

    void CheckScene()
    {
    }

    void S_ConfirmUI_OK()
    {
        GameObject parent = FindUI(null, "UI_Confirm");
        GameObject go = FindUI(parent, btn_start_mission);
        
        FocusUI(go, btn_start_mission, true);
    }
    void StartBattleReq()
    {
       
    }

    void S_Select_Skill3()
    {
        
        GameObject parent = FindUI(null, "UIG_SelectSkill");
        GameObject equip_SV = FindUI(parent, "SV_SkillList");
        // An index of -1 or below skips to the OK button; otherwise the child at that index in the
        // list content is focused.
        _index = fcSingleton<fcUIManager>.Instance.p_select_skill.p_equip_ui.GetIndexSkillNotEquip();
        if (_index > -1)
        {
            equip_SV = equip_SV.transform.GetChild(0).gameObject;
            _focus = FocusUI(equip_SV.transform.GetChild(_index).gameObject, btn_skill_1, true);

        }
        else
        {
            NextStep(S_Equip_OK_Button, null, 0.0f);
        }
    }

    void S_Equip_OK_Button()
    {
        GameObject parent = FindUI(null, "UIG_SelectSkill");
        parent = FindUI(parent, "UI_SelectSkill");
        GameObject go = FindUI(parent, btn_skil_equip_ok);

        FocusUI(go, btn_skil_equip_ok, true);
    }

    /// <summary>
    /// Polled each frame: hides the background if shown, and sends EndTutorialReq once when the
    /// battle room state reaches GameClear.
    /// </summary>
    void Check_Battle_Clear()
    {
        if(p_full_bg.gameObject.activeSelf)
        {
            p_full_bg.SetActive(false);
        }

        if (fcSingleton<fcBattleManager>.Instance.p_battle_room_state.Equals(fcE_BATTLEROOM_STATE.GameClear) && !end_reqest)
        {
            EndTutorialReq(null);
            end_reqest = true;
        }
    }
}
