/*
 * Shows the popup menu for one guild member. AddData registers the popup as the guild info's
 * p_select_popup, then loads a button prefab whose buttons depend on visit or rank mode and on the
 * viewer's grade. The buttons open the member's info, start a whisper, change grade or expel the
 * member, and almost every action clears the guild list's selected item and closes the popup.
 * Close destroys the popup after its tween and clears the registration, so each popup is used
 * once.
 */
using System;
using UnityEngine;


public class fcUIM_Guild_Popup : MonoBehaviour
{
    #region variable

    /// <summary>
    /// Member whose actions this popup offers; set by AddData before any button exists.
    /// </summary>
    GuildMemberInfo _item_info;

    private const string _btn_info  = "Btn_Info";
    private const string _btn_whisper = "Btn_Whisper";
    private const string _btn_grade = "Btn_Grade";
    private const string _btn_exile = "Btn_Exile";
    private const string _touch_collider = "TouchCollider";

    protected fcUITween _ts;

    /// <summary>
    /// Set by ranking rows; forces the info-only button set.
    /// </summary>
    private bool _is_rank = false;

    #endregion

    #region event

    private void Awake()
    {
        // Only the background collider exists at this point; the other buttons come from the
        // prefab loaded in _SetData and are registered there.
        fcUIEventButton.EventClick(gameObject, _touch_collider, fcE_SOUND_TYPE.Button);
    }

    void Event_Click(string strName)
    {
        if (strName == _btn_info)
        {
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_GetHeroInfoReq(_item_info.player_no, fcE_PLAYER_INFO_TYPE.InfoPopup);

            if (fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_select_item != null)
            {
                fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_select_item.SetActive(false);
            }

            Close();
        }
        else if (strName == _btn_whisper)
        {
            fcSingleton<fcUIManager>.Instance.p_chat.SetUserWhisper(fcNetManager.ConvertString(_item_info.name));

            if (fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_select_item != null)
            {
                fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_select_item.SetActive(false);
            }

            Close();
        }
        else if (strName == _btn_grade)
        {
            // Grade change is handed to the guild info view, which keeps the selected item's
            // highlight.
            fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.ChangeGrade(_item_info);
            Close();
        }
        else if (strName == _btn_exile)
        {
            fcGameText.SetText("GT_Guild_Message_10");
            fcGameText.Replace("{Value}", fcNetManager.ConvertString(_item_info.name));
            // The popup closes and the highlight clears on either answer; the quit request for
            // that player is sent only on OK.
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (eType) =>
            {
                if(eType == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                {
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_QuitGuildReq(_item_info.player_no);
                }

                if (fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_select_item != null)
                {
                    fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_select_item.SetActive(false);
                }
            
                Close();
            });
        }
        else if (strName == _touch_collider)
        {
            if (fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_select_item != null)
            {
                fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_select_item.SetActive(false);
            }
            Close();
        }

    }

    #endregion

    #region interface

	/// <summary>
	/// Must be called before any click reaches Event_Click, because every branch reads _item_info.
	/// </summary>
	public void AddData(GuildMemberInfo Data, bool is_rank = false)
	{
        fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_select_popup = this;
		_item_info = Data;
        _is_rank = is_rank;
		_SetData();
	}

