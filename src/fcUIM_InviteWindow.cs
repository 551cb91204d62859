/*
 * Shows a party-invite picker that lists online friends or guild members and sends the chosen name
 * to a caller-supplied callback. Show stores the party-filter flag and the callback, resets the
 * input, and rebuilds the list for the current tab. Each list entry is given _SelectItem as its
 * callback, which copies the name into the input and highlights the invite button. Pressing invite
 * passes the input text to the stored callback, at most once every two seconds. Tab buttons
 * rebuild the list only when the tab actually changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_InviteWindow : MonoBehaviour
{
    private const string _btn_exit = "Btn_Exit";
    private const string _btn_invite = "Btn_Invite";
    /// <summary>
    /// The full-screen backdrop counts as a button, so a click on it closes the window just as the
    /// exit button does.
    /// </summary>
    private const string _btn_back = "FullBG";
    private const string _btn_input = "Input";
    private const string _btn_friend = "Btn_Friend";
    private const string _btn_guild = "Btn_Guild";

    private UIInput _input;
    private fcUIScrollView _scroll;
    private fcUITween _tw_invite;

    private fcEffectObject _effect;
    private GameObject _contents_label;
    private GameObject _invite_object;
    private fcE_Invite_Tab _current_tab;
    private bool _check_party;
    private Callback_string _send_call_back;
    /// <summary>
    /// Time of the last invite press that passed the two-second check, in Time.realtimeSinceStartup
    /// seconds; it starts at 0.
    /// </summary>
    private float _delay_time_invite;

    private void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _btn_exit, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_friend, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_guild, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_back, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_input, fcE_SOUND_TYPE.Button);
        // The invite button's object is kept as the parent for the highlight effect that
        // _SelectItem creates.
        _invite_object = fcUIEventButton.EventClick(gameObject, _btn_invite, fcE_SOUND_TYPE.Button);
        _contents_label = fcGameObject.FindChild(gameObject,"Contents_Label");
        fcGameObject.FindComponent(gameObject, "BG", ref _tw_invite);
        fcGameObject.FindComponent(gameObject, "FriendWindow_ScrollView", ref _scroll, false);
        fcGameObject.FindComponent(gameObject, _btn_input, ref _input, false);
        _input.characterLimit = 12;
    }

    private void ResetUILabel() 
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title_Label", "GT_Raid_FriendList");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Contents_Label", "GT_Not_Login_Friend");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_invite, "GT_Party_Invite");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_friend, "GT_Main_FriendInfo");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_guild, "GT_Main_Guild");

        if (_input != null)
        {
            _input.label.text = fcSingleton<fcGameText>.Instance.GetText("GT_Raid_Nickname");
        }
    }

    /// <summary>
    /// Receives the names of the buttons registered in Awake and dispatches on them.
    /// </summary>
    private void Event_Click(string click_name)
    {
        if (click_name == _btn_exit || click_name == _btn_back)
        {
            Show(false);
        }
        else if (click_name == _btn_guild)
        {
            if (_current_tab != fcE_Invite_Tab.Guild)
            {
                _UpdateItemInfo(fcE_Invite_Tab.Guild);
            }
            _current_tab = fcE_Invite_Tab.Guild;
        }
        else if (click_name == _btn_friend)
        {
            if (_current_tab != fcE_Invite_Tab.Friend)
            {
                _UpdateItemInfo(fcE_Invite_Tab.Friend);
            }
            _current_tab = fcE_Invite_Tab.Friend;
        }
        else if (click_name == _btn_input)
        {
            // Tapping the input clears it for typing and drops any earlier list selection, both
            // the button effect and each item's select line.
            _input.value = string.Empty;
            _input.isSelected = true;
            _DestroyEffect();
            _ResetSelectLine();
        }
        else if (click_name == _btn_invite)
        {
            // Presses are throttled, for example: accepted at 10.0, rejected at 11.5 (gap 1.5),
            // accepted at 12.1. The timestamp is stored before the empty-input check, so an empty
            // press also starts the cooldown.
            if(Time.realtimeSinceStartup - _delay_time_invite < 2f)
            {
                return;
            }

            _delay_time_invite = Time.realtimeSinceStartup;
            
            _DestroyEffect();

            if (_input.value.Length <= 0)
            {
                return;
            }

            if (_send_call_back != null)
            {
                _send_call_back(_input.value);
            }
        }
    }

    private void _DestroyEffect()
    {
        if (_effect != null)
        {
            UnityEngine.Object.Destroy(_effect.gameObject);
            _effect = null;
        }
    }

    /// <summary>
    /// Called back from a list item; the name goes into both the label and the value, so the invite
    /// branch sends exactly this name.
    /// </summary>
    private void _SelectItem(string user_name)
    {
        _input.label.text = user_name;
        _input.value = user_name;
        _DestroyEffect();
        // Any previous effect is destroyed first, so at most one highlight is attached to the
        // invite button.
        _effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.MissionInfoButton, _invite_object, 50, 1f);
        _ResetSelectLine();
    }

    /// <summary>
    /// Collects the eligible players for the given tab into plain data, then replaces the scroll
    /// view's contents with one item per entry.
    /// </summary>
    private void _UpdateItemInfo(fcE_Invite_Tab tab_type)
    {
        List<fcUIM_InviteItem.Data> item_list = new List<fcUIM_InviteItem.Data>();

        if (tab_type == fcE_Invite_Tab.Friend)
        {
            foreach (BuddyInfo info in fcSingleton<fcPlayerInfo>.Instance.p_friend_info._friend_list.Values)
            {
                // When party checking is on, anyone already in the party (matched by player_no) is
                // left out.
                if (_check_party != false && fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info.ContainsKey(info.player_no) == true)
                {
                    continue;
                }

                // Only friends whose is_login is above zero are listed.
                if (info.is_login <= 0)
                {
                    continue;
                }

                item_list.Add(new fcUIM_InviteItem.Data
                (
                    fcNetManager.ConvertString(info.name),
                    info.level,
                    info.image,
                    info.sex,
                    fcNetManager.ConvertString(info.guild_name),
                    info.symbol.symbol,
                    _SelectItem
                ));
            }
        }
        else 
        {
            foreach (GuildMemberInfo info in fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_member_list)
            {
                if (_check_party != false && fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info.ContainsKey(info.player_no) == true)
                {
                    continue;
                }

                // The guild roster includes the local player, who must not appear as an invite
                // target.
                if (info.player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
                {
                    continue;
                }

                // A guild member counts as online only while logout_time_seconds is zero or less.
                if (info.logout_time_seconds > 0)
                {
                    continue;
                }
                item_list.Add(new fcUIM_InviteItem.Data
                (
                    fcNetManager.ConvertString(info.name),
                    info.leader_hero_level,
                    info.leader_hero_key,
                    info.sex == true ? 1 : 0,
                    fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_name,
                    fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info.public_info.symbol.symbol,
                    _SelectItem
                ));
            }
        }

   
        _scroll.DeleteItemAll();
        // The empty-list message is shown by default and hidden only when at least one entry was
        // found.
        _contents_label.SetActive(true);

        if (item_list.Count > 0)
        {
            _contents_label.SetActive(false);

            foreach (fcUIM_InviteItem.Data item in item_list)
            {
                fcUIM_InviteItem obj = _scroll.AddItem<fcUIM_InviteItem>("UIM_Raid_FriendItem");
                obj.SetData(item);
            }

            _scroll.AfterDo(UIWidget.Pivot.Top);
        }
    }

    /// <summary>
    /// check_party and send_call_back are overwritten on every call, so a close through Show(false)
    /// resets them to true and null. On open, the list is rebuilt for the tab used last, or Friend
    /// on first use because it is the enum's first value.
    /// </summary>
    public void Show(bool is_show, bool check_party = true, Callback_string send_call_back = null)
    {
        _check_party = check_party;
        _send_call_back = send_call_back;

        if (is_show == true)
        {
            _DestroyEffect();
            _input.label.text = string.Empty;
            _input.value = string.Empty;
            ResetUILabel();
            gameObject.SetActive(true);
            _UpdateItemInfo(_current_tab);

            if (_tw_invite != null)
            {
                _tw_invite.Forward();
            }
        }
        else
        {
            // The object is deactivated only in the tween's completion callback, so the closing
            // animation can play first.
            _tw_invite.Reverse(delegate()
            {
                gameObject.SetActive(false);
            });
        }
    }

    /// <summary>
    /// Turns off the select line of every child that carries an invite item component.
    /// </summary>
    private void _ResetSelectLine()
    {
        int max = _scroll.GetChildCount();

        for (int i = 0; i < max; ++i)
        {
            fcUIM_InviteItem item = _scroll.GetChild<fcUIM_InviteItem>(i);

            if (item != null)
            {
                item.ShowSelectLine(false);
            }
        }
    }

    private enum fcE_Invite_Tab
    {
        Friend,
        Guild
    }
}
