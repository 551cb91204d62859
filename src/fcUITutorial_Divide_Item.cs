/*
 * Leads the player through dismantling an item. The steps go from hero info to the smithing tab,
 * the dismantle view, a named inventory slot, the process button and the result's OK button. Each
 * is focused in turn and advanced by a click routed through Event_Click. The tutorial ends early
 * when the manager's divide flag is already set or no slot matches the item text. SkipCondition
 * reports whether any equipped item is reinforced.
 */
using UnityEngine;

public class fcUITutorial_Divide_Item : fcUITutorial
{
    const string _hero_info_btn = "Btn_Hero";
    const string _btn_smithing = "Btn_Smithing";
    const string _btn_divide = "Btn_Dismantle";
    /// <summary>
    /// Not const: focusingDivideItem appends the slot index, e.g. index 5 gives "item index:5", and
    /// Event_Click matches clicks against that result.
    /// </summary>
    string _divide_item = "item index:";
    const string _btn_process = "Btn_Process";
    const string _btn_ok = "Btn_OK";

    /// <summary>
    /// Slot index found in focusingDivideItem and replayed through Call_SlotCallback when that slot
    /// is clicked.
    /// </summary>
    int _index;

    bool show_result = false;

    void Awake()
    {
        SetStartFunc(Start_Talk, null, 0.0f);
    }

    void Event_Click(string name)
    {
        // This test stands apart from the chain below, which still runs afterwards but matches
        // nothing for this name.
        if (name == _hero_info_btn)
        {
            fcSingleton<fcUIManager>.Instance.SetReservationScene();
            fcSingleton<fcUIManager>.Instance.ShowInven();
            _go_step.SetActive(false);
            NextStep(FocusingSmithingTap, null, 1.0f);
        }

        if (name == _btn_smithing)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing);
            NextStep(FocusingDivideTap, null, 0.3f);
        }
        else if (name == _btn_divide)
        {
            fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Dismantle);
            NextStep(focusingDivideItem, null, 0.3f);
        }
        else if (name == _divide_item)
        {
            fcSingleton<fcUIManager>.Instance.p_inven_view.Call_SlotCallback(_index);
            NextStep(focusingDivideBtn, null, 0.3f);
        }
        else if (name == _btn_process)
        {
            // The dismantle Process call is handed to EndTutorialReq_Delay as a callback instead
            // of being made here; CheckEndDivide then watches for the result view.
            EndTutorialReq_Delay( () =>
            {
                fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_view_dismantle.Process();
            });

            NextStep(CheckEndDivide, CheckEndDivideUpdate, 0.3f);
        }
        else if (name == _btn_ok)
        {
            // Turns back on the collider that FocusingOK disabled, then closes the result view and
            // ends the tutorial.
            GameObject go = FindUI(null, "UIM_HeroInfo_View_SmithingResult");
            go = FindUI(go, _btn_ok);
            Collider col = go.GetComponent<Collider>();
            col.enabled = true;

            fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Close();
            fcSingleton<fcTutorialManager>.Instance.EndTutorial(p_key);
        }
    }

    /// <summary>
    /// True as soon as one equipped item has a reinforce level above 0; an empty array gives false.
    /// </summary>
    public override bool SkipCondition()
    {
        fcItemInfo[] items = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_equip_manager.GetItemArray(fcE_ITEM_TYPE.Equip);

        foreach (fcItemInfo item in items)
        {
            if(item.p_reinforce_level > 0)
                return true;
        }

        return false;
    }

    void Start_Talk()
    {
        // With the divide flag already set, the tutorial ends at once with no messages.
        if (fcSingleton<fcTutorialManager>.Instance.p_use_divide_item)
        {
            EndTutorialReq(null);

            return;
        }

        if (fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active)
        {
            fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();
        }

        _go_step.SetActive(false);
        p_full_bg.SetActive(false);

        AddMessage("GT_Tutorial_13", () =>
        {
            p_full_bg.SetActive(true);

            // From the main scene the hero button is focused; from any other scene the flow goes
            // straight to the smithing tab.
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main)
            {
                _go_step.SetActive(true);
           
                GameObject parent = FindUI(null, "UIM_Main");
                GameObject go = FindUI(parent, _hero_info_btn);

                FocusUI(go, _hero_info_btn, true);
            }
            else
            {
                NextStep(FocusingSmithingTap, null, 0.0f);
            }
        });
    }

    void FocusingSmithingTap()
    {
        GameObject parent = FindUI(null, "UIM_HeroInfo_View_Base");
        GameObject go = FindUI(parent, _btn_smithing);

        FocusUI(go, _btn_smithing, true);
    }

    void FocusingDivideTap()
    {
        GameObject parent = FindUI(null, "UIM_HeroInfo_View_Menu");
        GameObject go = FindUI(parent, _btn_divide);

        FocusUI(go, _btn_divide, true);
    }

    void focusingDivideItem()
    {
        // Finds the slot by the localised item name; a negative index means no match and ends the
        // tutorial.
        _index = fcSingleton<fcUIManager>.Instance.p_inven_view.GetItemSlotIndexByName(fcSingleton<fcGameText>.Instance.GetText("GT_Divide_Item", true));

        if (_index < 0)
        {
            EndTutorialReq(null);
            return;
        }

        _divide_item += _index.ToString();

        GameObject parent = FindUI(null, "ScrollView_Inven");
        GameObject go = FindUI(parent, _divide_item);

        FocusUI(go, _divide_item, true);
    }

    void focusingDivideBtn()
    {
        GameObject parent = FindUI(null, "UIM_HeroInfo_View_Smithing_Dismantle");
        GameObject go = FindUI(parent, _btn_process);

        FocusUI(go, _btn_process, true);
    }

    void CheckEndDivide()
    {
        p_full_bg.SetActive(false);
    }

    void CheckEndDivideUpdate()
    {
        // show_result makes this schedule FocusingOK only once, 2.3 seconds after the result view
        // reports it is shown.
        if (fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.p_show && !show_result)
        {
            show_result = true;
            NextStep(FocusingOK, null, 2.3f);
        }
    }

    /// <summary>
    /// Disables the OK button found in the result view and enables the one FocusUI returns, so the
    /// press goes to the focused object; Event_Click turns the original back on.
    /// </summary>
    void FocusingOK()
    {
        GameObject parent = FindUI(null, "UIM_HeroInfo_View_SmithingResult");
        GameObject go = FindUI(parent, _btn_ok);

        Collider col = go.GetComponent<Collider>();
        col.enabled = false;

        go = FocusUI(go, _btn_ok, true);
        col = go.GetComponent<Collider>();
        col.enabled = true;
    }
}
