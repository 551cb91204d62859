/*
 * Drives one slot of a party member list. The slot shows a state (empty, loading, inviting, ready,
 * in battle or member info), the member's name, level, guild and flag, and a popup of actions on
 * that member. Awake wires the child objects and starts the slot in Normal. SetData binds a
 * member, runs SetMaster, forces Loading and calls SetCharacter, which picks the final state from
 * the member's battle and ready flags. SetUI is the only writer of the state. Update works only
 * while _SetUpdateUI has turned the timer flag on, counting down an invitation and spinning the
 * loading bar.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class fcUIM_Party_PlayerList_Item : MonoBehaviour
{
    #region Const
    /// <summary>
    /// These names are both looked up under this slot and compared against the string Event_Click
    /// receives. The PlayerInfo child is also the state panel that SetUI matches against
    /// fcE_Party_Player_State.PlayerInfo, so the two names must stay equal.
    /// </summary>
    const string _player_info_view = "PlayerInfo";
    const string _invite_cancel = "Btn_Cancel";

    const string _btn_info = "Btn_Info";
    const string _btn_whisper = "Btn_Whisper";
    const string _btn_friend = "Btn_Friend";
    const string _btn_bg = "TouchCollider";
    #endregion

    #region Member
    fcPartyMemeberInfo _member_info = null;
    UnityEngine.GameObject _loading = null;
    UnityEngine.GameObject _go_ready = null;
    UnityEngine.GameObject _loading_bar = null;
    UnityEngine.GameObject _go_reading = null;
    /// <summary>
    /// The four state panels are looked up as PlayerInfo, Battle, Inviting and Loading. SetUI
    /// activates the one whose object name equals the state's enum name and hides the rest.
    /// </summary>
    List<UnityEngine.GameObject> _go = new List<UnityEngine.GameObject>();
    /// <summary>
    /// Wall-clock time of the previous Update tick, used to measure real elapsed time between
    /// frames; _SetUpdateUI resets it to now.
    /// </summary>
    DateTime _update_time;
    UILabel _time;
    fcE_MISSION_TYPE _mission_type;
    /// <summary>
    /// Seconds gathered since the last countdown step; _InviteTime resets it to 0 after each step.
    /// </summary>
    double _update_time_sum = 0.0f;
    /// <summary>
    /// Turns Update on. Only _SetUpdateUI sets it; SetUI, the cancel click and the countdown
    /// reaching zero clear it.
    /// </summary>
    bool _update_time_bool = false;
    float _rotate_value = 0.0f;
    /// <summary>
    /// Seconds left on a pending invitation, loaded from the raid invite time and shown in _time.
    /// </summary>
    int _invite_time = 0;
    GameObject _go_popup;
    GameObject _go_player_level;
    int _index = 0;
    protected fcUITween _ts = null;

    fcPacket_GetHeroInfoAck _packet_data = null;
    UITexture _flag = null;
    /// <summary>
    /// Guild symbol textures Icon_01 to Icon_04, filled together by SetGuildIcon.
    /// </summary>
    UITexture[] _icon = new UITexture[4];
    #endregion

    #region Properties	
    public fcPartyMemeberInfo p_member_info
    {
        get
        {
            return _member_info;
        }
        set
        {
            _member_info = value;
        }
    }

    string _sender_name = string.Empty;
    public string p_sender_name
    {
        get
        {
            return _sender_name;
        }
        set
        {
            _sender_name = value;
        }
    }

    public int p_index
    {
        get
        {
            return _index;
        }
        set
        {
            _index = value;
        }
    }

    fcE_Party_Player_State _state = fcE_Party_Player_State.None;
    public fcE_Party_Player_State p_state
    {
        get
        {
            return _state;
        }
    }

    public fcPacket_GetHeroInfoAck p_packet_data
    {
        get
        {
            return _packet_data;
        }
        set
        {
            _packet_data = value;
        }
    }
    #endregion

    #region MonoBehaviour Methods	
    void Awake()
    {
        // The popup tween may be missing; Event_Click checks it for null before playing it
        // forward.
        _ts = fcGameObject.FindComponent<fcUITween>(gameObject, "Popup", ref _ts, true);
        fcGameObject.FindComponent<UITexture>(gameObject, "Flag", ref _flag, false);
        // The flag stays hidden until SetCharacter finds a non-empty country flag.
        _flag.gameObject.SetActive(false);
        // These are the names Event_Click compares against.
        fcUIEventButton.EventClick(gameObject, _player_info_view, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _invite_cancel, fcE_SOUND_TYPE.Button);

        fcUIEventButton.EventClick(gameObject, _btn_info, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_whisper, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_friend, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_bg, fcE_SOUND_TYPE.Button);

        _loading = fcGameObject.FindChild(gameObject, "LoadingBar");
        // The spinning bar is found under LoadingBar, so _loading must be looked up first.
        _loading_bar = fcGameObject.FindChild(_loading, "bar");
        _go_ready = fcGameObject.FindChild(gameObject, "Ready");
        _go_reading = fcGameObject.FindChild(gameObject, "Reading");
        _go_popup = fcGameObject.FindChild(gameObject, "Popup");
        _go_popup.SetActive(false);

        _go_player_level = fcGameObject.FindChild(gameObject, "FameBG");
        _go_player_level.SetActive(false);

        _go.Add(fcGameObject.FindChild(gameObject, _player_info_view));
        _go.Add(fcGameObject.FindChild(gameObject, "Battle"));
        _go.Add(fcGameObject.FindChild(gameObject, "Inviting"));
        _go.Add(fcGameObject.FindChild(gameObject, "Loading"));

        fcGameObject.FindChild(gameObject, "Master_Icon").SetActive(false);
        fcGameObject.FindChild(gameObject, "Guild").SetActive(false);

        _go_reading.SetActive(false);

        for (int i = 0; i < 4; ++i)
            fcGameObject.FindComponent<UITexture>(gameObject, "Icon_0" + (i + 1), ref _icon[i], false);

        fcGameObject.FindComponent<UILabel>(gameObject, "Time_Label", ref _time, false);

        // SetUI(Normal) leaves an empty slot. None of the four looked-up panel names is Normal, so
        // all four are hidden, and the loading bar is turned off.
        _SetLabel();
        SetUI(fcE_Party_Player_State.Normal);

    }


    void _SetLabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Battle_Label", "GT_Party_GamePlaing", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _invite_cancel, "GT_Cancel", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Reading_Label", "GT_Reading", true);

        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_info, "GT_Guild_InfoView", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_whisper, "GT_Chat_Tap_Whisper", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_friend, "GT_Friend_FriendRequest", true);
    }

    void Event_Click(string strName)
    {
        if (strName == _player_info_view)
        {
            // The action popup is blocked while the party manager reports ready, and on the local
            // player's own slot.
            if (fcSingleton<fcPartyManager>.Instance.CheckReady() == true)
                return;

            if (_member_info.player_info.player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
                return;


            _go_popup.SetActive(true);
            // The rock child is shown when this member's player number is already a key in the
            // friend list.
            fcGameObject.FindChild(_go_popup, "rock").SetActive(fcSingleton<fcPlayerInfo>.Instance.p_friend_info._friend_list.ContainsKey(_member_info.player_info.player_no));
            fcSingleton<fcUIManager>.Instance.SetUILabel(_go_popup, "NickName_Label", _member_info.character.p_name, false);
            if (_ts != null)
                _ts.Forward();
        }
        else if (strName == _invite_cancel)
        {
            // The timer is stopped first so that _InviteTime cannot later send a second rejection
            // for the same invite.
            _update_time_bool = false;
            fcSingleton<fcPartyManager>.Instance.SetPartyRejection(_sender_name, fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_NOT_AVAILABLE_PLAYER);
        }
        else if (strName == _btn_info)
        {
            _ClosePopup();
            // Player numbers of zero or below are never requested from the server, but the popup
            // still closes.
            if(_member_info.player_info.player_no <= 0)
            {
                return;
            }
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_GetHeroInfoReq(_member_info.player_info.player_no, fcE_PLAYER_INFO_TYPE.InfoPopup);
        }
        else if (strName == _btn_whisper)
        {
            fcSingleton<fcUIManager>.Instance.p_chat.SetUserWhisper(_member_info.character.p_name);
            _ClosePopup();
        }
        else if (strName == _btn_friend)
        {
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_RequestBuddyReq(_member_info.character.p_name);
            _ClosePopup();
        }
        else if(strName == _btn_bg)
        {
            _ClosePopup();
        }
    }


    /// <summary>
    /// Does nothing unless the timer flag is on. In Inviting it adds real elapsed seconds, taken
    /// from DateTime.Now rather than frame time. Once at least one second has built up, it hands
    /// the whole seconds to _InviteTime. Each rotate call turns the bar 200 × p_delta_time degrees
    /// about Z, for example 3.2 degrees at 0.016.
    /// </summary>
    void Update()
    {
        if (_update_time_bool == false)
            return;

        if (_state == fcE_Party_Player_State.Inviting)
        {
            TimeSpan span = DateTime.Now - _update_time;
            _update_time = DateTime.Now;
            _update_time_sum += span.TotalSeconds;
            // Frames in Inviting under one second return after this rotation. Frames that reach
            // the countdown also run the rotation at the end.
            _rotate_value = 200 * fcGlobalObject.p_GlobalObject.p_delta_time;
            _loading_bar.transform.Rotate(0, 0, _rotate_value);
            
            if(_update_time_sum < 1.0f)
                return;
        
            // The cast drops the fraction. For example, 1.7 seconds steps the countdown by 1, and
            // because _InviteTime resets the sum to 0, the 0.7 is lost.
            _InviteTime((int)_update_time_sum);
        }

        _rotate_value = 200 * fcGlobalObject.p_GlobalObject.p_delta_time;
        _loading_bar.transform.Rotate(0, 0, _rotate_value);
    }


    /// <summary>
    /// Counts the invitation down by whole seconds; for example, 10 remaining and a step of 1 shows
    /// 9. At zero or below it stops the timer, sends the same rejection as the cancel button for
    /// the stored sender and clears the sender. The label is written after expiry too, so it can
    /// show 0 or less.
    /// </summary>
    void _InviteTime(int updata_time)
    {
        _invite_time -= updata_time;
        if(_invite_time <= 0)
        {
            _update_time_bool = false;
            fcSingleton<fcPartyManager>.Instance.SetPartyRejection(_sender_name, fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_NOT_AVAILABLE_PLAYER);
            _sender_name = string.Empty;
        }
        _time.text = _invite_time.ToString();
        _update_time_sum = 0;
    }
    #endregion
    #region Methods	
    /// <summary>
    /// Starts the timed display for Inviting and Loading. It shows the loading bar, enables Update
    /// and restarts the clock from now, so the first tick measures only time since this call.
    /// </summary>
    void _SetUpdateUI()
    {
        _loading.SetActive(true);
        _update_time_bool = true;
        _update_time_sum = 0;
        _update_time = DateTime.Now;

        if (_state == fcE_Party_Player_State.Inviting)
        {
            fcGameText.SetText("GT_Raid_Party_Loding");
            // {Value} in the localized text is replaced with the sender's name, and p_temp_text
            // holds the result.
            fcGameText.Replace("{Value}", _sender_name);
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Inviting_Label", fcGameText.p_temp_text, false);
            _invite_time = fcSingleton<fcDataManager>.Instance._other_data._raid_invite_time;
            _time.text = _invite_time.ToString();
        }
        else if (_state == fcE_Party_Player_State.Loading)
        {
            // Loading uses a different text when a sender name is set, which is when the slot was
            // reached through an invitation.
            if(_sender_name == string.Empty)
            {
                fcGameText.SetText("GT_Raid_Party_InfoLoding");
            }
            else
            {
                fcGameText.SetText("GT_Raid_Party_Invite_InfoLoding");
                fcGameText.Replace("{Value}", _sender_name);
            }

            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Loading_Label", fcGameText.p_temp_text, false);
        }
    }

    /// <summary>
    /// Binds a member to this slot. For the local player it first refreshes the party manager's
    /// entry for that player number. It copies the current hero and the player level narrowed to
    /// short, adds the guild name, symbol and number when a guild with loaded info exists, and sets
    /// the country flag. It also records Data as the local party entry. SetMaster, SetUI(Loading)
    /// and SetCharacter then run in that order, so a member without a character stays in Loading.
    /// </summary>
    public void SetData(fcPartyMemeberInfo Data, fcE_MISSION_TYPE mission_type)
    {
        // 플레이어 캐릭터일 경우 최신 캐릭터 정보 설정
        if (Data.player_info.player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
        {
            fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info[Data.player_info.player_no].character = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero;
            fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info[Data.player_info.player_no].character.p_player_level = (short)fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level;
            if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no > 0 && null != fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info)
            {
                GuildPublicInfo guildInfo = new GuildPublicInfo();
                guildInfo.name = fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info.public_info.name;
                guildInfo.symbol.symbol = fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info.public_info.symbol.symbol;
                guildInfo.no = fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no;
                fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info[Data.player_info.player_no].guild_info = guildInfo;
            }

            fcSingleton<fcPartyManager>.Instance.p_party_info.p_my_party_info = Data;
            fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info[Data.player_info.player_no].flag = fcSingleton<fcPlayerInfo>.Instance._user_country;
            Data.flag = fcSingleton<fcPlayerInfo>.Instance._user_country;
        }
        

        _member_info = Data;
        _mission_type = mission_type;

        SetMaster();
        SetUI(fcE_Party_Player_State.Loading);
        SetCharacter();
    }


    /// <summary>
    /// Returns the slot to empty. SetUI runs before _member_info is cleared, and the popup is
    /// hidden at once without its tween.
    /// </summary>
    public void RemoveMember()
    {
        SetUI(fcE_Party_Player_State.Normal);
        _sender_name = string.Empty;
        _member_info = null;
        _go_popup.SetActive(false);
    }


    /// <summary>
    /// Shows the master icon and hides the ready marker for the master; a later SetUI sets the
    /// ready marker from the state again. Only the local player's slot continues past the check. In
    /// the M_Raid scene the raid UI refreshes its party master view, and the slot then moves to
    /// PlayerInfo.
    /// </summary>
    public void SetMaster()
    {
        fcGameObject.FindChild(gameObject, "Master_Icon").SetActive(_member_info.player_info.is_master);
        _go_ready.SetActive(_member_info.player_info.is_master ? false : true);

        if (_member_info.player_info.player_no != fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
            return;

        switch (fcSingleton<fcPartyManager>.Instance.p_party_scene)
        {
            case fcE_UI_TYPE.M_Raid:
                    fcSingleton<fcUIManager>.Instance.p_raid_ui.SetPartyMasterUI();
                break;
        }

        SetUI(fcE_Party_Player_State.PlayerInfo, true);
    }


    /// <summary>
    /// Fills the slot from _member_info. The guild block runs even without a character. With no
    /// character the method returns before the state is chosen, so a slot left in Loading by
    /// SetData stays there. Otherwise the model is built in the party view at this slot's index and
    /// mission type.
    /// </summary>
    public void SetCharacter()
    {
        if (_member_info != null)
        {
            // guild
            if (null != _member_info.guild_info && _member_info.guild_info.no > 0L)
            {
                fcGameObject.FindChild(gameObject, "Guild").SetActive(true);
                fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Guild_Label", fcNetManager.ConvertString(_member_info.guild_info.name), false);
                fcSingleton<fcUIManager>.Instance.SetGuildIcon(_icon, _member_info.guild_info.symbol.symbol);
            }
            else
            {
                fcGameObject.FindChild(gameObject, "Guild").SetActive(false);
            }

            // character
            if (_member_info.character == null)
                return;

            fcSingleton<fcPartyManager>.Instance.p_party_view.CreateCharacter(_member_info, _index , _mission_type);

            // The name reads like "Lv.30 Name", using the character level. Fame_Label shows the
            // separate player level, and FameBG is hidden when that level is zero or less.
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Name_Label", "Lv." + _member_info.character.p_level + " " + _member_info.character.p_name, false);
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Fame_Label", _member_info.character.p_player_level.ToString(), false);
            _go_player_level.SetActive(_member_info.character.p_player_level <= 0 ? false : true);
            _flag.gameObject.SetActive(_member_info.flag == string.Empty ? false : true);
            if(_member_info.flag != string.Empty)
            {
                // The flag texture loads asynchronously by its flag name and is made visible
                // before loading finishes.
                fcSingleton<fcUIManager>.Instance.CreateTextureAsync(_flag, _member_info.flag, null, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
            }
        }

        // 각 버튼상태 변경 ( 전투중, 전투준비, 멤버정보 )
        if (_member_info.player_info.battle)
        {
            // Battle is checked before ready, so a member flagged both shows the Battle panel.
            SetUI(fcE_Party_Player_State.Battle);
        }
        else if (_member_info.player_info.ready)
        {
            SetUI(fcE_Party_Player_State.Ready);
        }
        else
        {
            SetUI(fcE_Party_Player_State.PlayerInfo);
        }
    }


    // 레디 / 해제
    public void IsReady(bool is_ready)
    {
        // Writes the flag into the member info itself. Ready then shows the ready marker over the
        // PlayerInfo panel; otherwise the plain PlayerInfo panel is shown.
        _member_info.player_info.ready = is_ready;
        SetUI(is_ready ? fcE_Party_Player_State.Ready : fcE_Party_Player_State.PlayerInfo);
    }


    /// <summary>
    /// Switches the slot to a state. It always stops the timer, then restarts it through
    /// _SetUpdateUI for Inviting and Loading. Ready has no panel of its own and reuses PlayerInfo
    /// with the ready marker on. Battle chooses the in-game or offline label by the connected flag.
    /// The reading marker shows only in PlayerInfo for a bound member who is not the master.
    /// </summary>
    public void SetUI(fcE_Party_Player_State state, bool refresh = false)
    {
        _state = state;
        _update_time_bool = false;

        _go_ready.SetActive(_state == fcE_Party_Player_State.Ready ? true : false);

        if(null != _member_info && _member_info.player_info.is_master == false)
        {
            _go_reading.SetActive(_state == fcE_Party_Player_State.PlayerInfo ? true : false);
        }
        else
        {
            _go_reading.SetActive(false);
        }

        if(_state == fcE_Party_Player_State.Inviting || _state == fcE_Party_Player_State.Loading)
        {
            _SetUpdateUI();
        }
        else
        {
            _loading.SetActive(false);
        }

        string name = _state.ToString();
        if (_state == fcE_Party_Player_State.Ready)
            name = fcE_Party_Player_State.PlayerInfo.ToString();
        else if (_state == fcE_Party_Player_State.Battle)
        {
            if (_member_info.player_info.connected)
                fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Battle_Label", "GT_Party_GamePlaing", true);
            else
                fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Battle_Label", "GT_Party_GameOff", true);
        }

        // A panel is active only when its object name equals name; for Normal none match and all
        // four are hidden.
        for (int i = 0; i < _go.Count; ++i)
        {
            if (_go[i].name == name)
                _go[i].SetActive(true);
            else
                _go[i].SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds this member's model in the party view, passing true for is_update_equip.
    /// </summary>
    public void UpdateCharacterEquip()
    {
        fcSingleton<fcPartyManager>.Instance.p_party_view.CreateCharacter(_member_info, _index, _mission_type, true);
    }

    /// <summary>
    /// The popup stays visible while the tween plays backward and is deactivated in the completion
    /// callback.
    /// </summary>
    void _ClosePopup()
    {
        _ts.Reverse(() =>
        {
            _go_popup.SetActive(false);
        });
    }

    #endregion

}
