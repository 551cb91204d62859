/*
 * A popup that changes a guild member's grade. SetData opens it with the tween, fills the labels
 * and highlights the member's current grade. The grade buttons move the highlight and record a
 * choice. Confirm shows an OK/Cancel box; OK sends a grade request, or a hand-over request for
 * master. Close reverses the tween, then hides the guild info part's selected row, turns the title
 * bar colliders back on and deactivates the popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_Guild_GradeChange : MonoBehaviour
{
    #region UnityEngine

    void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _btn_exit, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_member, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_part_master, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_master, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_confirm, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _bg, fcE_SOUND_TYPE.Button);

        // This tween opens and closes the popup; Close uses it directly, so "BG" must carry an
        // fcUITween.
        _ts = fcGameObject.FindComponent(gameObject, "BG", ref _ts, true);
        fcGameObject.FindChilds(gameObject, "Select", ref _select);
    }
    #endregion


    #region Local Variables
    const string _btn_exit = "Btn_Exit",
                _btn_member = "Btn_Member",
                _btn_part_master = "Btn_PartMaster",
                _btn_master = "Btn_Master",
                _btn_confirm = "Btn_Confirm",
                _bg = "FullBG";

    GuildMemberInfo _item_info;
    fcE_GUILD_MEMBER_GRADE _check_grade;

    protected fcUITween _ts = null;

    List<GameObject> _select = new List<GameObject>();
    #endregion

    void Event_Click(string strName)
    {
        // Both the exit button and the full-screen background close the popup.
        if (strName == _btn_exit || _bg == strName)
        {
            Close();
        }
        else if (strName == _btn_member)
        {
            _SelectButton(_btn_member);
            _check_grade = fcE_GUILD_MEMBER_GRADE.MEMBER;
        }
        else if (strName == _btn_part_master)
        {
            _SelectButton(_btn_part_master);
            // The part master button maps to the STAFF grade.
            _check_grade = fcE_GUILD_MEMBER_GRADE.STAFF;
        }
        else if (strName == _btn_master)
        {
            _SelectButton(_btn_master);
            _check_grade = fcE_GUILD_MEMBER_GRADE.MASTER;
        }
        else if (strName == _btn_confirm)
        {
            // Confirm uses the last grade clicked; before any click, _check_grade keeps its
            // earlier value or the enum default.
            _SetChangeLabel(_check_grade);
        }
    }


    /// <summary>
    /// Only the highlight follows the member's current grade; _check_grade is not reset, so it can
    /// still hold a choice from an earlier opening.
    /// </summary>
    public void SetData(GuildMemberInfo Data)
    {
        if (_ts != null)
            _ts.Forward();

        _item_info = Data;
        _SetLabel();

        switch((fcE_GUILD_MEMBER_GRADE)Data.grade)
        {
            case fcE_GUILD_MEMBER_GRADE.MASTER:
                _SelectButton(_btn_master);
                break;
            case fcE_GUILD_MEMBER_GRADE.MEMBER:
                _SelectButton(_btn_member);
                break;
            case fcE_GUILD_MEMBER_GRADE.STAFF:
                _SelectButton(_btn_part_master);
                break;
        }
    }

    void _SetLabel()
    {
        // fcGameText works on one shared temp text: SetText loads the template, Replace fills
        // "{Value}" with the member name, and then p_temp_text is read. This order must be kept.
        fcGameText.SetText(fcE_Localize.GT_Guild_Message_6.ToString());
        fcGameText.Replace("{Value}", fcNetManager.ConvertString(_item_info.name));

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title_Label", fcE_Localize.GT_Guild_GradeChange.ToString(), true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Contents_Label", fcGameText.p_temp_text);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_member, fcE_Localize.GT_Guild_MEMBER.ToString(), true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_part_master, fcE_Localize.GT_Guild_STAFF.ToString(), true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_master, fcE_Localize.GT_Guild_ChangeMaster.ToString(), true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_confirm, fcE_Localize.GT_Select.ToString(), true);
    }

    void _SetChangeLabel(fcE_GUILD_MEMBER_GRADE Grade)
    {
        fcGameText.SetText(fcE_Localize.GT_Guild_Message_7.ToString());
        fcGameText.Replace("{Value}", fcNetManager.ConvertString(_item_info.name));

        // A grade outside these three cases shows no box. Each callback reads _item_info when OK
        // is pressed, so it acts on the member current at that moment.
        switch (Grade)
        {
            case fcE_GUILD_MEMBER_GRADE.MEMBER:
                fcGameText.Replace("{Grade}",fcSingleton<fcGameText>.Instance.GetText(fcE_Localize.GT_Guild_MEMBER.ToString(), true));
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (item) =>
                {
                    if (item != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                        return;

                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_SetGuildMemberGradeReq(_item_info, fcE_GUILD_MEMBER_GRADE.MEMBER);
                    Close();
                });
                break;
            case fcE_GUILD_MEMBER_GRADE.STAFF:
                fcGameText.Replace("{Grade}",fcSingleton<fcGameText>.Instance.GetText(fcE_Localize.GT_Guild_STAFF.ToString(), true));
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (item) =>
                {
                    if (item != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                        return;

                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_SetGuildMemberGradeReq(_item_info, fcE_GUILD_MEMBER_GRADE.STAFF);
                    Close();
                });
                break;
            case fcE_GUILD_MEMBER_GRADE.MASTER:
                fcGameText.Replace("{Grade}",fcSingleton<fcGameText>.Instance.GetText(fcE_Localize.GT_Guild_MASTER.ToString(), true));
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (item) =>
                {
                    if (item != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                        return;

                    // Handing over master shows a notice and sends only the target's player
                    // number, not the member info.
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText(fcE_Localize.GT_Guild_Message_8.ToString(), fcE_MESSAGE_BOX_TYPE.OK);
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_HandOverGuildMasterReq(_item_info.player_no);
                    Close();
                });
                break;
        }
    }

    void _SelectButton(string TabName)
    {
        for (int i = 0; i < _select.Count; i++)
        {
            _select[i].SetActive(_select[i].transform.parent.name == TabName ? true : false);
        }
    }

    public void Close()
    {
        // Cleanup runs in the callback given to Reverse, so the popup stays active while it
        // animates closed.
        _ts.Reverse(delegate ()
        {
            fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_select_item.SetActive(false);
            fcSingleton<fcUIManager>.Instance.p_titlebar.AssetCollider(true);
            gameObject.SetActive(false);
        });
    }
}
