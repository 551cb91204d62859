/*
 * Game-friend part: the friend list with three sort buttons, a friend-point reward window and one
 * button that either collects or sends help for everyone. ChangePart requests the buddy list from
 * the server and shows the loading screen. UpdateUILabel and SetAllPointBtn refresh the labels and
 * the bulk button from player data, and the _is_receive flag that SetAllPointBtn sets decides
 * which packet the bulk button sends. ClosePart and OnBack close the reward window when it is
 * open.
 */
using System;
using UnityEngine;

public class fcUIM_Friend_GameFriend : fcUIPart
{
    #region 컴포넌트 네임
    private const string _btn_reward = "Btn_Reward";//프친포인트 사용
    private const string _btn_go_recommend = "Btn_GoRecommendTab";//후보리스트로
    private const string _btn_all_point = "Btn_AllPoint";//일괄보상
    private const string _btn_noraml = "Btn_Noraml";//일반정렬
    private const string _btn_level = "Btn_Level";//렙 정렬
    private const string _btn_logintime = "Btn_LoginTime";//로그인 정렬
    #endregion

    #region 변수
    /// <summary>
    /// Created anew on each reward click, under this part's transform.
    /// </summary>
    private fcUIM_Friend_RewardWindow _reward;
    public fcUIM_Friend_RewardWindow p_reward { get { return _reward; } set { _reward = value; } }
    
    private fcUIM_Friend_GameFriendScrollView _gamefriend_scrollview;// 게임 친구 스크롤뷰
    public fcUIM_Friend_GameFriendScrollView p_gamefriend_scrollview { get { return _gamefriend_scrollview; } set { _gamefriend_scrollview = value; } }

    /// <summary>
    /// Kept so SetAllPointBtn can hide the bulk button when it has nothing to do.
    /// </summary>
    private GameObject _go_all_point;
    /// <summary>
    /// Only SetAllPointBtn changes it, so until that runs the bulk button takes the send path.
    /// </summary>
    private bool _is_receive = false;

    /// <summary>
    /// Set from outside and only closed in ClosePart.
    /// </summary>
    private fcUIM_Friend_Popup _select_popup;
    public fcUIM_Friend_Popup p_select_popup { set { _select_popup = value; } }

    //일괄 보상 true, 일괄 샌드 false
    #endregion

