/*
 * Applies friend-list replies from the server to fcPlayerInfo's friend dictionaries and refreshes
 * the friend screens when they are showing. List replies arrive in pages: a start flag clears the
 * stored list, each page merges buddy_count entries, and an end flag triggers the UI refresh. On
 * the friend screen, the end of the friend list requests the received list, and the end of the
 * received list requests the sent-request list, so one refresh walks all three lists in that
 * order. Friend add and delete replies store their result in SetData and show the outcome in
 * Update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TitanBM;

/// <summary>
/// 친구 목록
/// </summary>
public class fcGM_Net_Packet_BuddyListAck : fcGameMessage
{
    public fcGM_Net_Packet_BuddyListAck()
    {
    }

    /// <summary>
    /// Friends are keyed by player number; an entry already present is removed and added again, so
    /// a later page overwrites it instead of adding a second copy.
    /// </summary>
    public override void SetData(byte[] pData)
    {
        fcPacket_BuddyListAck _kPacket = new();
        _kPacket.ByteToPacket(pData);

        if (_kPacket.start == true)
            fcPlayerInfo.Instance.p_friend_info._friend_list.Clear();

        for (int i = 0; i < _kPacket.buddy_count; ++i)
        {
            if (fcPlayerInfo.Instance.p_friend_info._friend_list.ContainsKey(_kPacket.buddy_data[i].player_no))
                fcPlayerInfo.Instance.p_friend_info._friend_list.Remove(_kPacket.buddy_data[i].player_no);

            fcPlayerInfo.Instance.p_friend_info._friend_list.Add(_kPacket.buddy_data[i].player_no, _kPacket.buddy_data[i]);
        }

        if (_kPacket.end == true)
        {
            // 친구관리에서 사용하는  패킷이면
            if (fcGameManager.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Friend)
            {
                // p_game_friend_list is rebuilt from scratch, keyed by converted name; if two
                // friends convert to the same name, only the last one seen is kept.
                fcPlayerInfo.Instance.p_game_friend_list.Clear();
                foreach (var _iter in fcPlayerInfo.Instance.p_friend_info._friend_list.Values)
                {
                    string sname = fcNetManager.ConvertString(_iter.name);
                    if (fcPlayerInfo.Instance.p_game_friend_list.ContainsKey(sname))
                        fcPlayerInfo.Instance.p_game_friend_list.Remove(sname);

                    fcPlayerInfo.Instance.p_game_friend_list.Add(sname, _iter);
                }

                fcUIManager.Instance.p_friend_ui.p_part_gamefriend.p_gamefriend_scrollview.AddItemList(fcE_SORT_TYPE.Normal, true);

                // Starts the chain that fetches the received-requests list next.
                fcNetManager.Instance.m_packetHandler_Community.Packet_GetBuddyReceiveListReq();
            }

            // Runs on every final page, whatever screen is open: any game friend's name found in
            // the block list is removed, and the block list is saved after each removal. Outside
            // the friend screen, this reads p_game_friend_list as it stood before this reply.
            foreach (var _iter in fcPlayerInfo.Instance.p_game_friend_list.Values)
            {
                string _sname = fcNetManager.ConvertString(_iter.name);
                if (fcUserConfig.Instance.p_block_name_list.Contains(_sname) == true)
                {
                    fcUserConfig.Instance.p_block_name_list.Remove(_sname);
                    fcUserConfig.Instance.SaveBlockName();
                }
            }
        }
    }

    public override bool Update()
    {
        return false;
    }
}

/// <summary>
/// 게임 친구 요청
/// </summary>
public class fcGM_Net_Packet_RequestBuddyAck : fcGameMessage
{
    private int _result;
    /// <summary>
    /// Replaced by the packet's buddy_name in SetData; Update converts it with ConvertString for
    /// display.
    /// </summary>
    private char[] _name = new char[13];

    public fcGM_Net_Packet_RequestBuddyAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RequestBuddyAck _kPacket = new();
        _kPacket.ByteToPacket(pData);

        _result = _kPacket.result;
        _name = _kPacket.buddy_name;
    }

    /// <summary>
    /// Result 0 is success; 1 through 8 select a numbered error text, so result 3 looks up
    /// GT_Friend_Request_Error_3; any other value, including negatives and 9 or more, gets the
    /// default error.
    /// </summary>
    public override bool Update()
    {
        if (_result == 0)
        {
            // 성공
            string _sname = fcNetManager.ConvertString(_name);

            if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Friend)
            {
                if (fcUIManager.Instance.m_iCurPart == (int)fcE_UI_PART.Notify &&
                    fcUIManager.Instance.p_friend_ui.p_part_notify.p_now_subTab == fcE_Friend_SubPart.Tab_RecommendFriend)
                {
                    // Only the recommended-friends tab of the notify part is told about the sent
                    // request.
                    fcUIManager.Instance.p_friend_ui.p_part_notify.p_recommend_scrollview.RequestFriend(_sname);
                }
            }

            // The message is the friend's name followed directly by the request text, with no
            // separator added here.
            string _smsg = _sname;
            _smsg += fcGameText.Instance.GetText("GT_Friend_RequestContents", true);
            fcUIManager.Instance.p_message_box.ShowMessage(_smsg, fcE_MESSAGE_BOX_TYPE.OK);
        }
        else if (_result > 0 && _result < 9)
        {
            // 에러메세지
            fcUIManager.Instance.p_message_box.ShowMessage(fcGameText.Instance.GetText("GT_Friend_Request_Error_" + _result, true), fcE_MESSAGE_BOX_TYPE.OK);
        }
        else
        {
            // 모르는 경우
            fcUIManager.Instance.p_message_box.ShowMessage(fcGameText.Instance.GetText("GT_Friend_Request_Error_Default", true), fcE_MESSAGE_BOX_TYPE.OK);
        }
        return false;
    }

}

/// <summary>
/// 게임 친구 삭제
/// </summary>
public class fcGM_Net_Packet_DeleteBuddyAck : fcGameMessage
{
    private int _result;
    private ulong _player_no = 0L;

    public fcGM_Net_Packet_DeleteBuddyAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_DeleteBuddyAck _kPacket = new();
        _kPacket.ByteToPacket(pData);

        _result = _kPacket.result;
        _player_no = _kPacket.buddy_player_no;
    }

    /// <summary>
    /// On success, the friend is removed from the visible scroll view if the friend UI is active,
    /// and from p_game_friend_list otherwise; result 1 and all other values show error boxes.
    /// </summary>
    public override bool Update()
    {
        if (_result == 0)
        {
            if (fcUIManager.Instance.p_friend_ui.gameObject.activeSelf == true)
            {
                fcUIManager.Instance.p_friend_ui.p_part_gamefriend.p_gamefriend_scrollview.DeleteItem(_player_no);
            }
            else
            {
                string _sname = string.Empty;
                // p_game_friend_list is keyed by name, so the values are scanned for the player
                // number and the first match's name becomes the key to remove.
                foreach (var _iter in fcPlayerInfo.Instance.p_game_friend_list.Values)
                {
                    if (_iter.player_no == _player_no)
                    {
                        _sname = fcNetManager.ConvertString(_iter.name);
                        break;
                    }
                }

                if (string.IsNullOrEmpty(_sname) == false)
                    fcPlayerInfo.Instance.p_game_friend_list.Remove(_sname);
            }
        }
        else if (_result == 1)
        {
            // 실패
            fcUIManager.Instance.p_message_box.ShowMessage(fcGameText.Instance.GetText("GT_Friend_Delete_Error_1", true), fcE_MESSAGE_BOX_TYPE.OK);
        }
        else
        {
            fcUIManager.Instance.p_message_box.ShowMessage(fcGameText.Instance.GetText("GT_Friend_Delete_Error_Default", true), fcE_MESSAGE_BOX_TYPE.OK);
        }
        return false;
    }
}

/// <summary>
/// 게임 친구 요청 리스트
/// </summary>
public class fcGM_Net_Packet_GetBuddyRequestListAck : fcGameMessage
{
    public fcGM_Net_Packet_GetBuddyRequestListAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_GetBuddyRequestListAck _kPacket = new();
        _kPacket.ByteToPacket(pData);

        if (_kPacket.start == true)
            fcPlayerInfo.Instance.p_request_friend_list.Clear();

        // Sent requests are keyed by converted name, and the first entry seen for a name is kept,
        // unlike the friend list, which overwrites.
        for (int i = 0; i < _kPacket.buddy_count; ++i)
        {
            string _skey = fcNetManager.ConvertString(_kPacket.buddy_data[i].name);
            if (fcPlayerInfo.Instance.p_request_friend_list.ContainsKey(_skey) == false)
                fcPlayerInfo.Instance.p_request_friend_list.Add(_skey, _kPacket.buddy_data[i]);
        }

        if (_kPacket.end == true)
        {
            if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Friend
                && fcUIManager.Instance.m_iCurPart == (int)fcE_UI_PART.Notify
                && fcUIManager.Instance.p_friend_ui.p_part_notify.p_now_subTab == fcE_Friend_SubPart.Tab_RequestList)
            {
                fcUIManager.Instance.p_friend_ui.p_part_notify.p_request_scrollview.AddItemList();
            }
        }
    }

    public override bool Update()
    {
        return false;
    }
}

/// <summary>
/// 게임 친구 신청 리스트
/// </summary>
public class fcGM_Net_Packet_GetBuddyReceiveListAck : fcGameMessage
{
    public fcGM_Net_Packet_GetBuddyReceiveListAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_GetBuddyReceiveListAck _kPacket = new();
        _kPacket.ByteToPacket(pData);

        if (_kPacket.start == true)
            fcPlayerInfo.Instance.p_friend_info._receive_friend_list.Clear();

        // Received requests follow the same first-entry-wins rule by converted name.
        for (int i = 0; i < _kPacket.buddy_count; ++i)
        {
            string _skey = fcNetManager.ConvertString(_kPacket.buddy_data[i].name);

            if (fcPlayerInfo.Instance.p_friend_info._receive_friend_list.ContainsKey(_skey) == false)
                fcPlayerInfo.Instance.p_friend_info._receive_friend_list.Add(_skey, _kPacket.buddy_data[i]);
        }

        if (_kPacket.end == true)
        {
            // On the main UI only FriendCheck runs; on the friend UI the sent-request list is
            // requested next.
            if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main)
            {
                fcUIManager.Instance.p_main_ui.FriendCheck();
            }
            else if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Friend)
            {
                // 요청 리스트로 갱신
                fcNetManager.Instance.m_packetHandler_Community.Packet_GetBuddyRequestListReq();
            }
        }
    }

    public override bool Update()
    {
        return false;
    }
}
