/*
 * Walks the player from the main screen to the smithing combination view. It highlights the hero
 * button, which opens the inventory, then the Smithing tab, then the Combination button. A closing
 * message ends the tutorial. SkipCondition skips the whole tutorial if any equipped item has a
 * tier rating of 3 or more. As in the other tutorials, an open stage skip result window is reduced
 * to one button and waited on before the first message.
 */
using UnityEngine;

public class fcUITutorial_Upgrade_Item : fcUITutorial
{
    const string _hero_info_btn = "Btn_Hero";
    const string _btn_smithing = "Btn_Smithing";
    /// <summary>
    /// The click name is _btn_upgrade, but the object searched for is "Btn_Combination".
    /// </summary>
    const string _btn_upgrade = "Btn_Combination";

    private void Awake()
    {
        SetStartFunc(Start_Init);
    }

    void Event_Click(string name)
    {
        if (name == _hero_info_btn)
        {
            fcSingleton<fcUIManager>.Instance.SetReservationScene();
            fcSingleton<fcUIManager>.Instance.ShowInven();
            this._go_step.SetActive(false);
            NextStep(FocusingSmithingTap, null, 1.0f);
        }
        else if (name == _btn_smithing)
        {
            // Switches to the smithing scene directly. FocusingUpgrade runs 0.3 seconds later,
            // after the menu exists.
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing);
            NextStep(FocusingUpgrade, null, 0.3f);
        }
        else if (name == _btn_upgrade)
        {
            fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination);
            NextStep(EndTalk, null, 0.3f);
        }
    }

    /// <summary>
    /// Checks only items of type Equip returned by the hero's equip manager; with no such items,
    /// the tutorial is not skipped.
    /// </summary>
    public override bool SkipCondition()
    {
        fcItemInfo[] equip_list = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_equip_manager.GetItemArray(fcE_ITEM_TYPE.Equip);
        foreach(fcItemInfo _item in equip_list)
        {
            if (_item.p_data._item_tier_rating >= 3)
            {
                return true;
            }
        }
        return false;
    }

    void Start_Init()
    {
        if (fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active)
            fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();

        bool sw = false;
        if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null &&
           fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip != null &&
           fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.p_show)
        {
            sw = true;
        }

        if (sw == false)
            NextStep(S_Talkbox);
        else
            NextStep(Check_Skip_Result, Check_Skip_Result_Update, 0.5f);
    }

    void Check_Skip_Result()
    {
        _go_step.SetActive(false);
        p_full_bg.SetActive(false);
        fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.ResultUIButtonType(Result_Button_Type.One);
    }

    void Check_Skip_Result_Update()
    {
        if (fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.p_show == false)
        {
            NextStep(S_Talkbox);
        }
    }

    void S_Talkbox()
    {
        _go_step.SetActive(false);
        p_full_bg.SetActive(false);
        AddMessage("GT_Tutorial_18_1", () =>
        {
            NextStep(Step2, null, 0f);
        });
    }

    void Step2()
    {
        GameObject _go = null;
        // When m_iCurUIType is 47, the hero button is looked up under UIM_Stage; otherwise it is
        // looked up under UIM_Main.
        if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == 47)
            _go = FindUI(null, "UIM_Stage");
        else
            _go = FindUI(null, "UIM_Main");

        _go = FindUI(_go, _hero_info_btn);
        FocusUI(_go, _hero_info_btn);
    }

    void FocusingSmithingTap()
    {
        GameObject _go = null;
        _go = FindUI(null, "UIM_HeroInfo_View_Base");
        _go = FindUI(_go, _btn_smithing);
        FocusUI(_go, _btn_smithing);
    }

    void FocusingUpgrade()
    {
        GameObject _go = null;
        _go = FindUI(null, "UIM_HeroInfo_View_Menu");
        _go = FindUI(_go, _btn_upgrade);
        FocusUI(_go, _btn_upgrade);
    }

    void EndTalk()
    {
        this._go_step.SetActive(false);
        p_full_bg.SetActive(false);
        AddMessage("GT_Tutorial_18_2", () =>
        {
            EndTutorialReq();
        });
    }
}
