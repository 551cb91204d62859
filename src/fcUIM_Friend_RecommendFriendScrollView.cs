/*
 * Shows friend recommendations in batches of at most ten, or a single search result. It also
 * handles the state change when a friend request is sent to a shown player. AddItemList takes up
 * to ten entries from the shared recommendation dictionary, records each row by key, and then
 * removes those keys from the dictionary, so the next call shows the following batch.
 * AddSearchItem replaces the view with one row built from a BuddyInfo. RequestFriend removes a
 * player from the recommendations, adds the name to the notify part's sent-request names, and
 * destroys the player's row.
 */
using System.Collections.Generic;

public class fcUIM_Friend_RecommendFriendScrollView : fcUIScrollView {

    /// <summary>
    /// Maps a recommendation key to its row, so RequestFriend can find and destroy a row by name.
    /// Only the AddItemList batch is recorded here.
    /// </summary>
    private Dictionary< string , fcUIM_Friend_Item > _friend_list = new Dictionary< string , fcUIM_Friend_Item >();
    //========================================
    /// <summary> 아이템 추가 </summary>
    //----------------------------------------
    public void AddItemList()
    {
        DeleteItemAll();

        _friend_list.Clear();
        int cnt = 0;
        foreach( string key in fcSingleton< fcPlayerInfo >.Instance.p_recommend_friend_list.Keys )
        {
            RecommendBuddyInfo data = fcSingleton< fcPlayerInfo >.Instance.p_recommend_friend_list[ key ];
           
            fcUIM_Friend_Item item = AddItem< fcUIM_Friend_Item >( "UIM_Friend_Player_Item" );
            item.SetData( data );
            ++cnt;
            _friend_list.Add( key , item );
            // Caps the batch at ten rows, in the dictionary's enumeration order. For example, 15
            // recommendations give 10 rows now.
            if( 10 == cnt ) break;
        }

        // The shown keys are removed in a second loop over _friend_list, because the first loop is
        // enumerating the same shared dictionary. With 15 recommendations, 10 are removed here and
        // 5 remain for the next AddItemList.
        foreach( string key in _friend_list.Keys )
        {
            if( !fcSingleton< fcPlayerInfo >.Instance.p_recommend_friend_list.ContainsKey( key ) ) continue;
            fcSingleton< fcPlayerInfo >.Instance.p_recommend_friend_list.Remove( key );
        }
        AfterDo();
    }

    //========================================
    /// <summary> 검색 대상자 추가 </summary>
    //----------------------------------------
    public void AddSearchItem( BuddyInfo data )
    {
        // A search replaces every row, including any recommendation batch.
        DeleteItemAll();

        // The search row is not recorded in _friend_list, so RequestFriend does not destroy it.
        _friend_list.Clear();

        fcUIM_Friend_Item item = AddItem< fcUIM_Friend_Item >( "UIM_Friend_Player_Item" );
        // The item's SetData takes a RecommendBuddyInfo, so the search result is copied field by
        // field. The BuddyInfo image becomes leader_key, and player_no becomes buddy_player_no.
        RecommendBuddyInfo recommend_data = new RecommendBuddyInfo();
        recommend_data.leader_key = data.image;
        recommend_data.sex = data.sex;
        recommend_data.name = data.name;
        recommend_data.level = data.level;
        recommend_data.guild_name = data.guild_name;
        recommend_data.symbol = data.symbol;
        recommend_data.guild_no = data.guild_no;
        recommend_data.nation_code = data.nation_code;
        recommend_data.buddy_player_no = data.player_no;
        recommend_data.player_level = data.player_level;

        item.SetData( recommend_data );
        AfterDo();
    }

    //========================================
    /// <summary> 아이템 추천 리스트에서 제거 </summary>
    //----------------------------------------
    public void RequestFriend( string name )
    {
        // Marks the player as requested: removed from recommendations, added to the sent-request
        // names (with the sent requests loaded from the server), and the tab label updated from the new count.
        if( fcSingleton< fcPlayerInfo >.Instance.p_recommend_friend_list.ContainsKey( name ) ) fcSingleton< fcPlayerInfo >.Instance.p_recommend_friend_list.Remove( name );
        // Copies every stored sent-request name into the notify part's list, skipping names that
        // are already there.
        foreach( string requested in fcSingleton< fcPlayerInfo >.Instance.p_request_friend_list.Keys )
            if( !fcSingleton< fcUIManager >.Instance.p_friend_ui.p_part_notify.p_request_friend_list.Contains( requested ) ) fcSingleton< fcUIManager >.Instance.p_friend_ui.p_part_notify.p_request_friend_list.Add( requested );
        fcSingleton< fcUIManager >.Instance.p_friend_ui.p_part_notify.p_request_friend_list.Add( name );
        fcSingleton< fcUIManager >.Instance.p_friend_ui.p_part_notify.SetTabLabel( fcSingleton< fcUIManager >.Instance.p_friend_ui.p_part_notify.p_request_friend_list.Count );
        // Only rows from the recommendation batch are in the map; a name not found there leaves
        // the rows unchanged.
        if( _friend_list.ContainsKey( name ) ) {
            UnityEngine.Object.Destroy( _friend_list[ name ].gameObject );
            _friend_list.Remove( name );
        }
        AfterDo();
    }
}
