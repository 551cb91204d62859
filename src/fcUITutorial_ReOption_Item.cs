/*
 * Leads the player from the hero button through the smithing tab to the re-option view, and is
 * skipped when any equipped item has a tier rating of 3 or more. Start_Init first waits for a
 * visible skip-result panel on the stage screen to close, polling it through
 * Check_Skip_Result_Update, and then shows the intro message. Clicks on the focused buttons arrive
 * in Event_Click, which opens the matching view and passes NextStep the next focus step. A closing
 * message ends the tutorial.
 */
using UnityEngine;

public class fcUITutorial_ReOption_Item : fcUITutorial {
    const string _hero_info_btn = "Btn_Hero";
    const string _btn_smithing = "Btn_Smithing";
    const string _btn_reoption = "Btn_ReOption";

    void Awake() {
        SetStartFunc(Start_Init);
    }

    void Event_Click(string name) {
        if (name == _hero_info_btn) {
            fcSingleton<fcUIManager>.Instance.SetReservationScene();
            fcSingleton<fcUIManager>.Instance.ShowInven();
            _go_step.SetActive(false);
            NextStep(FocusingSmithingTap, null, 1);
        }
        else if (name == _btn_smithing) {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 0);

            NextStep(FocusingReoption, null, 0.3f);
        }
        else if(name == _btn_reoption) {
            fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reoption);

            NextStep(EndTalk, null, 0.3f);
        }
    }

    /// <summary>
    /// Returns true at the first equipped item whose _item_tier_rating is 3 or more; an empty equip
    /// array gives false.
    /// </summary>
    public override bool SkipCondition() {
        fcItemInfo[] itemList = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_equip_manager.GetItemArray(fcE_ITEM_TYPE.Equip);
        foreach(fcItemInfo item in itemList) {
            if(item.p_data._item_tier_rating >= 3) return true;
        }
        return false;
    }

    void Start_Init() {
        if(fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active) {
            fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();
        }
        bool isRaidSkipResultShow = false;
        // True only when the stage UI, its skip panel and that panel's p_show all hold; a null
        // anywhere in the chain counts as not shown.
        if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null && fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip != null && fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.p_show) isRaidSkipResultShow = true;
        if (!isRaidSkipResultShow) NextStep(S_Talkbox);
        else NextStep(Check_Skip_Result, Check_Skip_Result_Update);
    }

    void Check_Skip_Result() {
        _go_step.SetActive(false);
        p_full_bg.SetActive(false);
        // Sets the result panel's button type to One; Check_Skip_Result_Update then moves on to
        // S_Talkbox once p_show turns false.
        fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.ResultUIButtonType(Result_Button_Type.One);
    }

    void Check_Skip_Result_Update() {
        if(!fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.p_show) {
            NextStep(S_Talkbox);
        }
    }

    void S_Talkbox() {
        _go_step.SetActive(false);
        p_full_bg.SetActive(false);
        AddMessage("GT_Tutorial_19_1", delegate () {
            NextStep(Step2);
        });
    }

    void Step2() {
        GameObject tObject;
        // The hero button is looked up under UIM_Stage when the stage screen is current, and under
        // UIM_Main otherwise.
        if(fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Stage) {
            tObject = FindUI(null, "UIM_Stage");
        }
        else {
            tObject = FindUI(null, "UIM_Main");
        }
        tObject = FindUI(tObject, _hero_info_btn);
        FocusUI(tObject, _hero_info_btn, true);
    }

    void FocusingSmithingTap() {
        GameObject tObject = FindUI(null, "UIM_HeroInfo_View_Base");
        tObject = FindUI(tObject, _btn_smithing);
        FocusUI(tObject, _btn_smithing, true);
    }

    void FocusingReoption() {
        GameObject tObject = FindUI(null, "UIM_HeroInfo_View_Menu");
        tObject = FindUI(tObject, _btn_reoption);
        FocusUI(tObject, _btn_reoption, true);
    }

    void EndTalk() {
        _go_step.SetActive(false);
        p_full_bg.SetActive(false);
        AddMessage("GT_Tutorial_19_2", delegate () {
            EndTutorialReq();
        });
    }
}
