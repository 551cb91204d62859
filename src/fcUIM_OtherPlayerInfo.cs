/*
 * Shows another player's hero in a tabbed popup, with equipment, artifact, avatar, angel stone and
 * ranking tabs. Awake wires the buttons, places the sub-views at their anchor objects and may hide
 * the chat, and SetCharacterData must then be called to fill the labels, build or adopt the hero,
 * open the equipment tab and send the skill, ranking and endless-score requests. Tab clicks go
 * through Event_Click into _SelectButton, which binds the hero to the chosen view and toggles the
 * selection markers. Close plays the tween in reverse, restores the party window if it came from
 * there, destroys the popup and runs _finish_call.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Orders angel stone skills from strongest to weakest: each key is compared as y against x, so
/// higher values come first. Level is checked first, then grade, then reinforce level, then point.
/// </summary>
class OtherPlayerInfo_Angelstone_Sort : IComparer<SkillInfo> 
{
    public int Compare(SkillInfo x, SkillInfo y)
    {
        // Example: x.level 5 and y.level 3 gives 3.CompareTo(5), which is negative, so x sorts
        // before y. The later keys are only reached when the earlier ones tie.
        int iCompare = y.level.CompareTo(x.level);
        if(iCompare != 0)
            return iCompare;

        iCompare = y.grade.CompareTo(x.grade);
        if(iCompare != 0)
            return iCompare;

        iCompare = y.reinforce_level.CompareTo(x.reinforce_level);
        if(iCompare != 0)
            return iCompare;

        return y.point.CompareTo(x.point);
    }
}

public class fcUIM_OtherPlayerInfo : MonoBehaviour
{
    #region Const
    const string _btn_request_friend   = "Btn_RequestFriend";
    const string _bg                   = "Back";
    const string _btn_player_rank      = "OtherPlayerRank";
    const string _btn_player_angelstone = "OtherPlayerAngelstone";
    const string _btn_player_equip     = "OtherPlayerEquip";
    const string _btn_player_artifact  = "OtherPlayerArtifact";
    const string _btn_player_avatar    = "OtherPlayerAvatar";
    #endregion

	#region Member Variable
	/// <summary>
	/// Level shown in the user label; taken from the packet, or from the party hero when one is
	/// passed in.
	/// </summary>
	short				_player_level;
	string 				_name				= string.Empty;
    string              _guild_name         = string.Empty;
	long	 			_guild_no;
	/// <summary>
	/// Four guild symbol entries, one for each of the four icon textures in _icon.
	/// </summary>
	short[]				_guild_symbol		= new short[4];
	UITexture[]         _icon               = new UITexture[4];
    GameObject          _go_friend_rock;
    GameObject          _go_btn_player_rank;
    GameObject          _go_btn_player_angelstone;
    GameObject          _go_btn_player_equip;
    GameObject          _go_btn_player_artifact;
    GameObject          _go_btn_player_avatar;

    fcUIM_HeroInfo_View_Equip   _equip_view;
    fcUIM_Popup_ItemInfo        _popup_equip;
    fcUIM_HeroInfo_View_HeroStatus _status_view;
    fcUIM_HeroInfo_View_Artifact    _artifact_view;
    fcUIM_HeroInfo_View_Avatar      _avatar_view;

    /// <summary>
    /// Filled in Awake with every child named "Select" or "SelectObject"; _SelectButton shows only
    /// those whose parent matches the chosen tab.
    /// </summary>
    List<GameObject>    _select         = new List<GameObject>();
    List<GameObject>    _select_obj     = new List<GameObject>();

    /// <summary>
    /// Y positions used by Check_Tab, in order, for the equipment, artifact, angel stone, rank and
    /// avatar tabs.
    /// </summary>
    float[]             _pos_btn_tab_y  = new float[] { 464f, 292f, 120f, -52f, -225f };

    GameObject          _go_status_name_bg;

	fcCharacter			_hero;
    fcPacket_GetPlayerRankingAck    _ranking_data;
    fcPacket_GetPlayerEndlessScoreAck   _endless_data;

    public fcCharacter p_hero
    {
        get { return _hero; }
        set { _hero = value; }
    }

    public fcPacket_GetPlayerRankingAck p_ranking_data
    {
        get { return _ranking_data; }
        set { _ranking_data = value; }
    }

    public fcPacket_GetPlayerEndlessScoreAck p_endless_data
    {
        get { return _endless_data; }
        set { _endless_data = value; }
    }

    protected fcUITween         _ts;
    /// <summary>
    /// Set when SetCharacterData received a ready-made hero, so that Close reopens the party view.
    /// </summary>
    bool _is_party;

    /// <summary>
    /// Last hero packet; the angel stone tab reads its owner and hero numbers, so SetCharacterData
    /// must run before that tab is clicked.
    /// </summary>
    fcPacket_GetHeroInfoAck     _data;

    fcUIM_OtherPlayerInfo_AngelStone    _part_angelstone;
    public fcUIM_OtherPlayerInfo_AngelStone p_part_angelstone
    {
        get { return _part_angelstone; }
        set { _part_angelstone = value; }
    }

    fcUIM_OtherPlayerInfo_PlayerRank    _part_player_rank;
    public fcUIM_OtherPlayerInfo_PlayerRank p_part_player_rank
    {
        get { return _part_player_rank; }
        set { _part_player_rank = value; }
    }
    

	//callback
	public Callback _finish_call;
	
    public bool p_back_hide_helmet = false;
	#endregion
	
	#region Init & Event_Click<MonoBehaviour>
	/// <summary>
	/// Each sub-view is created with ReplaceFiletoOBJ and then takes the local scale and position
	/// of its anchor child, so moving an anchor moves the view.
	/// </summary>
	void Awake()
	{
        fcUIEventButton.EventClick( gameObject, _btn_request_friend,    fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _bg,					fcE_SOUND_TYPE.Button );
        _go_btn_player_rank = fcUIEventButton.EventClick( gameObject, _btn_player_rank,     fcE_SOUND_TYPE.Button );
        _go_btn_player_angelstone = fcUIEventButton.EventClick( gameObject, _btn_player_angelstone,     fcE_SOUND_TYPE.Button );
        _go_btn_player_equip = fcUIEventButton.EventClick( gameObject, _btn_player_equip,     fcE_SOUND_TYPE.Button );
        _go_btn_player_artifact = fcUIEventButton.EventClick( gameObject, _btn_player_artifact,     fcE_SOUND_TYPE.Button );
        _go_btn_player_avatar = fcUIEventButton.EventClick( gameObject, _btn_player_avatar,     fcE_SOUND_TYPE.Button );

        fcGameObject.FindComponent<fcUIM_OtherPlayerInfo_AngelStone>( gameObject, "PlayerAngelstone", ref _part_angelstone, false );
        fcGameObject.FindComponent<fcUIM_OtherPlayerInfo_PlayerRank>( gameObject, "PlayerRank", ref _part_player_rank, false );
        GameObject e_obj = fcGameObject.FindChild( gameObject, "HeroPos" );
        GameObject popup_pos = fcGameObject.FindChild( gameObject, "ItemPopupPos" );
        GameObject artiact_pos = fcGameObject.FindChild( gameObject, "ArtifactPos" );
        GameObject avatar_pos = fcGameObject.FindChild( gameObject, "AvatarPos" );

        _popup_equip = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ( gameObject, "UIM_Popup_ItemInfo" ).GetComponent<fcUIM_Popup_ItemInfo>();
        _popup_equip.transform.localScale = popup_pos.transform.localScale;
        _popup_equip.transform.localPosition = popup_pos.transform.localPosition;

        _equip_view = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ( gameObject, "UIM_HeroInfo_View_Equip" ).GetComponent<fcUIM_HeroInfo_View_Equip>();
        _equip_view.transform.localScale = e_obj.transform.localScale;
        _equip_view.transform.localPosition = e_obj.transform.localPosition;

        _artifact_view = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ( gameObject, "UIM_HeroInfo_View_Artifact" ).GetComponent<fcUIM_HeroInfo_View_Artifact>();
        _artifact_view.transform.localScale = artiact_pos.transform.localScale;
        _artifact_view.transform.localPosition = artiact_pos.transform.localPosition;

        _avatar_view = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ( gameObject, "UIM_HeroInfo_View_Avatar" ).GetComponent<fcUIM_HeroInfo_View_Avatar>();
        _avatar_view.transform.localScale = avatar_pos.transform.localScale;
        _avatar_view.transform.localPosition = avatar_pos.transform.localPosition;

        // The status view is the first one found among the children, and its "Name" child is the
        // header that _SelectButton switches.
        _status_view = gameObject.GetComponentInChildren<fcUIM_HeroInfo_View_HeroStatus>();
        _go_status_name_bg = fcGameObject.FindChild( _status_view.gameObject, "Name" );
        
        // Looks up Icon_01 to Icon_04 in turn; i + 1 gives the name suffix, so index 0 maps to
        // Icon_01.
        for( int i = 0; i < 4; ++i )
            fcGameObject.FindComponent<UITexture>( gameObject, "Icon_0" + (i + 1), ref _icon[i], false );

        _go_friend_rock = fcGameObject.FindChild( gameObject, "rock" );
        _ts             = fcGameObject.FindComponent<fcUITween>( 
            gameObject, "Hero", 
            ref _ts, true);

        fcGameObject.FindChilds( gameObject, "Select", ref _select );
        fcGameObject.FindChilds( gameObject, "SelectObject", ref _select_obj );

        // When chat is open, the main hero view is shown and refreshed with the local player's
        // hero if it was hidden, and chat is toggled off. _finish_call, which Close runs at the
        // end, re-sends the current UI type to the scene change callback and toggles chat back on.
        if( fcSingleton<fcUIManager>.Instance.p_chat.p_is_active )
        {
            if(fcSingleton<fcUIManager>.Instance.p_main_scene_object != null
                && fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.gameObject.activeSelf == false )
            {
                fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.gameObject.SetActive( true );
                fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.UpdateCharacter( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, false );
            }

            fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();

            _finish_call = delegate()
            {
                if( fcSingleton<fcUIManager>.Instance.p_cb_change_scene != null )
                {
                    fcSingleton<fcUIManager>.Instance.p_cb_change_scene( (fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType );
                }

                fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();
            };
        }

        // Runs last, after the tab buttons have been found above.
        Check_Tab();
    }

    /// <summary>
    /// Handles clicks by button name. The rank and angel stone tabs pass false so that the hero
    /// status view is hidden while they are shown.
    /// </summary>
    void Event_Click(string strName)
    {
        if(strName == _btn_request_friend)
        {
            // A friend request is only sent once SetCharacterData has set a non-empty name.
            if( _name != string.Empty )
            {
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_RequestBuddyReq( _name );
            }
        }
        else if(strName == _bg)
        {
            // The first background click only closes an open item popup, and a second click closes
            // the whole window.
            if( _popup_equip.gameObject.activeSelf == true )
            {
                _popup_equip.gameObject.SetActive( false );
            }
            else
            {
		        Close();
            }
        }
        else if( strName == _btn_player_rank )
        {
            _SelectButton( _btn_player_rank, false );
            p_part_player_rank.UpdateLabel();
        }
        else if( strName == _btn_player_angelstone )
        {
            _SelectButton( _btn_player_angelstone, false );

            // Requests this hero's skills using the stored packet's owner and hero numbers.
            p_part_angelstone.SetSkills( _data.owner_player_no, _data.hero_no );
        }
        else if( strName == _btn_player_equip )
        {
            _SelectButton( _btn_player_equip );
            _equip_view.UpdateItemSlots();
        }
        else if( strName == _btn_player_artifact )
        {
            _SelectButton( _btn_player_artifact );
            _artifact_view.UpdateItemSlots();
        }
        else if( strName == _btn_player_avatar )
        {
            _SelectButton( _btn_player_avatar );
            _avatar_view.UpdateItemSlots();
        }
    }

    /// <summary>
    /// When avatar content is on, the tabs keep their scene layout. When it is off, all five tabs
    /// are moved to fixed Y values and the avatar tab is hidden.
    /// </summary>
    void Check_Tab()
    {
        if( fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn( fcE_GAME_CONTENTS_TYPE.Avatar ) )
        {
            return;
        }

        _SetTabPositionY( _go_btn_player_equip,        _pos_btn_tab_y[0] );
        _SetTabPositionY( _go_btn_player_artifact,     _pos_btn_tab_y[1] );
        _SetTabPositionY( _go_btn_player_angelstone,   _pos_btn_tab_y[2] );
        _SetTabPositionY( _go_btn_player_rank,         _pos_btn_tab_y[3] );
        _SetTabPositionY( _go_btn_player_avatar,       _pos_btn_tab_y[4] );

        _go_btn_player_avatar.SetActive( false );
    }

    /// <summary>
    /// Changes only the local Y and keeps X and Z.
    /// </summary>
    void _SetTabPositionY( GameObject go, float y )
    {
        Vector3 pos = go.transform.localPosition;
        go.transform.localPosition = new Vector3( pos.x, y, pos.z );
    }

    /// <summary>
    /// Each item tab gets the current hero and a slot click handler that opens the item popup in
    /// its own mode, and the view is registered on the UI manager. The rank and angel stone tabs
    /// skip this step and only switch the markers and the status view.
    /// </summary>
    void _SelectButton( string TabName, bool status=true )
    {
        if( TabName == _btn_player_equip )
        {
            _equip_view.SetHeroCharacter( _hero, _player_level );
            _equip_view.SetClickCallback( null, 
                delegate( fcUIM_ItemSlot slot )
                {                
                    _popup_equip.gameObject.SetActive( true );
                    _popup_equip.ShowOtherPopup( _hero, slot.p_item_info, (fcUIM_Popup_ItemInfo.eItemPopupMode.Equip) );
                });
            fcSingleton<fcUIManager>.Instance.p_other_player_equip_view = _equip_view;
        }
        else if( TabName == _btn_player_artifact )
        {
            _artifact_view.SetHeroCharacter( _hero );
            _artifact_view.SetClickCallback( null, 
                delegate( fcUIM_ItemSlot slot )
                {                
                    _popup_equip.gameObject.SetActive( true );
                    _popup_equip.ShowOtherPopup( _hero, slot.p_item_info, fcUIM_Popup_ItemInfo.eItemPopupMode.Equip_Artifact );
                });
            fcSingleton<fcUIManager>.Instance.p_other_player_artifact_view = _artifact_view;
        }
        else if( TabName == _btn_player_avatar )
        {
            _avatar_view.SetHeroCharacter( _hero );
            _avatar_view.SetClickCallback( null, 
                delegate( fcUIM_ItemSlot slot )
                {                
                    _popup_equip.gameObject.SetActive( true );
                    _popup_equip.ShowOtherPopup( _hero, slot.p_item_info, fcUIM_Popup_ItemInfo.eItemPopupMode.Equip_Avatar );
                });
            fcSingleton<fcUIManager>.Instance.p_other_player_avatar_view = _avatar_view;
        }

        // A marker stays active only when its parent's name equals the tab's button name.
        foreach( GameObject go in _select )
        {
            go.SetActive( go.transform.parent.name == TabName ? true : false );
        }

        // Tab content objects are matched by the parent name "SelectObject_" followed by the tab
        // name, for example SelectObject_OtherPlayerEquip.
        foreach( GameObject go in _select_obj )
        {
            go.SetActive( go.transform.parent.name == "SelectObject_" + TabName ? true : false );
        }

        // Because of status, the status view is shown for the item tabs and hidden for rank and
        // angel stone.
        _status_view.gameObject.SetActive( status );
        // The name header shows only when the status view is active and the tab is equipment or
        // avatar; for the rank tab it is hidden, because status is false.
        _go_status_name_bg.SetActive( _status_view.gameObject.activeSelf && (TabName == _btn_player_equip || TabName == _btn_player_avatar) );
        // Resets the status view's tween each time a tab is selected.
        _status_view.ResetTween();
    }
	#endregion

    #region Public method
	/// <summary>
	/// Fills the popup for one hero. When hero_data is null, the hero is built from the packet and
	/// items; otherwise the given hero is used and the window counts as opened from a party. The
	/// equipment tab is always selected first, and the follow-up data is requested from the server.
	/// </summary>
	public void	SetCharacterData( fcPacket_GetHeroInfoAck data, List<ItemProperty> items, fcCharacter hero_data=null )
	{
        p_back_hide_helmet = false;
        _is_party = false;
        _data = data;
		
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _btn_request_friend, "GT_Friend_FriendRequest", true );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "GuildName_Label",		string.Empty, false );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "PlayerName_Label",		string.Empty, false );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "PlayerLevel_Label",      string.Empty, false );
        fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Label_HeroName",		string.Empty, false );
        // The admin label shows the owner's player number only when the local player has debug
        // authority, and is empty otherwise.
        fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Admin_Label", fcSingleton<fcPlayerInfo>.Instance.p_is_authority_debug == true ? data.owner_player_no.ToString() : string.Empty, false );
        fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Rank_Label",         "GT_Ranking", true );
        fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "AngelStone_Label",   "GT_ITEM_BASEVIEW_SKILLSTONE", true );
        fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Equip_Label",        "GT_ITEM_BASEVIEW_EQUIP", true );
        fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Artifact_Label",     "GT_ITEM_BASEVIEW_ARTIFACT", true );
        fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Avatar_Label",       "GT_ITEM_BASEVIEW_AVATAR", true );
        

        // Closes any item popup left open. The lock marker after it is shown when the owner is
        // already in the friend list or is the local player.
        _popup_equip.gameObject.SetActive( false );

        //! 전달 받은 데이터를 매칭 시킨다.
       _go_friend_rock.SetActive( fcSingleton<fcPlayerInfo>.Instance.p_friend_info._friend_list.ContainsKey( data.owner_player_no ) || data.owner_player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no );
        // The guild name and symbol are only replaced when the guild number is positive. With no
        // guild, _SetGuildInfo makes the icons transparent instead.
        _guild_no           = data.guild_no;
		if( _guild_no > 0 )
		{
			_guild_name     = fcNetManager.ConvertString( data.guild_name );
			_guild_symbol   = data.guild_symbol;
		}

        _SetGuildInfo();

        _name               = fcNetManager.ConvertString( data.owner_player_name );

        fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.gameObject.SetActive( true );
        // In the packet path, the hero level comes from the packet.
        if( hero_data == null )
        {
            _player_level = data.player_level;
            List<fcItemInfo> itemList = new List<fcItemInfo>();
            foreach( var item in items )
            {
                // Skips items with key 0 and items whose key has no entry in the item data table.
                if( item.key != 0 && fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(item.key, fcE_DATAINFO_TYPE.Item) != null )
                    itemList.Add( new fcItemInfo(item) );
            }
            
            // Builds a new hero from the packet's hero key, sex and level and then equips the
            // filtered items.
            _SetCharacter( _GetHeroInfo( itemList, data.hero_key, data.sex, data.hero_level ) );
        }
        else
        {
            // In the party path, the supplied hero is used as it is and the party view is hidden;
            // Close shows it again.
            _player_level = hero_data.p_player_level;
            _is_party = true;
            if(fcSingleton<fcPartyManager>.Instance.p_party_view != null)
                fcSingleton<fcPartyManager>.Instance.p_party_view.gameObject.SetActive( false );

            _SetCharacter( hero_data );
        }

        // Always opens on the equipment tab; this needs _hero, which _SetCharacter has just set.
        _SelectButton( _btn_player_equip );

        // Three separate requests: skill list, ranking and endless score, all keyed by the owner's
        // player number.
        fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_GetHeroSkillListReq( data.owner_player_no, data.hero_no );

        fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_GetPlayerRankingReq( data.owner_player_no );
        fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_GetPlayerEndlessScoreReq( data.owner_player_no );

        // The opening tween only plays when a "Hero" tween was found in Awake.
        if( _ts != null )
        {
            _ts.Forward(delegate()
            {
            });
        }
	}
    
    #endregion

    #region Private method
	//캐릭터 정보.
	void		_SetCharacter( fcCharacter data )
	{
        // Stores the hero that the tabs and item popups use, sets the name and stat labels, and
        // shows it in the main hero view.
        _hero = data;
        fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "PlayerName_Label", _hero.p_name, false );

        // The user level label is only set when player skill content is on. For level 35 the text
        // after the "GT_User" text ends with " Lv 35".
        if( fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn( fcE_GAME_CONTENTS_TYPE.PlayerSkill ) )
        {
            fcGameText.SetText( "GT_User" );
            fcGameText.Append( " Lv " + _player_level );
            fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "PlayerLevel_Label", fcGameText.p_temp_text, false );
        }

        fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "HeroOffensiveLabel", _hero.GetStatValue( fcE_CHARACTER_STAT_TYPE.Attack ).ToString(), false );
        fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "HeroDefensiveLabel", _hero.GetStatValue( fcE_CHARACTER_STAT_TYPE.Defense ).ToString(), false );
        fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "HeroHitPointLabel",  _hero.p_max_hp.ToString(), false );
        fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.UpdateCharacter( data, true );
        fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.SetRenderCamera( true );

        _status_view.SetHeroCharacter( data );
	}
	
    /// <summary>
    /// With a guild, the guild icon is swapped in and its name and symbol are drawn. Without one,
    /// each of the four textures gets alpha 0.
    /// </summary>
    void        _SetGuildInfo()
    {
        if( _guild_no > 0 )
        {
            fcGameObject.FindChild( gameObject, "No_Guild_Icon" ).SetActive( false );
            fcGameObject.FindChild( gameObject, "Guild_Icon" ).SetActive( true );
            fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "GuildName_Label", _guild_name, false );
            fcSingleton<fcUIManager>.Instance.SetGuildIcon( _icon, _guild_symbol );
        }
        else
        {
			for(int i=0; i<_guild_symbol.Length; ++i)
			{   
                _icon[i].color = new Color(255,255,255,0);
            }
        }
    }

    /// <summary>
    /// Builds an other-player hero from data tables. The sex flag maps to enum value 1 when true
    /// and 0 when false.
    /// </summary>
    fcCharacter      _GetHeroInfo( List<fcItemInfo> items, int key, bool sex, int level )
    {
        fcCharacterInfo chinfo = new fcCharacterInfo();
        chinfo._data_character  = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(key,fcE_DATAINFO_TYPE.Character);
        chinfo._level           = level;
        chinfo._name            = _name;
        chinfo._sex             = (fcE_CHARACTER_SEX)(sex == true ? 1 : 0);
        
        fcCharacter hero = new fcCharacter( chinfo._data_character );
        hero.p_is_other_player = true;  //! 타유저 체크 꼭 해줌.
        // The first Init comes before equipping so the hero has its base data. Init(null) then
        // runs again once all items are on; keep this order.
        hero.Init( chinfo );

        if( hero != null )
        {
            foreach( fcItemInfo item in items )
            {
                hero.EquipItem( item );
            }
        }
        hero.Init( null );

        return hero;
    }
    #endregion

    #region Public Method
    /// <summary>
    /// Does nothing when no tween was found, so the window then stays open.
    /// </summary>
    public void Close()
    {
        if(null == _ts)
        {
            return;
        }

        // The cleanup runs in the reverse tween's callback, after the closing animation ends.
        _ts.Reverse(delegate()
        {
            //! 파티정보도 오픈한다.
            if( _is_party && fcSingleton<fcPartyManager>.Instance.p_party_view != null )
            {
                fcSingleton<fcPartyManager>.Instance.p_party_view.gameObject.SetActive( true );
                fcSingleton<fcPartyManager>.Instance.p_party_view.InitHero();

                if( fcSingleton<fcPartyManager>.Instance.p_show_player_window == true )
                {
                    fcSingleton<fcPartyManager>.Instance.p_show_player_window = false;
                    fcSingleton<fcPartyManager>.Instance.p_party_list.SetPartyMember();
                }
            }

            // While the local player is in a party, the main hero view is hidden again when this
            // closes.
            if( fcSingleton<fcPartyManager>.Instance.p_party_info._no > 0 && fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view != null )
                fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.gameObject.SetActive( false );

            // Clears the UI manager's references to this window and its equipment view.
            fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window = null;
            fcSingleton<fcUIManager>.Instance.p_other_player_equip_view = null;

            // _finish_call is invoked after Destroy was requested, so it must not rely on this
            // popup still being usable.
            Destroy( this.gameObject );

            if( _finish_call != null )
            {
                _finish_call();
            }
        });
    }
    #endregion

}
