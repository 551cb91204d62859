/*
 * Teaches the mission skip feature using the player's top battle record. It highlights the start
 * button, then that record's stage entry, then the record's mission in the mission list. Each
 * click selects the stage or mission and changes the stage scene, and two messages explain
 * skipping. The tutorial ends at once if the manager's p_use_mission_skip flag is already set or
 * there is no top record. SkipCondition skips it when m_daily_stamina[1] is below
 * m_mission_max_skip_count.
 */
using UnityEngine;

public class fcUITutorial_Use_Mission_Skip : fcUITutorial
{
    const string btn_start = "StartButton";
    /// <summary>
    /// Rewritten in Stage_Click to match the record's stage, so Event_Click compares against that
    /// name.
    /// </summary>
    string btn_stage = "Enter_Stage1";
    const string btn_mission = "MissionItem";

    /// <summary>
    /// Set in S_Talkbox; every later step reads its stage and mission from here.
    /// </summary>
    private BattleRecordInfo _top_mission;

    private void Awake()
    {
        SetStartFunc(S_Talkbox);
    }

    void Event_Click(string name)
    {
        if (name == btn_start)
        {
            fcSingleton<fcPlayerInfo>.Instance.p_select_stage = _top_mission.stage;
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 1);
            NextStep(Stage_Click, null, 0.6f);
        }
        else if (name == btn_stage)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 2);
            NextStep(Skip_Desc1, null, 0.5f);
        }
        else if (name == btn_mission)
        {
            fcDataInfoMission[] missions = fcSingleton<fcDataManager>.Instance.GetMissionList(_top_mission.stage, fcE_MISSION_TYPE.Normal);
            // Mission numbers are treated as 1-based: mission 3 selects missions[2].
            fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data = missions[_top_mission.mission - 1];
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 13);
            NextStep(Skip_Desc2);
        }
    }

    void S_Talkbox()
    {
        if (fcSingleton<fcTutorialManager>.Instance.p_use_mission_skip == true)
        {
            EndTutorialReq();
            return;
        }

        if (fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active)
            fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();

        _top_mission = fcSingleton<fcBattleManager>.Instance.GetTopMissionRecordInfo();
        if(_top_mission == null)
        {
            EndTutorialReq();
            return;
        }

        p_full_bg.SetActive(true);
        GameObject _go = null;
        _go = FindUI(null, "UIM_Main");
        _go = FindUI(_go, btn_start);
        FocusUI(_go, btn_start);
    }

    public override bool SkipCondition()
    {
        int count = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[1];
        int _max_mission_count = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_mission_max_skip_count;

        if (count < _max_mission_count)
            return true;
        return false;
    }

    void Stage_Click()
    {
        GameObject _go = null;
        _go = FindUI(null, "UIM_Stage");
        // For stage 4, this becomes "Enter_Stage4", which is both the search name and the click
        // name.
        btn_stage = "Enter_Stage" + _top_mission.stage.ToString();
        _go = FindUI(_go, btn_stage);
        FocusUI(_go, btn_stage);
    }

    void Skip_Desc1()
    {
        AddMessage("GT_Tutorial_Skip_1", ()=> { Mission_Click(); });
    }

    void Mission_Click()
    {
        GameObject _uigrid = null;
        _uigrid = FindUI(null, "UIM_Stage");
        _uigrid = FindUI(_uigrid, "SV_Mission");
        // The mission items are children of the scroll view's first child.
        _uigrid = _uigrid.transform.GetChild(0).gameObject;


        // Child index is mission + 1, so mission 3 highlights child 4 of the grid.
        FocusUI(_uigrid.transform.GetChild(_top_mission.mission + 1).gameObject, btn_mission);
    }

    void Skip_Desc2()
    {
        AddMessage("GT_Tutorial_Skip_2", () => { EndTutorialReq(); });
    }
}
