/*
 * Builds the list of incoming friend requests from the player's received-request dictionary, and
 * removes one row once a request is answered. AddItemList clears the view, adds one request item
 * in receive mode per stored BuddyInfo, and shows the empty-list label when nothing is stored.
 * DeleteItem reloads its item cache from the child objects and destroys the row whose player
 * number matches. It then removes the entry from the shared dictionary by converted name and
 * updates the new-request markers. Both methods call the base AfterDo after changing rows.
 */
using System.Collections.Generic;

public class fcUIM_Friend_ReceiveListScrollView : fcUIScrollView {

    /// <summary>
    /// Request item components under this view. Only GetFriendObject fills it, during DeleteItem;
    /// AddItemList never writes to it.
    /// </summary>
    private List< fcUIM_Friend_Request_Item > _friend_list = new List< fcUIM_Friend_Request_Item >();
    //========================================
    /// <summary> 아이템 추가 </summary>
    //----------------------------------------
    public void AddItemList()
    {
        // Clears the previous rows first, so calling this again does not stack a second copy of
        // the list.
        DeleteItemAll();

        foreach( BuddyInfo data in fcSingleton< fcPlayerInfo >.Instance.p_friend_info._receive_friend_list.Values )
        {
            fcUIM_Friend_Request_Item item = AddItem< fcUIM_Friend_Request_Item >( "UIM_Friend_Request_Item" );
            // Passing true selects the received layout in SetData: a level and name label plus
            // Accept and Reject buttons.
            item.SetData( data , true );
        }

        // The "no requests" label is visible only when the received dictionary is empty.
        if( fcSingleton< fcPlayerInfo >.Instance.p_friend_info._receive_friend_list.Count <= 0 )
        {
            fcSingleton< fcUIManager >.Instance.p_friend_ui.p_part_notify.p_go_receive_label.SetActive( true );
        }
        else
        {
            fcSingleton< fcUIManager >.Instance.p_friend_ui.p_part_notify.p_go_receive_label.SetActive( false );
        }
        AfterDo();
    }

    //========================================
    /// <summary> 1개 삭제 </summary>
    //----------------------------------------
    public void DeleteItem( ulong friend_player_no )
    {
        // The cache is rebuilt from the live child objects because AddItemList does not record the
        // items it creates.
        GetFriendObject();

        BuddyInfo data = null;
        for( int cnt = 0; cnt < _friend_list.Count; ++cnt )
        {
            if( _friend_list[ cnt ].p_item_data.player_no != friend_player_no ) continue;
            data = _friend_list[ cnt ].p_item_data;
            // Only the first row with this player number is destroyed; the break stops the search
            // there.
            Destroy( _friend_list[ cnt ].gameObject );
            break;
        }
        AfterDo();

        // When no row matched, data stays null, so the shared dictionary and the indicators are
        // left unchanged.
        if( data != null )
        {
            string name = fcNetManager.ConvertString( data.name );
            // The received dictionary is keyed by converted name, not by player number, so the
            // name is taken from the matched row's data.
            fcSingleton< fcPlayerInfo >.Instance.p_friend_info._receive_friend_list.Remove( name );
            // Both new-request markers turn off as soon as the received count reaches zero.
            fcSingleton< fcUIManager >.Instance.p_friend_ui.p_part_notify.p_go_new_receive.SetActive( fcSingleton< fcPlayerInfo >.Instance.p_friend_info._receive_friend_list.Count > 0 ? true : false );
            fcSingleton< fcUIManager >.Instance.p_friend_ui.p_go_new_notify.SetActive ( fcSingleton< fcPlayerInfo >.Instance.p_friend_info._receive_friend_list.Count > 0 ? true : false );
            fcSingleton< fcUIManager >.Instance.p_friend_ui.p_part_notify.SetTabLabel( 0 );
        }
    }

    //========================================
    /// <summary> 친구 오브젝트 수집 </summary>
    //----------------------------------------
    void GetFriendObject()
    {
        _friend_list.Clear();
        List< UnityEngine.GameObject > list_object = new List< UnityEngine.GameObject >();
        fcGameObject.FindChilds( gameObject, "UIM_Friend_Request_Item" , ref list_object );
        for( int cnt = 0; cnt < list_object.Count; ++cnt ) _friend_list.Add( list_object[ cnt ].GetComponent< fcUIM_Friend_Request_Item >() );
    }
}
