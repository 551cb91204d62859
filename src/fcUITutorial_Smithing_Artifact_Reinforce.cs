/*
 * Scripts the artifact tutorial as a chain of steps. Each step finds a UI object by path and
 * highlights it with FocusUI, giving the highlight a click name. When the player clicks a
 * highlight, Event_Click matches that name, forwards the click to the real UI and uses NextStep to
 * schedule the next step after a short delay. The path opens the hero inventory, opens the box
 * with key 910, confirms three reward popups, selects a Common artifact, opens reinforce, picks a
 * second Common artifact as material, and runs the reinforce. Check_Result then polls the smithing
 * result panel and ends the tutorial. If a required item is missing, the step ends the tutorial
 * early.
 */
using UnityEngine;

public class fcUITutorial_Smithing_Artifact_Reinforce : fcUITutorial
{
    const string _hero_info_btn = "Btn_Hero";
    /// <summary>
    /// Prefix of inventory slot object names; the slot index is appended, so slot 3 is "item
    /// index:3".
    /// </summary>
    const string _item_string = "item index:";
    const string _item_box = "Item_Box";
    const string _btn_open_box = "Btn_Action_1";
    const string _item_1 = "Item_1";
    const string _item_2 = "Item_2";
    const string _btn_open_ok_1 = "Btn_Open_Ok_1";
    const string _btn_open_ok_2 = "Btn_Open_Ok_2";
    const string _btn_open_ok_3 = "Btn_Open_Ok_3";
    const string _btn_artifact = "Btn_Artifact";
    const string _btn_reinforce_artifact = "Btn_Reinforce_Artifact";
    const string _btn_process = "Btn_Process";

    /// <summary>
    /// Inventory index found by the most recent item search step, reused when its slot is clicked.
    /// </summary>
    private int _item_index;
    /// <summary>
    /// Set once the reinforce result panel has appeared.
    /// </summary>
    private bool _show_result;
    /// <summary>
    /// Set once that panel has closed again, so the closing message is queued only once.
    /// </summary>
    private bool _ok_result;

    private void Awake()
    {
        SetStartFunc(S_Talkbox);
    }

    /// <summary>
    /// Dispatches on the click name given to FocusUI. Each branch performs the action the real
    /// button would perform, then schedules the step that highlights the next target.
    /// </summary>
    void Event_Click(string name)
    {
        if (name == _hero_info_btn)
        {
            fcSingleton<fcUIManager>.Instance.SetReservationScene();
            fcSingleton<fcUIManager>.Instance.ShowInven();
            // Hides the step highlight while the inventory opens; Step3 runs one second later.
            this._go_step.SetActive(false);
            NextStep(Step3, null, 1.0f);
        }
        else if(name == _item_box)
        {
            fcSingleton<fcUIManager>.Instance.p_inven_view.Call_SlotCallback(_item_index);
            NextStep(Step4, null, 0.5f);
        }
        else if (name == _btn_open_box)
        {
            fcSingleton<fcUIManager>.Instance.p_popup_iteminfo_view.Action();
            NextStep(Step5_1, null, 0.5f);
        }
        else if (name == _btn_open_ok_1)
        {
            // All three reward confirmations press the same Btn_OK. The separate names
            // _btn_open_ok_1 to _3 only tell this method which confirmation step comes next.
            fcSingleton<fcUIManager>.Instance.p_reward_popup.Hide(true);
            NextStep(Step5_2, null, 0.5f);
        }
        else if (name == _btn_open_ok_2)
        {
            fcSingleton<fcUIManager>.Instance.p_reward_popup.Hide(true);
            NextStep(Step5_3, null, 0.5f);
        }
        else if (name == _btn_open_ok_3)
        {
            fcSingleton<fcUIManager>.Instance.p_reward_popup.Hide(true);
            NextStep(Step6, null, 0.5f);
        }
        else if (name == _item_1)
        {
            fcSingleton<fcUIManager>.Instance.p_inven_view.Call_SlotCallback(_item_index);
            NextStep(Step7, null, 0.5f);
        }
        else if (name == _btn_artifact)
        {
            fcSingleton<fcUIManager>.Instance.p_popup_iteminfo_view.EventClickByButtonName(_btn_artifact);
            NextStep(Step8, null, 0.5f);
        }
        else if (name == _btn_reinforce_artifact)
        {
            fcSingleton<fcUIManager>.Instance.p_popup_iteminfo_view.EventClickByButtonName(_btn_reinforce_artifact);
            NextStep(Step9, null, 1.0f);
        }
        else if (name == _item_2)
        {
            fcSingleton<fcUIManager>.Instance.p_inven_view.Call_SlotCallback(_item_index);
            NextStep(Step10, null, 1.0f);
        }
        else if (name == _btn_process)
        {
            fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_view_artifact_reinforce.Process_Reinforce();
            // Check_Result is passed as the per-frame update for Step11, so it polls the result
            // panel after the reinforce request.
            NextStep(Step11, Check_Result, 0.5f);
        }
    }

