/*
 * Builds the list of friend requests the player has sent and keeps the notify part's name list in
 * step with it. AddItemList clears the rows and that name list, adds one cancel-mode item per
 * stored BuddyInfo, and records each converted name. It also toggles the empty-list label.
 * DeleteItem finds a row by player number from the child objects, destroys it, and removes the
 * name from both the player's dictionary and the notify part's list. AfterDo runs after each
 * change to the rows.
 */
using System.Collections.Generic;

public class fcUIM_Friend_RequestListScrollView : fcUIScrollView {

    /// <summary>
    /// Request item cache. It is filled only by GetFriendObject when a row is deleted.
    /// </summary>
    private List< fcUIM_Friend_Request_Item > _friend_list = new List< fcUIM_Friend_Request_Item >();
    //========================================
    /// <summary> 아이템 추가 </summary>
    //----------------------------------------
    public void AddItemList()
    {
        DeleteItemAll();

        // Cleared first so the notify list ends up holding exactly the names of the rows added
        // below.
        fcSingleton< fcUIManager >.Instance.p_friend_ui.p_part_notify.p_request_friend_list.Clear();

        foreach( BuddyInfo data in fcSingleton< fcPlayerInfo >.Instance.p_request_friend_list.Values )
        {
            fcUIM_Friend_Request_Item item = AddItem< fcUIM_Friend_Request_Item >( "UIM_Friend_Request_Item" );
            // Passing false selects the sent layout: the name with the request text and only the
            // Cancel button.
            item.SetData( data , false );

            // The name is converted the same way as in DeleteItem, so a later removal finds the
            // same string.
            string name = fcNetManager.ConvertString( data.name );
            fcSingleton< fcUIManager >.Instance.p_friend_ui.p_part_notify.p_request_friend_list.Add( name );
        }

        if( fcSingleton< fcPlayerInfo >.Instance.p_request_friend_list.Count <= 0 )
        {
            fcSingleton< fcUIManager >.Instance.p_friend_ui.p_part_notify.p_go_request_label.SetActive( true );
        }
        else
        {
            fcSingleton< fcUIManager >.Instance.p_friend_ui.p_part_notify.p_go_request_label.SetActive( false );
        }
        fcSingleton< fcUIManager >.Instance.p_friend_ui.p_part_notify.SetTabLabel( 0 );
        AfterDo();
    }

    //========================================
    /// <summary> 1개 삭제 </summary>
    //----------------------------------------
    public void DeleteItem( ulong friend_player_no )
    {
        // The cache is rebuilt from child objects because AddItemList does not store its items.
        GetFriendObject();

        BuddyInfo data = null;
        for( int cnt = 0; cnt < _friend_list.Count; ++cnt )
        {
            if( _friend_list[ cnt ].p_item_data.player_no != friend_player_no ) continue;
            data = _friend_list[ cnt ].p_item_data;
            // Only the first row with a matching player number is destroyed.
            Destroy( _friend_list[ cnt ].gameObject );
            break;
        }
        AfterDo();

        if( data != null )
        {
            string name = fcNetManager.ConvertString( data.name );
            // The name is removed from both lists so the notify part's names keep matching the
            // player's sent requests.
            fcSingleton< fcPlayerInfo >.Instance.p_request_friend_list.Remove( name );

            fcSingleton< fcUIManager >.Instance.p_friend_ui.p_part_notify.p_request_friend_list.Remove( name );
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
