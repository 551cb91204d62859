/*
 * Popup of actions on another player, opened from chat with a name and player number. Awake wires
 * the touch collider, creates the button prefab and collects the Popup_Btn_1 to Popup_Btn_5
 * children in order. SetData picks a four- or five-button layout and binds button names to info,
 * whisper, friend request, block and, in the five-button layout only, party invite. It then sets
 * sprites, finds the tween, shows the popup and writes labels. Event_Click compares the clicked
 * name with those bindings. Closing plays the tween backwards and deactivates the object when it
 * finishes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class fcUIG_Chat_PlayerSelect_Popup : MonoBehaviour
{

    const String _touch_collider = "TouchCollider";
    /// <summary>
    /// Per-button step: the gap between buttons and the background growth for each button beyond
    /// the first.
    /// </summary>
    const int _size_gap = 80;

    /// <summary>
    /// The top button's Y and the name label's Y when one button is shown. Each extra button raises
    /// both by 40.
    /// </summary>
    const int _start_point_btn = -210;
    const int _start_point_title = -116;

    /// <summary>
    /// Background height with one button.
    /// </summary>
    const int _size_back = 226;

    const int _max_btn = 5;

    ulong _player_no = 0;
    /// <summary>
    /// Button names bound to each action by SetData, all empty until then. The party entry is reset
    /// to empty in the four-button layout.
    /// </summary>
    String _btn_Info = String.Empty;
    String _btn_whisper = String.Empty;
    String _btn_req_friend = String.Empty;
    String _btn_req_party = String.Empty;
    String _btn_block = String.Empty;



    protected fcUITween _ts = null;

    GameObject _prefab = null;
    /// <summary>
    /// Buttons in Popup_Btn_N order. Missing ones are skipped, so list indexes shift past any gap
    /// in the numbering.
    /// </summary>
    List<GameObject> _btn_list = new List<GameObject>();

    String _player_name = String.Empty;
    void Awake()
    {
        // 터치 시 이펙트 사운드 나오도록 무조건 입력해주세요.
        fcUIEventButton.EventClick(base.gameObject, _touch_collider, fcE_SOUND_TYPE.Button);


        LoadPrefab("UIG_Player_Popup_Button");

        for (int i = 1; i <= _max_btn; i++)
        {
            GameObject btn = fcGameObject.FindChild(base.gameObject, "Popup_Btn_" + i.ToString());
            if (btn == null)
            {
                continue;
            }
            _btn_list.Add(btn);
        }
    }

    void Event_Click(String strName)
    {
        if (strName == _btn_Info)
        {
            //PopUp 정보 알아보기
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.UIG_ITEMMaker_100)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_MAKER_UNUSABLE", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            // With player number 0 nothing is requested, but the popup still closes.
            if (_player_no > 0)
            {
                // 파티 중이고 파티 UI 상태인 경우에만. 상대 유저의 정보를 직접 전달합니다.
                if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene
                    && fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Raid
                    && fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info.ContainsKey(_player_no) == true)
                {
                    // 파티원이라면.
                    if (fcSingleton<fcPlayerInfo>.Instance.p_other_hero_info.ContainsKey(_player_no))
                    {
                        fcSingleton<fcUIManager>.Instance.p_titlebar.SetOtherHeroInfo(
                            fcSingleton<fcPlayerInfo>.Instance.p_other_hero_info[_player_no], 
                            fcSingleton<fcPlayerInfo>.Instance.p_other_hero_equip_info[_player_no]);
                    }
                    Show(false);
                    return;
                }
                // 서버에 유저의 정보를 요청합니다.
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_GetHeroInfoReq(_player_no, fcE_PLAYER_INFO_TYPE.InfoPopup);
            }
            Show(false);
        }
        else if (strName == _btn_req_friend)
        {
            // 친구에게 추가
            if (_player_name.Length <= 0) return;

            if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_name == _player_name) return;

            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.UIG_ITEMMaker_100)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Use_Position", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            fcUIM_Friend.RequestFriend(_player_name);

            Show(false);
        }
        else if (strName == _btn_whisper)
        {
            // 귓속말 보내기
            if (_player_name.Length <= 0) return;

            if (_player_name == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name)
            {
                return;
            }

            // The chat window switches to whispering this player, then the popup closes.
            fcSingleton<fcUIManager>.Instance.p_chat.SetUserWhisper(_player_name);

            Show(false);
        }
        else if (strName == _btn_req_party)
        {
            SendInvite();
            // The popup closes whether or not SendInvite sent anything.
            Show(false);
        }
        else if (strName == _btn_block)
        {
            // Blocking checks, in order, for an empty name, the player's own name, an existing
            // block and a full list. Each refusal shows its message and leaves the popup open.
            if (_player_name.Length <= 0) return;

            if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_name == _player_name)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_User_Block_Me");
                return;
            }

            if(fcSingleton<fcUserConfig>.Instance.p_block_name_list.Contains(_player_name))
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_User_Block_Already");
                return;
            }

            if( fcSingleton<fcUserConfig>.Instance.p_block_name_list.Count >= 
                fcSingleton<fcDataManager>.Instance._other_data._max_block_user_name )
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_User_Block_Max");
                return;
            }

            // The name is stored and saved before the friend check. If a friend entry has this
            // name, a delete-buddy request is sent with its player number. The popup stays open
            // after blocking.
            fcSingleton<fcUserConfig>.Instance.p_block_name_list.Add(_player_name);

            fcSingleton<fcUserConfig>.Instance.SaveBlockName();
            if (fcSingleton<fcPlayerInfo>.Instance.p_game_friend_list.ContainsKey(_player_name))
            {
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_DeleteBuddyReq(
                    fcSingleton<fcPlayerInfo>.Instance.p_game_friend_list[_player_name].player_no);
            }

            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_User_Block_Complete");
        }
        else if (strName == _touch_collider)
        {
            // A tap outside the buttons, on the touch collider, only closes the popup.
            Show(false);
        }


    }

    void LoadPrefab(String PrefabName)
    {
        // Creation is skipped when the held prefab already has this name.
        if ((_prefab != null) && (PrefabName == _prefab.name))
        {
            return;
        }

        _prefab = fcSingleton<fcUIManager>.Instance.CreateUI(base.gameObject.transform, PrefabName);
        _prefab.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Lays out num buttons. With num 4 the name label goes to -116+3*40=4, the background to
    /// 226+3*80=466 and the first button to -210+120=-90, giving buttons at -90, -170, -250 and
    /// -330 with the fifth hidden. With num 5 the values are 44, 546 and -50 down to -370.
    /// </summary>
    void SetButtonPosition(int num)
    {

        GameObject NickNameLabel = fcGameObject.FindChild(base.gameObject, "NickName_Label");
        NickNameLabel.transform.localPosition = new Vector3(NickNameLabel.transform.localPosition.x, _start_point_title + (num - 1) * 40,
                                                           NickNameLabel.transform.localPosition.z);

        UISprite background = null;
        fcGameObject.FindComponent<UISprite>(base.gameObject, "UIG_Player_Popup_Button", ref background);
        // If the background sprite is not found, only the buttons and label move.
        if (background != null)
        {
            background.height = _size_back + (num - 1) * _size_gap;
        }

        float point = _start_point_btn + (num - 1) * 40;
        for (int i = 0; i < _btn_list.Count; i++)
        {
            if (i < num)
            {
                _btn_list[i].SetActive(true);
                _btn_list[i].transform.localPosition = new Vector3(_btn_list[i].transform.localPosition.x, 
                                                                   point - i * _size_gap,
                                                                   _btn_list[i].transform.localPosition.z);                                                       
            }
            else
            {
                _btn_list[i].SetActive(false);
            }
        }

    }

    public void SetData(String name, ulong player_no)
    {
        _player_name = name;
        _player_no = player_no;


        // The party-invite button is added only when the player masters a raid or deathmatch party
        // or hosts a training zone.
        if ( IsPartyMission() || IsTrainingZone() )
        {
            SetButtonPosition(5);

            _btn_Info = "Popup_Btn_1";
            _btn_whisper = "Popup_Btn_2";
            _btn_req_friend = "Popup_Btn_3";
            _btn_req_party = "Popup_Btn_4";
            _btn_block = "Popup_Btn_5";

            fcUIEventButton.EventClick(base.gameObject, _btn_Info, fcE_SOUND_TYPE.Button);
            fcUIEventButton.EventClick(base.gameObject, _btn_req_friend, fcE_SOUND_TYPE.Button);
            fcUIEventButton.EventClick(base.gameObject, _btn_whisper, fcE_SOUND_TYPE.Button);
            fcUIEventButton.EventClick(base.gameObject, _btn_req_party, fcE_SOUND_TYPE.Button);
            fcUIEventButton.EventClick(base.gameObject, _btn_block, fcE_SOUND_TYPE.Button);

            fcSingleton<fcUIManager>.Instance.SetSprite(base.gameObject, _btn_Info, "BTN_Sub_Normal01");
            fcSingleton<fcUIManager>.Instance.SetSprite(base.gameObject, _btn_req_friend, "BTN_Sub_Normal01");
            fcSingleton<fcUIManager>.Instance.SetSprite(base.gameObject, _btn_whisper, "BTN_Sub_Normal01");
            fcSingleton<fcUIManager>.Instance.SetSprite(base.gameObject, _btn_req_party, "BTN_Sub_Normal01");
            fcSingleton<fcUIManager>.Instance.SetSprite(base.gameObject, _btn_block, "BTN_Sub_Normal02");
        }
        else
        {
            SetButtonPosition(4);

            _btn_Info = "Popup_Btn_1";
            _btn_whisper = "Popup_Btn_2";
            _btn_req_friend = "Popup_Btn_3";
            _btn_block = "Popup_Btn_4";
            _btn_req_party = String.Empty;

            fcUIEventButton.EventClick(base.gameObject, _btn_Info, fcE_SOUND_TYPE.Button);
            fcUIEventButton.EventClick(base.gameObject, _btn_req_friend, fcE_SOUND_TYPE.Button);
            fcUIEventButton.EventClick(base.gameObject, _btn_whisper, fcE_SOUND_TYPE.Button);
            fcUIEventButton.EventClick(base.gameObject, _btn_block, fcE_SOUND_TYPE.Button);

            fcSingleton<fcUIManager>.Instance.SetSprite(base.gameObject, _btn_Info, "BTN_Sub_Normal01");
            fcSingleton<fcUIManager>.Instance.SetSprite(base.gameObject, _btn_req_friend, "BTN_Sub_Normal01");
            fcSingleton<fcUIManager>.Instance.SetSprite(base.gameObject, _btn_whisper, "BTN_Sub_Normal01");
            fcSingleton<fcUIManager>.Instance.SetSprite(base.gameObject, _btn_block, "BTN_Sub_Normal02");
        }

        // The tween is assigned only here and Show uses it, so Show works only after SetData has
        // run once.
        _ts = fcGameObject.FindComponent<fcUITween>(base.gameObject, "button", ref _ts, true);

        Show(true);

        ResetUILabel();
    }



    #region UI Settings
    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(base.gameObject, _btn_Info, "GT_OtherPlayer_Info");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(base.gameObject, _btn_req_friend, "GT_Friend_FriendRequest");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(base.gameObject, _btn_whisper, "GT_Chat_Tap_Whisper");
        // The invite label is written only in the same condition that gave the five-button layout.
        if (IsPartyMission() || IsTrainingZone())
        {
            fcSingleton<fcUIManager>.Instance.SetUILabelButton(base.gameObject, _btn_req_party, "GT_Party_Invite");
        }
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(base.gameObject, _btn_block, "GT_User_Block");
        fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "NickName_Label", _player_name, false);
    }
    #endregion


    #region show / hide
    /// <summary>
    /// ui Show/Hide
    /// </summary>
    /// <param name="is_show"></param>
    public void Show(bool is_show)
    {
        if (is_show)
        {
            base.gameObject.SetActive(true);
            _ts.Forward();
        }
        else
        {
            // The object stays active until the reverse tween completes, then deactivates itself.
            _ts.Reverse(() =>
            {
                base.gameObject.SetActive(false);
            });
        }
    }
    #endregion

    #region 파티 초대


    bool IsPartyMission()
    {
        // True only when the player's party info, its player info and the party mission all exist,
        // the player is party master, and the mission is Raid or DeathMatch.
        if (((fcSingleton<fcPartyManager>.Instance.p_party_info.p_my_party_info) != null)
            && (fcSingleton<fcPartyManager>.Instance.p_party_info.p_my_party_info.player_info != null)
            && (fcSingleton<fcPartyManager>.Instance.p_party_info._mission != null))
        {
            if (!fcSingleton<fcPartyManager>.Instance.p_party_info.p_my_party_info.player_info.is_master)
            {
                return false;
            }
            if (fcSingleton<fcPartyManager>.Instance.p_party_info._mission._mission_type == fcE_MISSION_TYPE.Raid 
                || fcSingleton<fcPartyManager>.Instance.p_party_info._mission._mission_type == fcE_MISSION_TYPE.DeathMatch)
            {
                return true;
            }
        }
        return false;
    }

    bool IsTrainingZone()
    {
        if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data == null)
        {
            return false;
        }

        bool is_host = false;

        // The host flag is read only for TrainingZone missions. Any other mission gives false.
        if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.TrainingZone)
        {
            is_host = fcSingleton<fcTrainingzoneManager>.Instance.p_is_host;
        }

        return is_host;
    }




    void SendInvite()
    {
        if (_player_name.Length <= 0)
        {
            return;
        }

        // When both conditions hold, the training-zone invite wins over the raid-party invite.
        if (IsTrainingZone())
        {
            //트레이닝 존
            if (_player_name == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Raid_System_Message_15");
                return;
            }

            // A player whose character is already present in the battle cannot be invited again.
            fcCharacter character = fcSingleton<fcBattleManager>.Instance.GetCharacter(_player_name);
            if (character != null)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_TrainingZone_Error_Exist");
                return;
            }

            // Sends a training invitation to the named player, carrying the player's own number as
            // a long.
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_UnicastScalarReq(
                _player_name, fcE_COMMUNITY_CAST_TYPE.CAST_TRAINING_INVITATION, (long)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no);
        }
        else
        {
            //레이드 파티
            fcDataInfoMission select_mission_data = fcSingleton<fcPartyManager>.Instance.p_party_info._mission;

            // The stamina check applies only to Raid missions. DeathMatch parties skip to the
            // connection check.
            if (select_mission_data._mission_type == fcE_MISSION_TYPE.Raid && fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.Raid] < select_mission_data.p_stamina_value)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Start_Mission_Error_1");
                return;
            }
            if (!fcSingleton<fcNetManager>.Instance._net_client_chat.p_IsConnected)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_NotCommunityServer");
                return;
            }
            if (fcSingleton<fcPartyManager>.Instance.p_party_info.GetIsPlaying())
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Raid_System_Message_14"));
                return;
            }

            // The invite is sent, and confirmed, only when the raid UI exists. Otherwise nothing
            // is sent and no message appears.
            if (fcSingleton<fcUIManager>.Instance.p_raid_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Party_Request_Complete");
                fcSingleton<fcUIManager>.Instance.p_raid_ui.SendIvite(_player_name);
            }
        }
    }
    #endregion
}
