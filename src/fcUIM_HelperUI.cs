/*
 * Shows or hides a helper-request button and sends a raid help request when it is clicked.
 * ShowHelperUI sets the stamina cost: it reads a base value, subtracts an ActivityMinus event that
 * targets Raid stamina, and shows the result. Event_Click checks Raid stamina against that cost,
 * then skill stones and item slots, and only then clears party state and sends the request.
 */
using UnityEngine;

public class fcUIM_HelperUI : MonoBehaviour
{
    const string _btn_helper_req = "Btn_HelperReq";
    GameObject _go_helper_btn;
    /// <summary>
    /// Raid stamina cost shared by the label and the click check; it stays 0 until ShowHelperUI
    /// runs.
    /// </summary>
    int _stamian_value = 0;

    public bool p_is_active
    {
        get
        {
            return _go_helper_btn.activeSelf;
        }
    }

    void Awake()
    {
       fcUIEventButton.EventClick(gameObject, _btn_helper_req, fcE_SOUND_TYPE.Button);

       _go_helper_btn = fcGameObject.FindChild(gameObject, "ButtonIcon");
       _go_helper_btn.SetActive(false);
    }

    void Event_Click(string strName)
    {
        if (strName == _btn_helper_req)
        {
            // Too little Raid stamina opens the purchase screen instead; with a cost of 7 and 5
            // stamina, the click stops here.
            if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.Raid] < _stamian_value)
            {
                fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcE_STAMINA_TYPE.Raid,false);
                return;
            }

            if (!fcSingleton<fcUIManager>.Instance.p_select_skill.CheckSkillStone(fcE_DECK_TYPE.Party, true))
            {
                return;
            }

            if (!fcSingleton<fcPlayerInfo>.Instance.CheckItemSlot())
            {
                return;
            }

            // Party data and the selected mission are reset only after every check passes, so a
            // failed check leaves them as they were.
            fcSingleton<fcPartyManager>.Instance.Clear();
            fcSingleton<fcPartyManager>.Instance.p_party_info.Clear();
            fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data = null;

            fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.HelpRaidReq(_stamian_value);
        }
    }

    public void ShowHelperUI()
    {
        _go_helper_btn.SetActive(true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_helper_req, "GT_Helper_Request", true);

        _stamian_value = fcSingleton<fcDataManager>.Instance._other_data._helper_stamina_value;
        EventComposition out_event = null;
        if (fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.ActivityMinus, ref out_event))
        {
            // The first condition's value names the stamina type, and only a Raid discount
            // applies: a base of 10 minus an event value of 3 gives a cost of 7.
            fcE_STAMINA_TYPE type = (fcE_STAMINA_TYPE)out_event.conditions[0].value;
            if (type  == fcE_STAMINA_TYPE.Raid)
            {
                int value = 0;
                fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.ActivityMinus, ref value);
                _stamian_value -= value;
            }
        }
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "StaminaLabel", _stamian_value.ToString(), false);
    }

    public void CloseHelperUI()
    {
        _go_helper_btn.SetActive(false);
    }
}
