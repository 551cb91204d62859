/*
 * Popup that answers a party invitation. Awake wires the accept and reject buttons, sets their
 * labels, and fills the contents label with the invite text after putting in the selected sender's
 * name and the party mission's name. Accept sends an acceptance, clears the title bar's party
 * window reference and empties the invite stack. Reject sends a rejection and calls
 * UpdatePartyInvite. Both paths destroy the popup.
 */
using UnityEngine;

public class fcUIM_Party_InviteWindow : MonoBehaviour
{
    string _btn_party_cencel = "Btn_Cencel";
    string _btn_party_ok = "Btn_Ok";

    protected void Awake()
    {
        fcUIEventButton.EventClick(this.gameObject, _btn_party_cencel, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _btn_party_ok, fcE_SOUND_TYPE.Button);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_party_ok, "GT_Guild_ACCEPT", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_party_cencel, "GT_Guild_DISABLE", true);

        // fcGameText works through static state: SetText must run before the Replace calls, and
        // p_temp_text is read right after them.
        string name = fcNetManager.ConvertString(fcSingleton<fcPartyManager>.Instance.p_select_name);
        fcGameText.SetText("GT_Party_Invite_Contents");
        fcGameText.Replace("{Name}", name);
        fcGameText.Replace("{Raid}", fcSingleton<fcPartyManager>.Instance.p_party_info._mission._name);

        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Contents_Label", fcGameText.p_temp_text, false);
    }

    void Event_Click(string event_name)
    {
        if (event_name == _btn_party_ok)
        {
            fcSingleton<fcPartyManager>.Instance.RequestPartyInfo(fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_ACCEPTANCE);
            fcSingleton<fcUIManager>.Instance.p_titlebar.p_party_window = null;
            fcSingleton<fcPartyManager>.Instance.p_stack_invite_list.Clear();
            Destroy(this.gameObject);
        }
        else if (event_name == _btn_party_cencel)
        {
            fcSingleton<fcPartyManager>.Instance.RequestPartyInfo(fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_REJECTION);
			fcSingleton<fcPartyManager>.Instance.UpdatePartyInvite();
            Destroy(this.gameObject);
        }
    }
}