	void _SetData()
	{
		// Visit or rank mode gets info only. A master gets all four buttons. Staff get info and
		// whisper on a master or staff member, plus exile on anyone else. Everyone else gets info
		// and whisper.
		if(fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_is_visit || _is_rank)
		{
            _LoadPrefab("UIM_Guild_Button");
            fcUIEventButton.EventClick(gameObject, _btn_info, fcE_SOUND_TYPE.Button);
		}
		else
		{
            switch(fcSingleton<fcUIManager>.Instance.p_guild_ui.p_my_grade)
            {
                case fcE_GUILD_MEMBER_GRADE.MASTER:
                    _LoadPrefab("UIM_Guild_MasterButton");
                    fcUIEventButton.EventClick(gameObject, _btn_info, fcE_SOUND_TYPE.Button);
                    fcUIEventButton.EventClick(gameObject, _btn_whisper, fcE_SOUND_TYPE.Button);
                    fcUIEventButton.EventClick(gameObject, _btn_grade, fcE_SOUND_TYPE.Button);
                    fcUIEventButton.EventClick(gameObject, _btn_exile, fcE_SOUND_TYPE.Button);
                    break;
                case fcE_GUILD_MEMBER_GRADE.STAFF:
                    if (_item_info.grade == (int)fcE_GUILD_MEMBER_GRADE.MASTER || _item_info.grade == (int)fcE_GUILD_MEMBER_GRADE.STAFF)
                    {
                        _LoadPrefab("UIM_Guild_MemberButton");
                        fcUIEventButton.EventClick(gameObject, _btn_info, fcE_SOUND_TYPE.Button);
                        fcUIEventButton.EventClick(gameObject, _btn_whisper, fcE_SOUND_TYPE.Button);                        
                    }
                    else
                    {                    
                        _LoadPrefab("UIM_Guild_PartMasterButton");
                        fcUIEventButton.EventClick(gameObject, _btn_info, fcE_SOUND_TYPE.Button);
                        fcUIEventButton.EventClick(gameObject, _btn_whisper, fcE_SOUND_TYPE.Button);
                        fcUIEventButton.EventClick(gameObject, _btn_exile, fcE_SOUND_TYPE.Button);
                    }
                    break;
                default:
                    _LoadPrefab("UIM_Guild_MemberButton");
                    fcUIEventButton.EventClick(gameObject, _btn_info, fcE_SOUND_TYPE.Button);
                    fcUIEventButton.EventClick(gameObject, _btn_whisper, fcE_SOUND_TYPE.Button);
                    break;

            }
            
            // The "rock" marker is shown for members with a non-zero logout time, and only outside
            // visit and rank mode.
            if (_item_info.logout_time_seconds != 0)
            {
                fcGameObject.FindChild(gameObject, "rock").SetActive(true);
            }
       }

       // The tween lives in the loaded prefab, so it can only be found after _LoadPrefab.
       _ts = fcGameObject.FindComponent<fcUITween>(gameObject, "button", ref _ts, true);
	   if(_ts != null)
	   {
		   _ts.Forward(null);
	   }
       
        SetLabel();
	}

    /// <summary>
    /// Creates the button prefab under the popup, then moves the popup under the guild UI root.
    /// Unity keeps the world position, so localPosition is now measured in that root. A y of 140 or
    /// more snaps to 160 (150 becomes 160), a y of -230 or less becomes -230, and z is set to 0.
    /// </summary>
    void _LoadPrefab(string PrefabName)
    {
        fcSingleton<fcUIManager>.Instance.CreateUI(gameObject.transform, PrefabName);
        gameObject.transform.parent = fcSingleton<fcUIManager>.Instance.p_guild_ui.gameObject.transform;
        
        // "rock" is hidden first, so only _SetData decides whether it shows.
        if (fcGameObject.FindChild(gameObject, "rock"))
        {
            fcGameObject.FindChild(gameObject, "rock").SetActive(false);
        }

        Vector3 old = gameObject.transform.localPosition;

        if (gameObject.transform.localPosition.y >= 140.0f)
        {
            gameObject.transform.localPosition = new Vector3(old.x, 160.0f, 0.0f);
        }

        if (gameObject.transform.localPosition.y <= -230.0f)
        {
            gameObject.transform.localPosition = new Vector3(old.x, -230.0f, 0.0f);
        }

    }

    /// <summary>
    /// Labels follow the same visit/grade split as _SetData; the nickname label is always filled.
    /// </summary>
    void SetLabel()
    {
        if(fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_is_visit)
        {
            fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_info, "GT_Guild_InfoView", true);
        }
        else
        {
            switch(fcSingleton<fcUIManager>.Instance.p_guild_ui.p_my_grade)
            {
                case fcE_GUILD_MEMBER_GRADE.MASTER:
                    fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_info, "GT_Guild_InfoView", true);
                    fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_whisper, "GT_Chat_Tap_Whisper", true);
                    fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_grade, "GT_Guild_GradeChange", true);
                    fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_exile, "GT_Guild_GuildOut", true);
                    
                    break;
                case fcE_GUILD_MEMBER_GRADE.STAFF:
                    fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_info, "GT_Guild_InfoView", true);
                    fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_whisper, "GT_Chat_Tap_Whisper", true);
                    fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_exile, "GT_Guild_GuildOut", true);
                    break;
                default:
                    fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_info, "GT_Guild_InfoView", true);
                    fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_whisper, "GT_Chat_Tap_Whisper", true);
                    break;

            }
        }

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "NickName_Label", fcNetManager.ConvertString(_item_info.name), false);
    }

	/// <summary>
	/// _ts must have been found in _SetData. After the reverse tween the guild info's popup
	/// reference is cleared and the object destroyed.
	/// </summary>
	public void Close()
	{
		_ts.Reverse(()=>
		{
			fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.p_select_popup = null;
			Destroy(gameObject);
		});
	}

	#endregion
	
}
