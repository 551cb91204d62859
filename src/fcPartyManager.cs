/*
 * Handles raid and death match party invitations between two clients over community cast packets,
 * and keeps the party slot UI in step. On the invitee side, incoming invites are stacked and
 * checked against entry conditions, and an OK/Cancel dialog is shown for one invite at a time. On
 * the inviter side, the code records who was invited and, on the first acceptance, either creates
 * the party or sends the party number so the accepter can join. Notices that arrive while the raid
 * UI is not open wait in lists for StackWork, which also drains queued member removals, hero info
 * loads and ready changes. Most slot updates first rebuild the slot item list from the UI root.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Pairs the mission key of a received invite with its mode; raid party invites store mode 0.
/// </summary>
public class fcInviteInfo
{
    public int map_key;
    public int mode;
    public fcInviteInfo( int k, int m )
    {
        map_key = k;
        mode    = m;
    }
}


/// <summary>
/// Singleton that owns the current party and routes community and party packets for it. UpdateUI is
/// called only from SetInviteButton with a single flag, so subscribers redraw the invite control
/// from that value.
/// </summary>
public class fcPartyManager : fcSingleton<fcPartyManager>
{
    public delegate void                                                UpdateUICallBack( bool is_vacancy );
    public UpdateUICallBack                                             UpdateUI;

    //Party Member
    private fcPartyInfo                                                 _party_info = new fcPartyInfo();
    private GameObject                                                  _ui_root;
    /// <summary>
    /// Sender of the invite currently on screen; set when _UpdatePartyInvite picks an entry and
    /// read by the parameterless RequestPartyInfo.
    /// </summary>
    private char[]                                                      _select_name;
    /// <summary>
    /// Rejection and not-available notices received outside the raid UI, grouped by cast type;
    /// StackWork replays and then empties them.
    /// </summary>
    private Dictionary<fcE_COMMUNITY_CAST_TYPE, List<string>>           _party_accept_reject_list = new Dictionary<fcE_COMMUNITY_CAST_TYPE, List<string>>();
    /// <summary>
    /// Account number to player name for each invite this client has sent. An acceptance from an
    /// account missing here is refused, and SetPartyRejection drops the entry by name.
    /// </summary>
    private Dictionary<ulong, string>                                   _party_invite_account_no = new Dictionary<ulong, string>();
    /// <summary>
    /// Names of accepters collected when an acceptance arrives before the party has a number.
    /// </summary>
    private List<char[]>                                                _party_invite_name = new List<char[]>();
    /// <summary>
    /// Pending work drained by StackWork: player numbers to remove from the slot list, player
    /// numbers whose hero info to load, and ready notifications to apply.
    /// </summary>
    private List<ulong>                                                 _stack_remove_member = new List<ulong>();
    private List<ulong>                                                 _stack_member_info = new List<ulong>();
    private List<fcPacket_NotifyPartyPlayerReadyAck>                    _stack_ready_info = new List<fcPacket_NotifyPartyPlayerReadyAck>();
    /// <summary>
    /// Local ready flag; CheckReady asks to cancel it when set, and SetData turns it off when it
    /// builds a fresh party.
    /// </summary>
    public bool                                                         is_ready;
    /// <summary>
    /// Invites received and not yet shown; each sender key maps to the mission key and mode of its
    /// latest invite.
    /// </summary>
    private Dictionary<char[], fcInviteInfo>                            _stack_invite_list = new Dictionary<char[], fcInviteInfo>();
    private string                                                      _sender_name = string.Empty;

    //Player List
    private fcUIM_Party_PlayerList                                      _party_list;
    private fcE_UI_TYPE                                                 _party_scene;

    //Death Match
    //Observe Info
    private List<DeathMatchPlayer>                                      _death_match_loading_info = new List<DeathMatchPlayer>();
    private List<RankingMatchPlayer>                                    _ranking_match_loading_info = new List<RankingMatchPlayer>();

    //Properties
    public fcPartyInfo p_party_info { get { return _party_info; } set { _party_info = value; } }
    public Dictionary<fcE_COMMUNITY_CAST_TYPE, List<string>> p_party_accept_reject_list { get { return _party_accept_reject_list; } set { _party_accept_reject_list = value; } }
    public Dictionary<ulong, string> p_party_invite_account_no { get { return _party_invite_account_no; } set { _party_invite_account_no = value; } }
    public List<char[]> p_party_invite_name { get { return _party_invite_name; } set { _party_invite_name = value; } }
    public List<ulong> p_stack_remove_member { get { return _stack_remove_member; } set { _stack_remove_member = value; } }
    public List<ulong> p_stack_member_info { get { return _stack_member_info; } set { _stack_member_info = value; } }
    public List<fcPacket_NotifyPartyPlayerReadyAck> p_stack_ready_info { get { return _stack_ready_info; } set { _stack_ready_info = value; } }
    public Dictionary<char[], fcInviteInfo> p_stack_invite_list { get { return _stack_invite_list; } set { _stack_invite_list = value; } }
    public GameObject p_ui_root { get { return _ui_root; } set { _ui_root = value; } }
    public fcUIM_Party_PlayerList p_party_list { get { return _party_list; } set { _party_list = value; } }
    public fcE_UI_TYPE p_party_scene { get { return _party_scene; } set { _party_scene = value; } }
    //Death Match
    public List<DeathMatchPlayer> p_death_match_loading_info { get { return _death_match_loading_info; } }
    public List<RankingMatchPlayer> p_ranking_match_loading_info { get { return _ranking_match_loading_info; } }


    /// <summary>
    /// 레이드 ui
    /// </summary>
    private fcUIM_Party_View                                            _party_view;
    private bool                                                        _show_player_window;

    public fcUIM_Party_View p_party_view { get { return _party_view; } set { _party_view = value; } }
    
    // 플레이어 목록 보여줌
    public bool p_show_player_window { get { return _show_player_window; } set { _show_player_window = value; } }

    /// <summary>
    /// Empties the pending queues and the member map, but keeps the party number, mission and
    /// sent-invite records; ClosePartyScene resets the number and mission as well.
    /// </summary>
    public void Clear()
    {
        _stack_remove_member.Clear();
        _stack_member_info.Clear();
        _stack_ready_info.Clear();
        _stack_invite_list.Clear();
        _party_info.p_member_info.Clear();
        fcPartyManager.Instance.p_show_player_window = false;
    }

    /// <summary>
    /// Invitee side of a raid invite. An unknown mission key is ignored. Too little stamina of the
    /// mission's stamina type answers not-available with the party number. A failed entry check
    /// answers a rejection carrying its error code. Otherwise the invite is stacked and the next
    /// pending one is shown.
    /// </summary>
    public void SuccessCastPartyInvitation( char[] sender_name, int mapkey )
    {
        fcDataInfoMission mInfo = fcDataManager.Instance.GetDataInfo<fcDataInfoMission>(mapkey, fcE_DATAINFO_TYPE.Mission);
        if (null == mInfo)
        {
            return;
        }

        //Check Stamina
        if (fcPlayerInfo.Instance.p_base_info.m_stamina[(int)mInfo._stamina_type] < mInfo.p_stamina_value)
        {
            fcNetManager.Instance.m_packetHandler_Community.Packet_UnicastScalarReq(
            sender_name, fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_NOT_AVAILABLE_PLAYER, (long)_party_info._no);
            return;
        }

        int nError = 0;
        if (PartyEntryCondition(mapkey, ref nError) == false)
        {
            // The error code goes back to the inviter, whose SuccessCastPartyRejection builds the
            // text key from it; for example, code 4 gives GT_Party_System_Message_4.
            RequestPartyInfo(sender_name, fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_REJECTION, nError);
            return;
        }       

        // A repeated invite under the same key replaces the earlier mission entry, so Add does not
        // throw on a duplicate key.
        if (_stack_invite_list.ContainsKey(sender_name) == true)
        {
            _stack_invite_list.Remove(sender_name);
        }

        _stack_invite_list.Add(sender_name, new fcInviteInfo(mapkey, 0));
        _UpdatePartyInvite();
    }

    /// <summary>
    /// Inviter side when an invitee accepts. The accept is refused unless this account was invited
    /// and the client is in the main scene with the raid UI open.
    /// </summary>
    public void SuccessCastPartyAcceptance( char[] sender_name, ulong sender_account_no)
    {
        if ( _party_invite_account_no.ContainsKey(sender_account_no) == false ||
             fcGameManager.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.MainScene ||
             fcUIManager.Instance.m_iCurUIType != (int)fcE_UI_TYPE.M_Raid )
        {
            fcNetManager.Instance.m_packetHandler_Community.Packet_UnicastScalarReq(
                sender_name, fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_FAILED_TO_ACCEPT, (long)_party_info._no);
            return;
        }

        //sender
        if (_party_info._no == 0)
        {
            // With no party number yet, the accepter is remembered and a raid party is requested
            // for the current mission; without a mission, only the name is kept.
            if (false == _party_invite_name.Contains(sender_name))
            {
                _party_invite_name.Add(sender_name);
            }

            if (null != _party_info._mission)
            {
                fcNetManager.Instance.m_packetHandler_Party.Packet_CreateRaidPartyReq(_party_info._mission._key);
            }

            return;
        }
        //other
        else
        {
            // The party already exists, so its number goes to the accepter, who joins through
            // SuccessCastPartyRequestToAddPlayer.
            fcNetManager.Instance.m_packetHandler_Community.Packet_UnicastScalarReq(
                sender_name, fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_REQUEST_TO_ADD_PLAYER, (long)_party_info._no);
        }
    }

    /// <summary>
    /// Inviter side when an invitee rejects. The slot whose pending sender name matches shows the
    /// error text with that name and the mission's stage text. The slot is then reset at once, or
    /// later by StackWork when the raid UI is not open.
    /// </summary>
    public void SuccessCastPartyRejection( char[] sender_name, int error)
    {
        // The converted name is kept so that the text fill, the slot match and the deferred list
        // all use the same string.
        _sender_name = fcNetManager.ConvertString(sender_name);

        for( int i = 0; i < _party_info._member_item.Count; ++i )
        {
            fcUIM_Party_PlayerList_Item item = _party_info._member_item[i];
            if (item.p_sender_name != _sender_name)
            {
                continue;
            }

            fcGameText.SetText("GT_Party_System_Message_"+error);
            fcGameText.Replace("{Value}", _sender_name);
            fcGameText.Replace("{Mission}", fcGameText.Instance.GetText("GT_Stage_" + _party_info._mission._stage_level.ToString()));
            fcUIManager.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text);
            break;
        }

        if (false == _NotRaidSceneAddList(fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_REJECTION, _sender_name))
        {
            SetPartyRejection(_sender_name, fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_REJECTION);
        } 
    }

    /// <summary>
    /// Reply sent from SuccessCastPartyInvitation when stamina is short. The slot reset follows the
    /// same now-or-deferred rule as a rejection, and message 6 is shown in both cases.
    /// </summary>
    public void SuccessCastPartyNotAvailablePlayer( char[] sender_name )
    {
        _sender_name = fcNetManager.ConvertString(sender_name);
        if (false == _NotRaidSceneAddList(fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_NOT_AVAILABLE_PLAYER, _sender_name))
        {
            SetPartyRejection(_sender_name, fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_NOT_AVAILABLE_PLAYER);
        } 

        fcGameText.SetText("GT_Party_System_Message_6");
        fcGameText.Replace("{Value}", _sender_name);
        fcUIManager.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text);
    }


    /// <summary>
    /// Returns false while the raid UI is open, meaning the caller handles the notice now.
    /// Otherwise it appends the name under its cast type, creating the list on first use, and
    /// returns true.
    /// </summary>
    private bool _NotRaidSceneAddList(fcE_COMMUNITY_CAST_TYPE type, string sender_name )
    {
        if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Raid)
        {
            return false;
        }

        if (_party_accept_reject_list.ContainsKey(type) == false)
        {
            List<string> list = new List<string>();
            list.Add(sender_name);
            _party_accept_reject_list.Add(type, list);
        }
        else
        {
            _party_accept_reject_list[type].Add(sender_name);
        }

        return true;
    }

    /// <summary>
    /// Invitee side once the inviter has sent its party number. Nothing is sent without the mission
    /// kept from the invite; otherwise raid missions use the raid join request and every other type
    /// uses the death match one.
    /// </summary>
    public void SuccessCastPartyRequestToAddPlayer( ulong party_no )
    {
        if (null == _party_info._mission)
        {
            return;
        }

        if (_party_info._mission._mission_type == fcE_MISSION_TYPE.Raid)
        {
            fcNetManager.Instance.m_packetHandler_Party.Packet_AddRaidPartyPlayerReq(party_no);
        }
        else
        {
            fcNetManager.Instance.m_packetHandler_Party.Packet_AddDeathMatchPartyPlayerReq(party_no);
        }
    }

    /// <summary>
    ///  소환에 응답했으나 파티참여에 실패한 경우
    /// </summary>
    public void SuccessCastPartyFailedToAccept()
    {
        fcUIManager.Instance.p_message_box.ShowMessage(fcGameText.Instance.GetText("GT_Raid_System_Message_2"));
    }

    /// <summary>
    /// Passes the player number to the slot list's SetFinishBattle, then re-evaluates the invite
    /// control.
    /// </summary>
    public void FinishBattle(ulong player_no)
    {
        _party_list.SetFinishBattle(player_no);
        SetInviteButton();
    }

    /// <summary>
    /// Inviter side once an invite is confirmed sent. The slot holding the receiver's name switches
    /// to Inviting, and the account number is recorded, replacing any earlier entry, so a later
    /// acceptance from it passes SuccessCastPartyAcceptance.
    /// </summary>
    public void ReturningCastPartyInvitation( char[] receiver_name, ulong receiver_account_no  )
    {
        // Rebuilds the slot list first, so the name match runs against the current UI items.
        _GetPartyMember();

        string ret_convert = fcNetManager.ConvertString(receiver_name);
        for( int i = 0; i < _party_info._member_item.Count; ++i )
        {
            fcUIM_Party_PlayerList_Item item = _party_info._member_item[i];
            if (item.p_sender_name != ret_convert)
            {
                continue;
            }

            item.SetUI(fcE_Party_Player_State.Inviting, false);
            break;
        }

        SetInviteButton();

        if (true == _party_invite_account_no.ContainsKey(receiver_account_no))
        {
            _party_invite_account_no.Remove(receiver_account_no);
        }

        _party_invite_account_no.Add(receiver_account_no, fcNetManager.ConvertString(receiver_name));
    }

    /// <summary>
    /// The invite could not be delivered: an error is shown and the receiver's name is dropped from
    /// the slot list.
    /// </summary>
    public void ErrorCastPartyInvitation( char[] receiver_name )
    {
        fcUIManager.Instance.p_message_box.ShowMessage(fcGameText.Instance.GetText("GT_Raid_System_Message_1"));
        _party_list.RemoveSenderName(fcNetManager.ConvertString(receiver_name));
    }

    public void ErrorCastPartyAccept()
    {
        fcUIManager.Instance.p_message_box.ShowMessage(fcGameText.Instance.GetText("GT_Raid_System_Message_2"));
    }

    public void RequestPartyInfo( char[] receiver_name, fcE_COMMUNITY_CAST_TYPE cast_type, int error)
    {
        fcNetManager.Instance.m_packetHandler_Community.Packet_UnicastScalarReq(receiver_name, cast_type, error);
    }

    /// <summary>
    /// Replies to the invite selected by _UpdatePartyInvite with code 7, the same code sent when
    /// the player declines in the dialog.
    /// </summary>
    public void RequestPartyInfo( fcE_COMMUNITY_CAST_TYPE cast_type )
    {
        fcNetManager.Instance.m_packetHandler_Community.Packet_UnicastScalarReq(_select_name, cast_type, 7);
    }

    /// <summary>
    /// Shows one pending invite at a time. The first key the dictionary enumerates becomes the
    /// selection, and its mission becomes the party mission. The loop breaks before Remove because
    /// changing a Dictionary during its enumeration throws.
    /// </summary>
    protected void _UpdatePartyInvite()
    {
        if (_stack_invite_list.Count == 0)
        {
            return;
        }

        foreach (char[] name in _stack_invite_list.Keys)
        {
            _select_name = name;
            fcDataInfoMission mInfo = fcDataManager.Instance.GetDataInfo<fcDataInfoMission>(_stack_invite_list[_select_name].map_key, fcE_DATAINFO_TYPE.Mission);
            _party_info._mission = mInfo;
            break;
        }

        _stack_invite_list.Remove(_select_name);

        // A sender on the block list is rejected without a dialog, and the method returns here
        // instead of moving on to the next queued invite.
        if (true == fcUserConfig.Instance.p_block_name_list.Contains(fcNetManager.ConvertString(_select_name)))
        {
            RequestPartyInfo(fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_REJECTION);
            return;
        }

        fcGameText.SetText("GT_Party_Invite_Contents");
        fcGameText.Replace("{Name}", fcNetManager.ConvertString(_select_name));
        fcGameText.Replace("{Raid}", _party_info._mission._name);
        // The closure captures this local, so the reply goes to the sender shown even if
        // _select_name changes before the player answers.
        char[] select_name = _select_name;
        fcUIManager.Instance.p_top_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
        {
            if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
            {
                // Accepting drops every other queued invite. Declining rejects this sender and
                // recurses to the next entry, which ends once the queue is empty.
                RequestPartyInfo(select_name, fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_ACCEPTANCE, 7);
                _stack_invite_list.Clear();
            }
            else
            {
                RequestPartyInfo(select_name, fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_REJECTION, 7);
                _UpdatePartyInvite();
            }
        });
    }

    /// <summary>
    /// Decides whether the local player may join the mission at mapkey, and sets error on the first
    /// failed check. Code 8 means outside the main scene. Code 3 means the raid UI is open, a party
    /// number exists, or party loading is active. Code 4 means the hero level is below the
    /// mission's entry level. After that come per-type checks.
    /// </summary>
    public bool PartyEntryCondition(int mapkey, ref int error )
    {
        if(fcGameManager.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.MainScene)
        {
            error = 8;
            return false;
        }
        if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Raid || _party_info._no > 0)
        {
            error = 3;
            return false;
        }
        if (fcUIManager.Instance.p_party_loading.p_is_active == true)
        {
            error = 3;
            return false;
        }
        fcDataInfoMission mInfo = fcDataManager.Instance.GetDataInfo<fcDataInfoMission>( mapkey, fcE_DATAINFO_TYPE.Mission);
        // For example, a hero level of 10 against a _start_enter_level of 20 fails here with error
        // 4.
        if (fcPlayerInfo.Instance.m_PlayerHero.p_level < mInfo._start_enter_level)
        {
            error = 4;
            return false;
        }

        // Raids check the global raid level floor (4), the battle point of the mission's deck (9)
        // and raid stamina (6). Death match checks daily death match stamina (6). Every other type
        // needs a non-empty grade name for the stage level (5) and enough raid stamina (6).
        if (mInfo._sub_mission_type == fcE_SUB_MISSION_TYPE.Raid)
        {
            if (fcPlayerInfo.Instance.m_PlayerHero.p_level < fcDataManager.Instance._other_data._raid_restriction_level)
            {
                error = 4;
                return false;
            }

            if (fcPlayerInfo.Instance.GetBattlePoint(mInfo._deck_type) < mInfo._enter_battle_point)
            {
                error = 9;
                return false;
            }

            if(fcPlayerInfo.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.Raid] < mInfo.p_stamina_value)
            {
                error = 6;
                return false;
            }
        }
        else if (mInfo._sub_mission_type == fcE_SUB_MISSION_TYPE.DeathMatch)
        {
            if(fcPlayerInfo.Instance.p_base_info.m_daily_stamina[(int)fcE_DAILY_ACTIVITY_TYPE.DAT_DEATHMATCH] < mInfo.p_stamina_value)
            {
                error = 6;
                return false;
            }
        }
        else
        {
            string rank_name = fcUIManager.Instance.GetGradeName(mInfo._stage_level, (int)fcE_UNIT_TYPE.HERO);
            if (rank_name.Length <= 0)
            {
                error = 5;
                return false;
            }

            if (fcPlayerInfo.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.Raid] < mInfo.p_stamina_value)
            {
                error = 6;
                return false;
            }
        }

        return true;
    }

    // 레이드 파티 씬 셋팅
    public void SetData(fcE_UI_TYPE type)
    {
        // Rebinds the slot list for the given scene type; the switch has a lookup only for M_Raid.
        _party_list = null;
        _party_scene = type;

        switch (_party_scene)
        {
            case fcE_UI_TYPE.M_Raid:
                {
                    fcGameObject.FindComponent<fcUIM_Party_PlayerList>(fcUIManager.Instance.p_raid_ui.gameObject, "Raid_PlayerList", ref _party_list);
                }break;
        }  
        
        // 파티 처음 생성 or 파티 멤버 명목상 존재
        if (false == _party_info.p_member_info.ContainsKey(fcPlayerInfo.Instance.p_base_info.m_player_no)
            || false == ( _party_info._no > 0 ) || 1 == _party_info.p_member_info.Count)
        {
            // Starts over when the local player is not in the member map, the party has no number,
            // or the party holds a single member. Queues and members are cleared, and the local
            // player is added alone as master with ready off and the selected mission. A numbered
            // party whose members include the local player alongside others keeps its state.
            Clear();
          
            // 파티원의  마스터 여부 판단 
            PartyPlayerInfo info = new PartyPlayerInfo();
            info.player_no = fcPlayerInfo.Instance.p_base_info.m_player_no;
            info.is_master = true;
            is_ready = false;
            _party_info.AddMember(info);
            _party_info._mission = fcPlayerInfo.Instance.p_select_mission_data;
        }

        // Takes the mission from the player's selection if it is still unset, and pushes it back
        // to the player info when that selection is empty. As a result, both hold a mission when
        // either one had it.
        if( null == _party_info._mission )
        {
            _party_info._mission = fcPlayerInfo.Instance.p_select_mission_data;
        }


        if (null == fcPlayerInfo.Instance.p_select_mission_data)
        {
            fcPlayerInfo.Instance.SetMissionInfo(_party_info._mission);
        }      
       
        // 파티 멤버 리스팅
        _party_list.SetPartyMember();
    }

    /// <summary>
    /// Replays work held while the UI could not take it, in this order: deferred notices, member
    /// removals, hero info loads, then ready changes. Removals run only once a slot list exists;
    /// otherwise they stay queued. Each queue is cleared after its pass.
    /// </summary>
    public void StackWork()
    {
        if (_party_accept_reject_list.Count > 0)
        {
            foreach (fcE_COMMUNITY_CAST_TYPE type in _party_accept_reject_list.Keys)
            {
                for (int i = 0; i < _party_accept_reject_list[type].Count; ++i)
                {
                    SetPartyRejection(_party_accept_reject_list[type][i], type);
                }
            }
            _party_accept_reject_list.Clear();
        }

        if (_stack_remove_member.Count > 0 && null != _party_list )
        {
            for (int i = 0; i < _stack_remove_member.Count; ++i)
            {
                _party_list.RemovePartyMember(_stack_remove_member[i], false);
            }
            _stack_remove_member.Clear();
        }

        if (_stack_member_info.Count > 0)
        {
            for (int i = 0; i < _stack_member_info.Count; ++i)
            {
                fcPlayerInfo.Instance.LoadOtherHeroInfo(_stack_member_info[i], fcE_PLAYER_INFO_TYPE.Nomal);
            }
            _stack_member_info.Clear();
        }

        if (_stack_ready_info.Count > 0)
        {
            for (int i = 0; i < _stack_ready_info.Count; ++i)
            {
                SetReadyPlayer(_stack_ready_info[i].ready_player, _stack_ready_info[i].ready);
            }
            _stack_ready_info.Clear();
        }
    }

    /// <summary>
    /// Rebuilds _member_item from the children named UIM_Party_PlayerItem under _ui_root. The old
    /// list is emptied first, so with no UI root the list stays empty.
    /// </summary>
    private void _GetPartyMember()
    {
        _party_info._member_item.Clear();
        List<GameObject> list = new List<GameObject>();
        if (null == _ui_root)
        {
            return;
        }
        fcGameObject.FindChilds(_ui_root, "UIM_Party_PlayerItem", ref list);

        for (int i = 0; i < list.Count; ++i)
        {
            fcUIM_Party_PlayerList_Item item = list[i].GetComponent<fcUIM_Party_PlayerList_Item>();
            _party_info._member_item.Add(item);
        }
    }

    /// <summary>
    /// Feeds UpdateUI only for the party master while the raid UI is open. It passes true while any
    /// member is in battle, and false when there are no slot items or fewer than the mission's max
    /// player count. Otherwise it passes the negation of GetEnptyPlayer. For example, with a max of
    /// 4 and three slot items, it calls UpdateUI(false).
    /// </summary>
    public void SetInviteButton()
    {
        if (null == _party_info.p_my_party_info || false == _party_info.p_my_party_info.player_info.is_master)
        {
            return;
        }

        if (fcUIManager.Instance.m_iCurUIType != (int)fcE_UI_TYPE.M_Raid)
        {
            return;
        }

        if (_party_info.GetIsPlaying())
        {
            if (null != UpdateUI)
            { 
                UpdateUI(true); 
            }
            return;
        }

        if (_party_info._member_item.Count <= 0 || _party_info._member_item.Count < _party_info._mission._max_player_count)
        {
            if (null != UpdateUI)
            {
                UpdateUI(false);
            }
            return;
        }

        if (null != UpdateUI)
        {
            UpdateUI(_party_list.GetEnptyPlayer() ? false : true);
        }    
    }

    /// <summary>
    /// After rebuilding the slot list, returns the p_index of the first slot with neither a member
    /// nor a pending sender name, or 0 when no such slot is found.
    /// </summary>
    public int GetEmptyIndex()
    {
        int index = 0;
        _GetPartyMember();
        for (int i = 0; i < _party_info._member_item.Count; ++i)
        {
            if (null != _party_info._member_item[i].p_member_info || string.Empty != _party_info._member_item[i].p_sender_name)
            {
                continue;
            }

            index = _party_info._member_item[i].p_index;
            break;
        }
        return index;
    }

    /// <summary>
    /// For Ready, returns true when some non-master slot with a member is in a state other than
    /// None and Ready. For any other state, returns true when some slot is in exactly that state.
    /// Slots in None are skipped in both cases.
    /// </summary>
    public bool GetStateCheck(fcE_Party_Player_State state)
    { 
        _GetPartyMember();

        foreach (fcUIM_Party_PlayerList_Item item in _party_info._member_item)
        {
            if (item.p_state == fcE_Party_Player_State.None || (int)item.p_state == 0)
            {
                continue;
            }

            //Check Ready
            if (state == fcE_Party_Player_State.Ready)
            {
                if (null == item.p_member_info || item.p_member_info.player_info.is_master)
                {
                    continue;
                }

                if (item.p_state == state)
                {
                    continue;
                }

                return true;
            }

            //Check Playing
            if (item.p_state != state)
            {
                continue;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Undoes a pending invite by name. The first account entry whose value equals the name is
    /// removed, so a later acceptance from that account is refused. The slot holding the name is
    /// then cleared back to Normal, and the invite control is refreshed.
    /// </summary>
    public void SetPartyRejection(string name, fcE_COMMUNITY_CAST_TYPE type )
    {
        _GetPartyMember();

        if (_party_invite_account_no.ContainsValue(name))
        {
            ulong ac_val = 0;

            foreach (ulong key in _party_invite_account_no.Keys)
            {
                if (_party_invite_account_no[key] != name)
                {
                    continue;
                }

                ac_val = key;
                break;
            }

            if (ac_val != 0)
            {
                _party_invite_account_no.Remove(ac_val);
            }
        }

        for (int i = 0; i < _party_info._member_item.Count; ++i)
        {
            fcUIM_Party_PlayerList_Item item = _party_info._member_item[i];
            if (item.p_sender_name != name)
            {
                continue;
            }

            item.p_sender_name = string.Empty;
            item.SetUI(fcE_Party_Player_State.Normal, false);
            break;
        }

        SetInviteButton();
    }

    /// <summary>
    /// Sets the ready mark on the slot whose member has this player number. When that is the local
    /// player in the raid scene, the raid UI's own ready state is updated as well.
    /// </summary>
    public void SetReadyPlayer(ulong player_no, bool is_ready)
    {
        _GetPartyMember();

        for (int i = 0; i < _party_info._member_item.Count; ++i)
        {
            fcUIM_Party_PlayerList_Item item = _party_info._member_item[i];
            if (null == item.p_member_info)
            {
                continue;
            }

            if (item.p_member_info.player_info.player_no != player_no)
            {
                continue;
            }

            item.IsReady(is_ready);
            break;
        }

        if (player_no == fcPlayerInfo.Instance.p_base_info.m_player_no)
        {
            switch (_party_scene)
            {
                case fcE_UI_TYPE.M_Raid:
                    {
                        fcUIManager.Instance.p_raid_ui.SetReadyPlayer(is_ready);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Builds a character from a hero info packet. The data entry comes from hero_key, and sex maps
    /// true to 1 and false to 0. The player level is set after Init.
    /// </summary>
    public fcCharacter AddPartyMemberCharacter(fcPacket_GetHeroInfoAck data)
    {
        fcCharacterInfo chaInfo = new fcCharacterInfo();
        chaInfo._data_character = fcDataManager.Instance.GetDataInfo<fcDataInfoCharacter>(data.hero_key, fcE_DATAINFO_TYPE.Character);
        chaInfo._level = data.hero_level;
        chaInfo._name = fcNetManager.ConvertString(data.owner_player_name);
        chaInfo._sex = (fcE_CHARACTER_SEX)((data.sex) ? 1 : 0);

        fcCharacter character = new fcCharacter(chaInfo._data_character);
        character.Init(chaInfo);
        character.p_player_level = data.player_level;

        return character;
    }

    /// <summary>
    /// Returns the ready flag as it stands, before any dialog answer. When the flag is set, it also
    /// asks for confirmation, and OK sends a not-ready request that matches the selected mission's
    /// type.
    /// </summary>
    public bool CheckReady()
    {
        if (true == fcPartyManager.Instance.is_ready)
        {
            fcUIManager.Instance.p_message_box.ShowMessageFromGameText("GT_Party_Ready_Message", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, _ReadyMessage);
        }

        return fcPartyManager.Instance.is_ready;
    }

    private void _ReadyMessage(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
    {
        if (confirm == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
        {
            if (fcPlayerInfo.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Raid)
            {
                fcNetManager.Instance.m_packetHandler_Party.Packet_RaidPartyPlayerReadyReq(false);
            }
            else if (fcPlayerInfo.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.DeathMatch)
            {
                fcNetManager.Instance.m_packetHandler_Party.Packet_DeathMatchPartyPlayerReadyReq(false);
            }
        }
    }

    /// <summary>
    /// Leaves the party: after Clear it calls the title bar's AssetCollider with true, then drops
    /// the view, scene type, mission and party number, so the next SetData builds a fresh party.
    /// </summary>
    public void ClosePartyScene()
    {
        Clear();
        fcUIManager.Instance.p_titlebar.AssetCollider(true);
        _party_view = null;
        _party_scene = fcE_UI_TYPE.None;
        _party_info._mission = null;
        _party_info._no = 0;
    }

    /// <summary>
    /// Death match counterpart of SuccessCastPartyInvitation without the separate stamina reply;
    /// stamina is left to PartyEntryCondition's per-type checks, and the stacked invite keeps its
    /// mode.
    /// </summary>
    public void SuccessCastDeathMatchInvitation(char[] sender_name, int mapkey, int mode)
    {
        fcDataInfoMission mInfo = fcDataManager.Instance.GetDataInfo<fcDataInfoMission>(mapkey, fcE_DATAINFO_TYPE.Mission);
        if (mInfo == null)
        {
            return;
        }

        //출전가능 조건 체크
        int nError = 0;
        if (PartyEntryCondition(mapkey, ref nError) == false)
        {
            RequestPartyInfo(sender_name, fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_REJECTION, nError);
            return;
        }

        if (p_stack_invite_list.ContainsKey(sender_name) == true)
        {
            p_stack_invite_list.Remove(sender_name);
        }

        p_stack_invite_list.Add(sender_name, new fcInviteInfo(mapkey, mode));
        _UpdateDeathMatchInvite();
    }

    /// <summary>
    /// Uses the same gate as SuccessCastPartyAcceptance. With no party number it requests a death
    /// match party; otherwise it sends the party number and mode to the accepter, addressed by the
    /// name as a string.
    /// </summary>
    public void SuccessCastDeathMatchAcceptance(char[] sender_name, ulong sender_account_no ,int mode)
    {
        if (p_party_invite_account_no.ContainsKey(sender_account_no) == false ||
             fcGameManager.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.MainScene ||
             fcUIManager.Instance.m_iCurUIType != (int)fcE_UI_TYPE.M_Raid)
        {
            fcNetManager.Instance.m_packetHandler_Community.Packet_UnicastScalarReq(sender_name, fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_FAILED_TO_ACCEPT, (long)p_party_info._no);
            return;
        }

        if (p_party_info._no == 0)
        {
            if (false == p_party_invite_name.Contains(sender_name))
            {
                p_party_invite_name.Add(sender_name);
            }

            if (null != p_party_info._mission )
            {
                fcNetManager.Instance.m_packetHandler_Party.Packet_CreateDeathMatchPartyReq();
            }

            return;
        }
        else
        {
            fcNetManager.Instance.m_packetHandler_Community.Packet_UnicastBinary16_Death_Match_Req (
                fcNetManager.ConvertString(sender_name), fcE_COMMUNITY_CAST_TYPE.CAST_DEATH_MATCH_REQUEST_TO_ADD_PLAYER, (long)p_party_info._no, mode);
        }
    }

    /// <summary>
    /// Joins the inviter's party through the death match add request whenever a mission is set.
    /// </summary>
    public void SuccessCastDeathMatchRequestToAddPlayer(ulong party_no, int mode)
    {
        if (p_party_info._mission == null)
        {
            return;
        }

        fcNetManager.Instance.m_packetHandler_Party.Packet_AddDeathMatchPartyPlayerReq(party_no);
    }

    /// <summary>
    /// Handles the queue the same way as _UpdatePartyInvite, but with death match text; the {mode}
    /// placeholder is filled with the GT_DeathMatch_Enter_Rank text.
    /// </summary>
    protected void _UpdateDeathMatchInvite()
    {
        if (_stack_invite_list.Count == 0)
        {
            return;
        }

        foreach (char[] name in _stack_invite_list.Keys)
        {
            _select_name = name;
            fcDataInfoMission mInfo = fcDataManager.Instance.GetDataInfo<fcDataInfoMission>(_stack_invite_list[_select_name].map_key, fcE_DATAINFO_TYPE.Mission);
            _party_info._mission = mInfo;

            break;
        }

        _stack_invite_list.Remove(_select_name);

        if (true == fcUserConfig.Instance.p_block_name_list.Contains(fcNetManager.ConvertString(_select_name)))
        {
            RequestPartyInfo(fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_REJECTION);
            return;
        }

        string convert_name = fcNetManager.ConvertString(_select_name);
        char[] select_name = _select_name;

        fcGameText.SetText("GT_DeathMatch_Invite_Contents");
        fcGameText.Replace("{Name}", convert_name);

        string modeTxt = fcGameText.Instance.GetText("GT_DeathMatch_Enter_Rank");

        fcGameText.Replace("{mode}", modeTxt);

        fcUIManager.Instance.p_top_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
        {
            if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
            {
                // Acceptance goes straight out as a death match packet with 0 and 1 in the party
                // number and mode positions, not through RequestPartyInfo.
                fcNetManager.Instance.m_packetHandler_Community.Packet_UnicastBinary16_Death_Match_Req(convert_name, fcE_COMMUNITY_CAST_TYPE.CAST_DEATH_MATCH_ACCEPTANCE, 0, 1);
                _stack_invite_list.Clear();
            }
            else
            {
                RequestPartyInfo(select_name, fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_REJECTION, 7);
                _UpdateDeathMatchInvite();
            }
        });
    }
}
