/*
 * Drives one friend-request row, which both the sent-request list and the received-request list
 * use. Awake hides the Reject, Accept and Cancel buttons, registers them for clicks and sets their
 * localized captions. SetData then stores the BuddyInfo and turns on the Cancel button for a sent
 * request, or Accept and Reject for a received one. Event_Click sends the matching community
 * packet with the stored player number, so SetData must run before any click. The list views read
 * p_item_data to find a row by player number when it is deleted.
 */
using UnityEngine;
//========================================
/// <summary> 친구 아이템 	</summary>
//----------------------------------------
public class fcUIM_Friend_Request_Item : MonoBehaviour
{
    /// <summary>
    /// These child object names locate the buttons, and Event_Click compares the name it receives
    /// against them.
    /// </summary>
    private const string _btn_rejection = "Btn_Rejection";
    private const string _btn_accept = "Btn_Accept";
    private const string _btn_cancel = "Btn_Cancel";

    /// <summary>
    /// Set by SetData and read by the list views' DeleteItem to match rows by player_no.
    /// </summary>
    private BuddyInfo _item_data;
    public BuddyInfo p_item_data
    {
        get { return _item_data; }
        set { _item_data = value; }
    }

    //========================================
    /// <summary> 초기화 </summary>
    //----------------------------------------
    void Awake()
    {
        // All buttons start hidden, so SetData only has to turn on the ones for its mode.
        fcGameObject.FindChild( gameObject , _btn_rejection ).SetActive( false );
        fcGameObject.FindChild( gameObject , _btn_accept ).SetActive( false );
        fcGameObject.FindChild( gameObject , _btn_cancel ).SetActive( false );

        fcUIEventButton.EventClick( gameObject, _btn_rejection , fcE_SOUND_TYPE.Button ); 
        fcUIEventButton.EventClick( gameObject, _btn_accept , fcE_SOUND_TYPE.Button ); 
        fcUIEventButton.EventClick( gameObject, _btn_cancel , fcE_SOUND_TYPE.Button );

        fcSingleton< fcUIManager >.Instance.SetUILabelButton( gameObject , _btn_rejection , "GT_Rejection" , true );
        fcSingleton< fcUIManager >.Instance.SetUILabelButton( gameObject , _btn_accept , "GT_Accept" , true );
        fcSingleton< fcUIManager >.Instance.SetUILabelButton( gameObject , _btn_cancel , "GT_ITEM_CANCEL" , true );
    }

    //========================================
    /// <summary> 오브젝트 클릭 </summary>
    //----------------------------------------
    void Event_Click( string strName )
    {
        // Each button sends one request packet for this row's player. The row itself is not
        // removed here.
        if( strName == _btn_rejection )
        {
            fcSingleton< fcNetManager >.Instance.m_packetHandler_Community.Packet_RefuseBuddyReq( _item_data.player_no );
        }
        else if( strName == _btn_accept )
        {
            fcSingleton< fcNetManager >.Instance.m_packetHandler_Community.Packet_AcceptBuddyReq( _item_data.player_no );
        }
        else if( strName == _btn_cancel )
        {
            fcSingleton< fcNetManager >.Instance.m_packetHandler_Community.Packet_CancelBuddyRequestReq( _item_data.player_no );
        }
    }

    //========================================
    /// <summary> 데이터 겟팅 </summary>
    //----------------------------------------
    public void SetData( BuddyInfo data , bool receive )
    {
        _item_data = data;

        // A false receive flag means a request this player sent: the label shows the name followed
        // by the request text.
        if( receive == false )
        {
            // fcGameText is a shared text buffer, so it is reset before appending to avoid
            // carrying over earlier text.
            fcGameText.Reset();
            fcGameText.Append( fcNetManager.ConvertString( _item_data.name ) );
            fcGameText.Append( fcSingleton< fcGameText >.Instance.GetText( "GT_Friend_RequestContents" , true ) );
            fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject , "Contents_Label" , fcGameText.p_temp_text , false );
            fcGameObject.FindChild( gameObject , _btn_cancel ).SetActive( true );
        }
        else
        {
            _SetLabel();
            fcGameObject.FindChild( gameObject , _btn_rejection ).SetActive( true );
            fcGameObject.FindChild( gameObject , _btn_accept ).SetActive( true );
        }
    }

    //========================================
    /// <summary> 라벨 셋팅 </summary>
    //----------------------------------------
    void _SetLabel()
    {
        fcGameText.Reset();
        // For level 12 and name Kim, the buffer becomes "Lv. 12  Kim", followed by the
        // received-request text.
        fcGameText.Append( "Lv. " + _item_data.level );
        fcGameText.Append( "  " + fcNetManager.ConvertString( _item_data.name ) );
        fcGameText.Append( fcSingleton< fcGameText >.Instance.GetText( "GT_Friend_ReceiveContents" , true ) );
        fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject , "Contents_Label" , fcGameText.p_temp_text , false );
    }
}
