/*
 * Window for inviting a friend to the current party by nickname. SetData opens it with a tween,
 * clears the input, and lists friends who are logged in and not already party members, or empties
 * the list when none qualify. Picking a row fills the input and puts a highlight effect on the
 * invite button. The invite button checks the name against the player's own name and the sibling
 * party slots, stores it on the slot matching _index, and sends a party invitation carrying the
 * mission key. Close plays the tween in reverse and then deactivates the window.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_Raid_FriendWindow : MonoBehaviour
{
    const string _btn_exit = "Btn_Exit";
    const string _btn_invite = "Btn_Invite";
    const string _bg = "FullBG";
    const string _btn_input = "Input";

    protected fcUITween _ts;
    UIInput _input;
    /// <summary>
    /// The party slot index set by SetData; the invite writes the name to the slot whose p_index
    /// matches it.
    /// </summary>
    int _index;

    fcUIM_Raid_FriendScrollView _scroll;

    fcEffectObject _eo;
    GameObject _go_invite;

    public fcUIM_Raid_FriendScrollView p_scroll
    {
        get { return _scroll; }
        set { _scroll = value; }
    }

    protected void Awake()
    {
        fcUIEventButton.EventClick(this.gameObject, _btn_exit, fcE_SOUND_TYPE.Button);
        _go_invite = fcUIEventButton.EventClick(this.gameObject, _btn_invite, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _bg, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _btn_input, fcE_SOUND_TYPE.Button);
        _ts = fcGameObject.FindComponent<fcUITween>(this.gameObject, "BG", ref _ts, true);
        fcGameObject.FindComponent<fcUIM_Raid_FriendScrollView>(gameObject, "FriendWindow_ScrollView", ref _scroll);
        fcGameObject.FindComponent<UIInput>(this.gameObject, _btn_input, ref _input);
        // Typed nicknames are limited to 12 characters.
        _input.characterLimit = 12;

        _SetLabel();
    }

    public void SetData(int index)
    {
		// The highlight belongs to the last picked name, so it is destroyed when the window
		// reopens, the input is clicked or an invite is tried.
		if(_eo != null)
		{
			Destroy(_eo.gameObject);
			_eo = null;
		}
		
        _index = index;
        if (_ts != null)
            _ts.Forward();

        _input.label.text = string.Empty;
        _input.value = string.Empty;

        List<BuddyInfo> _player_list = new List<BuddyInfo>();

        foreach (BuddyInfo data in  fcSingleton<fcPlayerInfo>.Instance.p_friend_info._friend_list.Values)
        {
			// Skips friends already in the party, matched by player_no, and friends whose is_login
			// is 0 or below.
			if(fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info.ContainsKey(data.player_no))
				continue;
				
            if (data.is_login <= 0)
                continue;

            _player_list.Add(data);
        }

        if (_player_list.Count > 0)
        {
            // Contents_Label is hidden once there are entries; the empty branch leaves it as it
            // is.
            fcGameObject.FindChild(this.gameObject, "Contents_Label").SetActive(false);    
            _scroll.CreateFriendList(_player_list);
        }
        else
        {   
            _scroll.DeleteItemAll();
        }
    }

    void Event_Click(string strName)
    {
        if (strName == _btn_exit || _bg == strName)
        {
            Close();
        }
        else if (strName == _btn_input)
        {
            _input.value = string.Empty;
            _input.isSelected = true;
			
			if(_eo != null)
			{
				Destroy(_eo.gameObject);
				_eo = null;
			}

            // Clicking the input clears the typed text and deselects the row, so the next name is
            // typed freshly.
            _scroll.SelectMember(null);
        }
        else if (strName == _btn_invite)
        {
			if(_eo != null)
			{
				Destroy(_eo.gameObject);
				_eo = null;
			}
			
            // An empty name is ignored without any message.
            if (_input.value == string.Empty)
            {
                return;
            }
			
			// Inviting yourself shows message 15 and stops.
			if(_input.value == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Raid_System_Message_15")
					, fcE_MESSAGE_BOX_TYPE.OK, null);
                return;
			}

            List<GameObject> _party_list = new List<GameObject>();
            // Searches the party slots under the parent. A slot already holding this p_sender_name
            // stops the invite with message 8 if it has no member or player info, and with message
            // 13 if it does. Otherwise the first slot whose p_index equals _index becomes the
            // target.
            fcGameObject.FindChilds(this.gameObject.transform.parent.gameObject, "UIM_Party_PlayerItem", ref _party_list);
            fcUIM_Party_PlayerList_Item _target_item = null;
            for (int i = 0; i < _party_list.Count; ++i)
            {
                fcUIM_Party_PlayerList_Item item = _party_list[i].GetComponent<fcUIM_Party_PlayerList_Item>();
                if (item.p_sender_name == _input.value)
                {
                    if (item.p_member_info == null || item.p_member_info.player_info == null)
                        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Raid_System_Message_8")
                    , fcE_MESSAGE_BOX_TYPE.OK, null);
                    else
                        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Raid_System_Message_13")
                    , fcE_MESSAGE_BOX_TYPE.OK, null);

                    return;
                }
                else if (_target_item == null && item.p_index == _index)
                {
                    _target_item = item;
                }
            }

            // The name is stored on the target slot before sending, so inviting the same name
            // again is caught by the check above.
            if (_target_item != null)
                _target_item.p_sender_name = _input.value;

            fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_UnicastScalarReq(_input.value, fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_INVITATION, (long)fcSingleton<fcPartyManager>.Instance.p_party_info._mission._key);

            Close();
        }
    }

    void _SetLabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Contents_Label", "GT_Not_Login_Friend", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Title_Label", "GT_Raid_FriendList", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_invite, "GT_Party_Invite", true);
        _input.label.text = fcSingleton<fcGameText>.Instance.GetText("GT_Raid_Nickname");
    }

    /// <summary>
    /// Called by the scroll view on selection. Puts the name in the input and swaps any existing
    /// highlight for a fresh effect on the invite button.
    /// </summary>
    public void InputName(string name)
    {
        _input.label.text = name;
        _input.value = name;
		
		if(_eo != null)
		{
			Destroy(_eo.gameObject);
			_eo = null;
		}
		
        _eo = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.MissionInfoButton, _go_invite, 50);
    }
	
	public void Close()
    {
        // Deactivation is passed to the reverse tween as its callback rather than done at once.
        _ts.Reverse(delegate() { this.gameObject.SetActive(false); });
    }
}
