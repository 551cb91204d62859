/*
 * Guides the player to open a support box from the inventory. SkipCondition skips the tutorial
 * when no support box is present, and also stores the box's index. At start, a visible stage skip
 * result window is first switched to a single button and waited on until it closes. The flow then
 * shows a message, highlights the box slot and then the equip/action button, triggers the action
 * as the tutorial ends, and polls the reward popup until it has been dismissed.
 */
using UnityEngine;

public class fcUITutorial_Support_Box : fcUITutorial
{
    const string _btn_equip = "Btn_Action_Long";

    /// <summary>
    /// Not constant: Step3 appends the slot index, and Event_Click compares against the extended
    /// name.
    /// </summary>
    string _item = "item index:";

    int _item_index;
    /// <summary>
    /// Number of 0.3-second samples that found the reward popup hidden.
    /// </summary>
    int count;
    float acc_time;
    bool show_reward;
    bool ok_reward;


    private void Awake()
    {
        SetStartFunc(Start_Init);
    }

    void Event_Click(string name)
    {
        if (name == _item)
        {
            fcSingleton<fcUIManager>.Instance.p_inven_view.Call_SlotCallback(_item_index);
            NextStep(S_Equip_Item, null, 0.1f);
        }
        else if (name == _btn_equip)
        {
            // The item action is handed to EndTutorialReq_Delay and runs as the tutorial is
            // ending, not directly here.
            EndTutorialReq_Delay(() =>
            {
                fcSingleton<fcUIManager>.Instance.p_popup_iteminfo_view.Action();
            });
            NextStep(CheckReward, CheckRewardUpdate, 0.5f);
        }
    }

    /// <summary>
    /// Returns true to skip when GetSupportBoxIndex(true) gives a negative index. Either way, it
    /// leaves _item_index set.
    /// </summary>
    public override bool SkipCondition()
    {
        _item_index = fcSingleton<fcUIManager>.Instance.p_inven_view.GetSupportBoxIndex(true);
        if (_item_index < 0)
        {
            return true;
        }
        return false;
    }

    void Start_Init()
    {
        if (fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active)
            fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();

        bool sw = false;
        // sw is true only when the stage UI, its skip window and that window's visible flag all
        // hold.
        if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null &&
           fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip != null &&
           fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.p_show)
        {
            sw = true;
        }

        if (sw == false)
            NextStep(Start_Talk);
        else
            NextStep(Check_Skip_Result, Check_Skip_Result_Update);
    }

    void Check_Skip_Result()
    {
        _go_step.SetActive(false);
        p_full_bg.SetActive(false);
        fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.ResultUIButtonType(Result_Button_Type.One);
    }

    /// <summary>
    /// Polled each frame until the skip result window closes, then the talk step starts.
    /// </summary>
    void Check_Skip_Result_Update()
    {
        if (fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.p_show == false)
        {
            NextStep(Start_Talk);
        }
    }

    void Start_Talk()
    {
        _go_step.SetActive(false);
        p_full_bg.SetActive(false);
        AddMessage("GT_Tutorial_12", () =>
        {
            NextStep(Step2);
        });
    }

    void Step2()
    {
        _go_step.SetActive(false);
        NextStep(Step3, null, 1.0f);
    }

    void Step3()
    {
        _item_index = fcSingleton<fcUIManager>.Instance.p_inven_view.GetSupportBoxIndex(true);
        int item_level = fcSingleton<fcUIManager>.Instance.p_inven_view.GetSupportBoxLevel();

        // Ends the tutorial when there is no box, or when the hero's level is below the level
        // GetSupportBoxLevel reports.
        if (_item_index < 0 || fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < item_level)
        {
            EndTutorialReq();
            return;
        }

        // If the box is in slot 2, the name becomes "item index:2", which is used both to find the
        // slot object and as its click name.
        _item += _item_index.ToString();
        GameObject _go = null;
        _go = FindUI(null, "ScrollView_Inven");
        _go = FindUI(_go, _item);
        FocusUI(_go, _item);
    }

    void S_Equip_Item()
    {
        GameObject _go = null;
        _go = FindUI(null, "UIM_Popup_ItemInfo");
        _go = FindUI(_go, _btn_equip);
        FocusUI(_go, _btn_equip);
    }

    void CheckReward()
    {
        p_full_bg.SetActive(false);
    }

    /// <summary>
    /// After the popup has been seen, the hidden state is sampled every 0.3 seconds. The tutorial
    /// ends once two samples have found it hidden. The count is never reset, so the two samples
    /// need not be consecutive and take at least about 0.6 seconds.
    /// </summary>
    void CheckRewardUpdate()
    {
        if (show_reward == false)
        {
            if (fcSingleton<fcUIManager>.Instance.p_reward_popup.p_is_show == true)
                show_reward = true;
        }
        else
        {
            if (ok_reward == false)
            {
                if (count < 2)
                {
                    acc_time += Time.deltaTime;
                    if (acc_time > 0.3f)
                    {
                        acc_time = 0f;
                        if (fcSingleton<fcUIManager>.Instance.p_reward_popup.p_is_show == false)
                            count++;
                    }
                }
                else
                {
                    ok_reward = true;
                    fcSingleton<fcTutorialManager>.Instance.EndTutorial(p_key);
                }
            }
        }
    }

}