    void S_Talkbox()
    {
        // Closes the chat window if it is open, so it does not cover the tutorial.
        if (fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active)
        {
            fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();
        }

        p_full_bg.SetActive(false);
        AddMessage("GT_Tutorial_7_1", () =>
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

    void Step3()
    {
        // Finds the slot holding a usable item with key 910. A negative index means no slot
        // matched.
        _item_index = fcSingleton<fcUIManager>.Instance.p_inven_view.GetItemIndex((x) =>
        {
            var item_slot = x.Target.GetComponent<fcUIM_ItemSlot>();
            if (item_slot != null)
            {
                if (item_slot.p_item_info != null)
                {
                    if (item_slot.p_item_info.IsUseItem() && item_slot.p_item_info.p_key == 910)
                    {
                        return true;
                    }
                }
            }
            return false;
        });

        if (_item_index < 0)
        {
            EndTutorialReq();
            return;
        }

        // The slot object is found by name inside the inventory scroll view, then highlighted
        // under the click name _item_box.
        string _index_string = _item_string + _item_index.ToString();
        GameObject _go = null;
        _go = FindUI(null, "ScrollView_Inven");
        _go = FindUI(_go, _index_string);

        FocusUI(_go, _item_box);
    }

    void Step4()
    {
        GameObject _go = null;
        _go = FindUI(null, "UIM_Popup_ItemInfo");
        _go = FindUI(_go, "Btn_Action_Long");
        FocusUI(_go, _btn_open_box);
    }

    void Step5_1()
    {
        GameObject _go = null;
        _go = FindUI(null, "UIG_RewardPopup");
        _go = FindUI(_go, "Btn_OK");
        FocusUI(_go, _btn_open_ok_1);
    }

    void Step5_2()
    {
        GameObject _go = null;
        _go = FindUI(null, "UIG_RewardPopup");
        _go = FindUI(_go, "Btn_OK");
        FocusUI(_go, _btn_open_ok_2);
    }

    void Step5_3()
    {
        GameObject _go = null;
        _go = FindUI(null, "UIG_RewardPopup");
        _go = FindUI(_go, "Btn_OK");
        FocusUI(_go, _btn_open_ok_3);
    }

    void Step6()
    {
        // Selects the first Common-grade artifact in the inventory. This is the item that will be
        // reinforced.
        _item_index = fcSingleton<fcUIManager>.Instance.p_inven_view.GetItemIndex((x) =>
        {
            var item_slot = x.Target.GetComponent<fcUIM_ItemSlot>();
            if (item_slot != null)
            {
                if (item_slot.p_item_info != null &&
                    item_slot.p_item_info.p_data.p_item_type == fcE_ITEM_TYPE.Artifact &&
                    item_slot.p_item_info.p_data.p_item_grade == fcE_ITEM_GRADE.Common)
                {
                    return true;
                }
            }
            return false;
        });

        if (_item_index < 0)
        {
            EndTutorialReq();
            return;
        }

        string _index_string = _item_string + _item_index.ToString();
        GameObject _go = null;
        _go = FindUI(null, "ScrollView_Inven");
        _go = FindUI(_go, _index_string);

        FocusUI(_go, _item_1);
    }

    void Step7()
    {
        GameObject _go = null;
        _go = FindUI(null, "UIM_Popup_ItemInfo");
        _go = FindUI(_go, _btn_artifact);
        FocusUI(_go, _btn_artifact);
    }

    void Step8()
    {
        GameObject _go = null;
        _go = FindUI(null, "UIM_Popup_ItemInfo");
        _go = FindUI(_go, _btn_artifact);
        // The reinforce button is searched for under the artifact button's object, not directly
        // under the popup.
        _go = FindUI(_go, _btn_reinforce_artifact);

        FocusUI(_go, _btn_reinforce_artifact);
    }

    void Step9()
    {
        // Finds a second Common artifact whose uid differs from the reinforce target, so the
        // target is not picked as its own material.
        _item_index = fcSingleton<fcUIManager>.Instance.p_inven_view.GetItemIndex((x) =>
        {
            var item_slot = x.Target.GetComponent<fcUIM_ItemSlot>();
            if (item_slot != null)
            {
                if (item_slot.p_item_info != null &&
                    item_slot.p_item_info.p_data.p_item_type == fcE_ITEM_TYPE.Artifact &&
                    item_slot.p_item_info.p_data.p_item_grade == fcE_ITEM_GRADE.Common &&
                    fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_view_artifact_reinforce.p_item_taget_uid != item_slot.p_item_info.p_uid)
                {
                    return true;
                }
            }
            return false;
        });

        if (_item_index < 0)
        {
            EndTutorialReq();
            return;
        }

        string _index_string = _item_string + _item_index.ToString();
        GameObject _go = null;
        _go = FindUI(null, "ScrollView_Inven");
        _go = FindUI(_go, _index_string);

        FocusUI(_go, _item_2);
    }

    void Step10()
    {
        GameObject _go = null;
        _go = FindUI(null, "UIM_HeroInfo_View_Smithing_Artifact_Reinforce");
        _go = FindUI(_go, _btn_process);
        FocusUI(_go, _btn_process);
    }

    void Step11()
    {
        // Only the background is hidden here. Check_Result decides when the tutorial ends.
        p_full_bg.SetActive(false);
    }

    /// <summary>
    /// Two-phase poll: first wait until the result panel is shown, then wait until it is hidden.
    /// Only after that is the final message shown, and the tutorial ends when the message is
    /// dismissed.
    /// </summary>
    void Check_Result()
    {
        if (_show_result == false)
        {
            if (fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.p_show == true)
            {
                _show_result = true;
            }
        }
        else
        {
            if (_ok_result == false)
            {
                if (fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.p_show == false)
                {
                    _ok_result = true;
                    AddMessage("GT_Tutorial_7_2", () =>
                    {
                        EndTutorialReq();
                    });
                }
            }
        }
    }
}