    #region 기본
    void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _btn_reward);
        fcUIEventButton.EventClick(gameObject, _btn_go_recommend);
        _go_all_point = fcUIEventButton.EventClick(gameObject, _btn_all_point);
        fcUIEventButton.EventClick(gameObject, _btn_noraml);
        fcUIEventButton.EventClick(gameObject, _btn_level);
        fcUIEventButton.EventClick(gameObject, _btn_logintime);
        
        fcGameObject.FindComponent<fcUIM_Friend_GameFriendScrollView>(gameObject, "GameFriend_ScrollView", ref _gamefriend_scrollview); //ScrollView

        ResetUILabel();
    }

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_reward, "GT_Friend_UseFriendPoint");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_all_point, "GT_AllReceive");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_noraml, "GT_Sort_Normal"); 
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_level, "GT_Sort_Level"); 
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_logintime, "GT_Sort_LoginTime"); 
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Info_Label", "GT_Friend_ListCount");

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Reward_Label", "GT_Friend_FriendPoint");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "GoRecommend_Label", "GT_Friend_NotList");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_go_recommend, "GT_Friend_RecommendList");
    }

    public override void ChangePart()
    {
        fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_BuddyListReq();
        // Shows the loading screen right after the list request, with 5.0f as its third argument.
        fcSingleton<fcUIManager>.Instance.p_loading.Show(true,false, 5.0f);
    }

    public override void ClosePart()
    {
        // The reward window is closed only while it is active; the popup is closed whenever it is
        // set.
        if (_reward != null && _reward.gameObject.activeSelf)
            _reward.Close();

        if (_select_popup != null)
            _select_popup.Close();
    }
    #endregion

    #region 백키
    public override bool OnBack()
    {
        // Back first closes an open reward window and returns true; otherwise it returns false and
        // this part does not handle back.
        if (_reward != null && _reward.gameObject.activeSelf)
        {
            _reward.Close();
            return true;
        }

        return false;
    }

    #endregion

    /// <summary>
    /// The three sort buttons each rebuild the whole list through AddItemList with their sort type.
    /// </summary>
    private void Event_Click(string strName)
    {
        #region 정보
        if (strName == _btn_reward)
        {
            // While MatchGameMode is on, the reward window does not open and a message is shown.
            if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.MatchGameMode) == true)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Public_Contents_2");
                return;
            }
            // Each click creates another window and overwrites _reward.
            _reward = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Friend_RewardWindow>(gameObject.transform, "UIM_Friend_RewardWindow");
            _reward.SetData();
        }
        else if (strName == _btn_go_recommend)
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Friend, (int)fcE_UI_PART.Notify);
        else if (strName == _btn_all_point)
        {
            // In receive mode it sends one bulk receive request; otherwise it sends a help request
            // with 0.
            if (_is_receive)
            {
                // Adds _friend_help_point once for each friend with can_get_stamina above zero;
                // e.g. three such friends at 10 points give 30, sent with the request.
                int iPoint = 0;

                //일괄 보상받기
                foreach (BuddyInfo item in fcSingleton<fcPlayerInfo>.Instance.p_game_friend_list.Values)
                {
                    if (item.can_get_stamina > 0)
                        iPoint += fcSingleton<fcDataManager>.Instance._other_data._friend_help_point;
                }

                fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_ReceiveBuddyHelpReq(0, iPoint, true); //전체는 0으로 체크
            }
            else
            {
                //일괄 도움주기
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_HelpBuddyReq(0);
            }
        }

        #endregion

        #region 정렬

        //일반 정렬
        else if (strName == _btn_noraml)
            _gamefriend_scrollview.AddItemList(fcE_SORT_TYPE.Normal);
        //레벨 정렬
        else if (strName == _btn_level)
            _gamefriend_scrollview.AddItemList(fcE_SORT_TYPE.Level);
        //로그인 시간
        else if (strName == _btn_logintime)
            _gamefriend_scrollview.AddItemList(fcE_SORT_TYPE.LoginTime);
        #endregion
    }



    public void UpdateUILabel()
    {
        // Shows the game friend count against _friend_maximum, e.g. "label 12 / 50".
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Info_Label", fcSingleton<fcGameText>.Instance.GetText("GT_Friend_ListCount") + " " + fcSingleton<fcPlayerInfo>.Instance.p_game_friend_list.Count + " / " + fcSingleton<fcDataManager>.Instance._other_data._friend_maximum);
        string point = fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.BuddyPoint));
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Reward_Label", fcSingleton<fcGameText>.Instance.GetText("GT_Friend_FriendPoint") + " " + point + " / " + fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcDataManager>.Instance._other_data._max_friend_point));

        // The recommend window shows only when the player has no game friends; the child is looked
        // up again on each call.
        if (fcSingleton<fcPlayerInfo>.Instance.p_game_friend_list.Count <= 0)
            fcGameObject.FindChild(gameObject, "RecommendWindow").SetActive(true);
        else
            fcGameObject.FindChild(gameObject, "RecommendWindow").SetActive(false);
    }

    public void SetAllPointBtn()
    {
        // The button starts visible in send mode; receiving wins over sending, and when neither is
        // possible the button is hidden.
        _go_all_point.SetActive(true);
        _is_receive = false;
        //전체 보상 버튼 변경
        if (_gamefriend_scrollview.CheckReceive())
        {
            fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_all_point, "GT_AllReceive");
            _is_receive = true;
        }
        else if (_gamefriend_scrollview.CheckSend())
        {
            fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_all_point, "GT_AllSend");
        }
        else
            _go_all_point.SetActive(false);
    }

    public void OnClick_Gameble()
    {
        // Takes the same path as the reward button, MatchGameMode check included.
        Event_Click(_btn_reward);
    }
}
