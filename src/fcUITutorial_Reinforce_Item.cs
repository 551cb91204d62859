/*
 * Guides the player through reinforcing an item: hero button, smithing tab, reinforce view, the
 * support item slot in the inventory, the item popup's action button and finally the process
 * button. The tutorial is skipped once any equipped item has a reinforce level above 0. Each
 * focused button's name returns through Event_Click, which performs the matching UI action and
 * hands NextStep the next focus step. After Process is triggered, CheckEndReinforceUpdate watches
 * the talk box until it has been shown and hidden, then the closing message runs and the tutorial
 * manager ends the tutorial.
 */
using UnityEngine;

public class fcUITutorial_Reinforce_Item : fcUITutorial {
    const string _hero_info_btn = "Btn_Hero";
    const string _btn_smithing = "Btn_Smithing";
    const string _btn_reinforce = "Btn_Reinforce";
    const string _btn_equip = "Btn_Action_Long";
    const string _btn_process = "Btn_Process";

    /// <summary>
    /// Prefix of the inventory slot name. focusingReinforceItem appends the found slot index, so
    /// index 5 gives "item index:5", which Event_Click then compares against.
    /// </summary>
    string _reinforce_item = "item index:";

    /// <summary>
    /// Inventory slot index of the support item, found in focusingReinforceItem and passed to
    /// Call_SlotCallback on click.
    /// </summary>
    int _index;

    /// <summary>
    /// Set while the talk box is showing after Process, so the step only ends once the box has
    /// appeared and then closed.
    /// </summary>
    bool show_result;

    void Awake() {
        SetStartFunc(Start_Talk);
    }

    void Event_Click(string name) {
        if(name == _hero_info_btn) {
            fcSingleton<fcUIManager>.Instance.SetReservationScene();
            fcSingleton<fcUIManager>.Instance.ShowInven();
            _go_step.SetActive(false);
            NextStep(FocusingSmithingTap, null, 1);
        }
        if(name == _btn_smithing) {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 0);
            NextStep(FocusingReinforceTap, null, 0.3f);
        }
        else if(name == _btn_reinforce) {
            fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reinforce);
            NextStep(focusingReinforceItem, null, 0.3f);
        }
        else if(name == _reinforce_item) {
            fcSingleton<fcUIManager>.Instance.p_inven_view.Call_SlotCallback(_index);

            NextStep(S_Equip_Item, null, 0.3f);
        }
        else if(name == _btn_equip) {
            fcSingleton<fcUIManager>.Instance.p_popup_iteminfo_view.Action();

            NextStep(focusingReinforceBtn, null, 0.3f);
        }
        else if(name == _btn_process) {
            EndTutorialReq_Delay(() => {
                fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_view_reinforce.Process();
            });

            NextStep(CheckEndReinforce, CheckEndReinforceUpdate, 0.3f);
        }
    }

    public override bool SkipCondition() {
        fcItemInfo[] itemList = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_equip_manager.GetItemArray(fcE_ITEM_TYPE.Equip);
        foreach(fcItemInfo item in itemList) {
            if(item.p_reinforce_level > 0) return true;
        }
        return false;
    }

    #region step
    void Start_Talk() {
        if(fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active) {
            fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();
        }
        _go_step.SetActive(false);
        p_full_bg.SetActive(false);

        AddMessage("GT_Tutorial_14_1", delegate () {
            p_full_bg.SetActive(true);
            // On the main screen the hero button is focused first. From any other UI type the flow
            // jumps straight to the smithing tab step.
            if(fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main) {
                _go_step.SetActive(true);
                GameObject tObject = FindUI(null, "UIM_Main");
                tObject = FindUI(tObject, _hero_info_btn);
                FocusUI(tObject, _hero_info_btn, true);
            }
            else {
                NextStep(FocusingSmithingTap);
            }
        });
    }

    void FocusingSmithingTap() {
        GameObject tObject = FindUI(null, "UIM_HeroInfo_View_Base");
        tObject = FindUI(tObject, _btn_smithing);
        FocusUI(tObject, _btn_smithing, true);
    }

    void FocusingReinforceTap() {
        GameObject tObject = FindUI(null, "UIM_HeroInfo_View_Menu");
        tObject = FindUI(tObject, _btn_reinforce);
        FocusUI(tObject, _btn_reinforce, true);
    }

    void focusingReinforceItem() {
        // Finds the slot by the localized support item name, so the match depends on the current
        // game text.
        _index = fcSingleton<fcUIManager>.Instance.p_inven_view.GetItemSlotIndexByName(fcSingleton<fcGameText>.Instance.GetText("GT_Item_Name_SupportItem"));

        // A negative index means no matching slot, and the tutorial is ended instead of focusing
        // anything.
        if(_index < 0) {
            EndTutorialReq();
            return;
        }

        _reinforce_item += _index.ToString();
        GameObject tObject = FindUI(null, "ScrollView_Inven");
        tObject = FindUI(tObject, _reinforce_item);

        FocusUI(tObject, _reinforce_item, true);
    }

    void S_Equip_Item() {
        GameObject button = fcGameObject.FindChild(fcSingleton<fcUIManager>.Instance.p_popup_iteminfo_view.gameObject, _btn_equip);
        FocusUI(button, _btn_equip, true);
    }

    void focusingReinforceBtn() {
        GameObject tObject = FindUI(null, "UIM_HeroInfo_View_Smithing_Reinforce");
        tObject = FindUI(tObject, _btn_process);
        FocusUI(tObject, _btn_process, true);
    }

    void CheckEndReinforce() {
        p_full_bg.SetActive(false);
    }

    /// <summary>
    /// Trace: the talk box shows and show_result becomes true; the box hides, EndTalk is queued and
    /// the flag is cleared, so this fires once per show-and-hide.
    /// </summary>
    void CheckEndReinforceUpdate() {
        if(fcSingleton<fcUIManager>.Instance.p_talk_box.p_is_show) {
            if(!show_result) {
                show_result = true;
            }
        }
        else if(show_result) {
            NextStep(EndTalk, null, 0.3f);
            show_result = false;
        }
    }

    void EndTalk() {
        _go_step.SetActive(false);
        p_full_bg.SetActive(false);
        AddMessage("GT_Tutorial_14_2", S_CloseBtn);
    }

    void S_CloseBtn() {
        fcSingleton<fcTutorialManager>.Instance.EndTutorial(p_key);
    }
    #endregion
}
