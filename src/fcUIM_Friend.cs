/*
 * Friend screen scene that hosts three parts, for game friends, received requests and the block
 * list, and switches between them through the UI manager. Awake registers each part with FindPart
 * under its fcE_UI_PART index, wires the tab and Facebook clicks, and finds the two new-badges and
 * the tab selection images. Tab clicks call ChangeScene with a part index; _ChangeScene, the
 * override that receives it, highlights the tab, records _now_type and refreshes both badges. A
 * static RequestFriend checks the request limit and duplicates before sending a friend request.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;

public class fcUIM_Friend : fcUIScene
{
    /// <summary>
    /// These tab names equal the fcE_UI_PART names because _SelectButton matches ePart.ToString()
    /// against the parent name of each selection image.
    /// </summary>
    private const string _tab_game_friend = "GameFriend";
    private const string _tab_notify = "Notify";
    private const string _tap_block = "FriendBlock";
    private const string _btn_facebook = "Btn_Facebook";

    private GameObject _go_new_notify;
    public GameObject p_go_new_notify { get { return _go_new_notify; } set { _go_new_notify = value; } }
    private GameObject _go_new_send;
    public GameObject p_go_new_send { get { return _go_new_send; } set { _go_new_send = value; } }
    
    private fcUIM_Friend_GameFriend _part_gamefriend;
    public fcUIM_Friend_GameFriend p_part_gamefriend { get { return _part_gamefriend; } set { _part_gamefriend = value; } }
    private fcUIM_Friend_Notify _part_notify;
    public fcUIM_Friend_Notify p_part_notify { get { return _part_notify; } set { _part_notify = value; } }
    private fcUIM_Friend_Block _part_block;
    public fcUIM_Friend_Block p_part_block { get { return _part_block; } set { _part_block = value; } }

    /// <summary>
    /// Used to ignore clicks on the tab that is already open.
    /// </summary>
    private fcE_UI_PART _now_type = fcE_UI_PART.GameFriend;//기본타입
    /// <summary>
    /// Filled in Awake with every child named "Sel"; each sits under a tab object.
    /// </summary>
    private List<GameObject> _select = new List<GameObject>();//버튼선택 이미지

    #region 기본

    void Awake()
    {
        _part_gamefriend = FindPart<fcUIM_Friend_GameFriend>((int)fcE_UI_PART.GameFriend, "Friend_GameFriend");
        _part_notify = FindPart<fcUIM_Friend_Notify>((int)fcE_UI_PART.Notify, "Friend_Notify");
        _part_block = FindPart<fcUIM_Friend_Block>((int)fcE_UI_PART.FriendBlock, "Friend_FriendBlock");


        fcUIEventButton.EventClick(gameObject, _tab_game_friend);
        fcUIEventButton.EventClick(gameObject, _btn_facebook);
        fcUIEventButton.EventClick(gameObject, _tab_notify);
        fcUIEventButton.EventClick(gameObject, _tap_block);
        _go_new_notify = fcGameObject.FindChild(gameObject, "NewNotify");
        _go_new_send = fcGameObject.FindChild(gameObject, "NewSend");

        // The selection images must exist before _ChangeScene calls _SelectButton.
        fcGameObject.FindChilds(gameObject, "Sel", ref _select);

        ResetUILabel();
    }

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _tab_game_friend, "GT_Friend_GameFriend");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _tab_notify, "GT_Friend_Request");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _tap_block, "GT_User_Block_List");
    }


    #endregion

    #region 컨텐츠 전환

    public override void _ChangeScene(int iPartType)
    {
        // The int comes from ChangeScene and must be a fcE_UI_PART value for the tab match to
        // work.
        fcE_UI_PART ePart = (fcE_UI_PART)iPartType;

        //특정 파트 오픈
        _SelectButton(ePart.ToString());

        // After the part is recorded, the request badge is shown only while the received request
        // list has at least one entry.
        _now_type = ePart;

        //new 표시 체크
        if (fcSingleton<fcPlayerInfo>.Instance.p_friend_info._receive_friend_list.Count > 0)
            _go_new_notify.SetActive(true);
        else
            _go_new_notify.SetActive(false);

        // The send badge is refreshed every time a part opens.
        FriendSendPoint();
    }


    public override void _CloseScene()
    {
    }

    #endregion

    #region OnClick
    private void Event_Click(string strName)
    {
        if (strName == _tab_game_friend)
        {
            // Clicking the current tab does nothing, so the part is not reloaded.
            if (_now_type != fcE_UI_PART.GameFriend)
                fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Friend, (int)fcE_UI_PART.GameFriend);
        }
        else if (strName == _btn_facebook)
        {
            // A player not logged in to Facebook goes through the login flow; one who is logged in
            // gets the friend selector.
            if (FB.IsLoggedIn == false)
            {
                fcFacebook.p_facebook.Login_Friend();
            }
            else
            {
                fcFacebook.p_facebook.AppRequest_FriendSelector();
            }
        }
        else if (strName == _tab_notify)
        {
            if (_now_type != fcE_UI_PART.Notify)
            {
                // The request badge is hidden right away; _ChangeScene then sets it again from the
                // received request count.
                _go_new_notify.SetActive(false);
                fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Friend, (int)fcE_UI_PART.Notify);
            }
        }
        else if (strName == _tap_block)
        {
            if (_now_type != fcE_UI_PART.FriendBlock)
                fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Friend, (int)fcE_UI_PART.FriendBlock);
        }
    }

    private void _SelectButton(string TabName)
    {
        foreach (GameObject item in _select)
        {
            // Only images whose parent is named TabName become active; e.g. for "Notify" only the
            // Sel under the Notify tab shows.
            item.SetActive(item.transform.parent.name == TabName ? true : false);
        }
    }
    #endregion

    #region HELP

    /// <summary>
    /// 도움을 보낼 수 있는 친구가 있는지 체크
    /// </summary>
    public void FriendSendPoint()
    {
        // The first friend with help_remain_sec at or below zero shows the send badge and ends the
        // loop; if no friend qualifies, or the list is empty, the badge is hidden. E.g. timers 30
        // and 0: the second friend turns the badge on.
        foreach (BuddyInfo item in fcSingleton<fcPlayerInfo>.Instance.p_friend_info._friend_list.Values)
        {
            if (item.help_remain_sec > 0)
                continue;

            _go_new_send.SetActive(true);
            return;
        }
        _go_new_send.SetActive(false);
    }

    #endregion

    #region 뒤로가기

    public override bool OnBack()
    {
        // Back from this scene always changes to the main scene with part 0.
        fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main, 0);
        return true;
    }

    /// <summary>
    /// The limit check runs first: with a maximum of 20 and 20 pending requests, error 4 shows and
    /// no packet is sent. A name already in the request list shows error 8; this method never adds
    /// to that list.
    /// </summary>
    public static void RequestFriend(string name)
    {
        if (fcSingleton<fcPlayerInfo>.Instance.p_request_friend_list.Count >= fcSingleton<fcDataManager>.Instance._other_data._friend_request_maximum)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Friend_Request_Error_4"));
            return;
        }
        if (!fcSingleton<fcPlayerInfo>.Instance.p_request_friend_list.ContainsKey(name))
        {
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_RequestBuddyReq(name);
        }
        else
           fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Friend_Request_Error_8"));
    }

    #endregion
}
