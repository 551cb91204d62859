/*
 * Guides the player through buying an item in the shop. After an opening message the shop button
 * is focused, and a second message leads to focusing the item's buy button. The tutorial then
 * waits for the reward popup to open and close before focusing the exit button. Each click arrives
 * in Event_Click by button name and schedules the next step through NextStep.
 */
using UnityEngine;

public class fcUITutorial_Buy_AngelStone : fcUITutorial
{
    const string _btn_shop = "Btn_Shop";
    const string _btn_shop_item = "Btn_Angelstone";
    const string _Btn_Exit = "Btn_Exit";

    /// <summary>
    /// Two-phase watch in Check_RewardPopup_Update: show_reward records that the popup has
    /// appeared, ok_reward that it has since closed.
    /// </summary>
    bool show_reward = false;
    bool ok_reward = false;

    void Awake()
    {
        SetStartFunc(Start_Talk, null, 0.0f);
    }

    void Event_Click(string name)
    {
        if (_btn_shop == name)
        {
            NextStep(Talk_InShop, null, 0.5f);
        }
        else if (_btn_shop_item == name)
        {
            fcSingleton<fcTutorialManager>.Instance.p_delay_remove_key = p_key;
            NextStep(Check_RewardPopup_Init, Check_RewardPopup_Update, 0.0f);
        }
        else if (_Btn_Exit == name)
        {
            // Exit ends the tutorial and returns to the main scene.
            fcSingleton<fcTutorialManager>.Instance.EndTutorial(p_key);
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main);
        }
    }

    void Start_Talk()
    {
        if (fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active)
        {
            fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();
        }

        p_full_bg.SetActive(false);

        AddMessage("GT_Tutorial_7_1", () =>
        {
            // Changes to the main scene only when another scene is current, so the shop button
            // exists before Enter_Shop looks for it.
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType != (int)fcE_UI_TYPE.M_Main)
                fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main);

            NextStep(Enter_Shop, null, 0.0f);
        });
    }

    void Enter_Shop()
    {
        GameObject parent = GameObject.Find("UIM_Main");
        GameObject go = fcGameObject.FindChild(parent, _btn_shop);

        FocusUI(go, _btn_shop, true);
    }

    void Talk_InShop()
    {
        p_full_bg.SetActive(false);

        AddMessage("GT_Tutorial_7_2", () =>
        {
            NextStep(Buy_AngelStone, null, 0.0f);
        });
    }

    void Buy_AngelStone()
    {
        GameObject go = GameObject.Find("UIM_Shop");
        go = fcGameObject.FindChild(go, "Shop_Treasure");
        go = fcGameObject.FindChild(go, "Shop_Box_Item0");
        go = fcGameObject.FindChild(go, _btn_shop_item);
        go = FocusUI(go, _btn_shop_item, true);

        // Removes the shop item component from the object FocusUI returned, so clicks on the
        // focused button are no longer handled by that component.
        fcUIM_Shop_Item item = go.GetComponent<fcUIM_Shop_Item>();

        if (item != null)
        {
            Destroy(item);
        }
    }

    void Check_RewardPopup_Init()
    {
        p_full_bg.SetActive(false);
    }

    /// <summary>
    /// A popup already open on the first frame counts as shown; the exit step is scheduled once,
    /// half a second after the popup closes.
    /// </summary>
    void Check_RewardPopup_Update()
    {
        if (!show_reward)
        {
            if (fcSingleton<fcUIManager>.Instance.p_reward_popup.p_is_show)
            {
                show_reward = true;
            }
        }
        else if (!ok_reward)
        {
            if (!fcSingleton<fcUIManager>.Instance.p_reward_popup.p_is_show)
            {
                ok_reward = true;

                NextStep(Close_Shop, null, 0.5f);
            }
        }
    }

    void Close_Shop()
    {
        GameObject parent = GameObject.Find("UIM_TitleBar");
        GameObject go = fcGameObject.FindChild(parent, _Btn_Exit);

        FocusUI(go, _Btn_Exit, true);
    }
}
