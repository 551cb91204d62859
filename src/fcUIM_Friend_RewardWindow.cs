/*
 * Runs the friendship-point draw window. It shows the box grade set by the player's VIP level, the
 * current points, and a lock when the points are below the draw cost. The draw button sends a
 * reward request at most once every two seconds. SetData picks the grade and icon, so it must run
 * before ShowEffect. ShowEffect takes the reward and the new point total, plays the grade effect
 * with an enlarged icon, and after two seconds _SetData switches to the result panel. Close plays
 * the tween in reverse and then destroys the window.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class fcUIM_Friend_RewardWindow : MonoBehaviour
{
    private const string _btn_exit = "Btn_Exit";
    private const string _btn_use_point = "Btn_UsePoint";
    private const string _bg = "FullBG";
    private const string _tip = "Btn_Tip";

    /// <summary>
    /// The order is significant. The values 0, 1 and 2 index _vip_group_key and offset the
    /// FriendGamble effect types, and the names match child objects and grade text keys.
    /// </summary>
    private enum Sommon_Grade
    {
        Normal ,
        High ,
        Special
    }

    /// <summary>
    /// The grade child object chosen in SetData. ShowEffect moves and scales it, and _SetData
    /// restores it from _icon_pos.
    /// </summary>
    private GameObject _icon;
    /// <summary>
    /// The grade effect while it plays. While this is non-null, the exit and background clicks do
    /// not close the window.
    /// </summary>
    private fcEffectObject _effect;
    private Vector3 _icon_pos;

    private int _vip;
    private int _point;

    private UILabel _grade;
    private Sommon_Grade _my_grade;
    private UITexture _icon_tex;

    private fcRewardData _reward_data = new fcRewardData( fcE_REWARD_TYPE.None , 0 , 0 );
    private fcItemInfo _item_type_info;

    /// <summary>
    /// Distinct box-grade group keys, in the order the VIP table yields them. A key's index here
    /// becomes its Sommon_Grade.
    /// </summary>
    private List< int > _vip_group_key = new List< int >();

    protected fcUITween _ts = null;

    private bool _is_tutorial;

    /// <summary>
    /// The reward popup effect on the result panel. It is destroyed on the next draw click or the
    /// next result.
    /// </summary>
    private fcEffectObject _eo;
    
    /// <summary>
    /// Starts at DateTime's default value, so the first draw click always passes the two-second
    /// check.
    /// </summary>
    private DateTime _check_time;

//========================================
/// <summary>	초기자 	</summary>
//----------------------------------------
    void Awake()
    {
        fcUIEventButton.EventClick( gameObject , _btn_use_point , fcE_SOUND_TYPE.Button );
        fcUIEventButton.EventClick( gameObject , _btn_exit , fcE_SOUND_TYPE.Button );
        fcUIEventButton.EventClick( gameObject , _bg , fcE_SOUND_TYPE.Button );
        fcUIEventButton.EventClick( gameObject , _tip , fcE_SOUND_TYPE.Button );
        fcGameObject.FindComponent< UITexture >( gameObject , "Icon" , ref _icon_tex );
        fcGameObject.FindComponent< UILabel >( gameObject , "Grade_Label" , ref _grade );
        fcGameObject.FindChild( gameObject , "Rock" ).SetActive( false );

        // FindComponent both fills _ts through ref and returns it, so the assignment gives the
        // same reference.
        _ts = fcGameObject.FindComponent< fcUITween >( gameObject , "Ani" , ref _ts );

        // Collects the distinct group keys across all VIP rows. For example, if levels 0-2 share
        // key A, 3-5 share B and 6 and above share C, the list becomes [A, B, C].
        foreach( fcDataInfoBase data in fcSingleton< fcDataManager >.Instance._data_list[ (int)fcE_DATAINFO_TYPE.VIP ].Values )
        {
            fcDataInfoVIP vip = data as fcDataInfoVIP;
            int group_key = vip._contents[ (int)( fcE_VIP_CONTENTS_TYPE.BuddyRandomBoxGrade ) ];

            if( !_vip_group_key.Contains( group_key ) ) _vip_group_key.Add( group_key );
        }
    }
//========================================
    /// <summary>	클릭시 	</summary>
//----------------------------------------
    void Event_Click( string strName )
    {
        if( strName == _btn_exit || _bg == strName )
        {
            // Closing is ignored until the opening tween ends and while a grade effect is playing.
            if( !_ts.p_is_end) return;
            if( _effect != null ) return;

            Close();
        }
        else if( strName == _btn_use_point )
        {
            // The previous result's popup is removed on every draw click, even one the time check
            // below rejects.
            if( _eo != null )
            {
                Destroy( _eo.gameObject );
                _eo = null;
            }

            // For example, clicks at 0 s and 1.5 s send only one request, and a click at 2.1 s
            // sends another.
            if( DateTime.Now.Subtract( _check_time ).TotalSeconds > 2 )
            {
                _check_time = DateTime.Now;
                fcSingleton< fcNetManager >.Instance.m_packetHandler_Community.Packet_BuddyRewardReq( _is_tutorial );
            }
        }
        else if( strName == _tip )
        {
            // The help text gets an extra VIP line only when the ShowVIP content switch is on.
            fcGameText.SetText( "GT_Help_Tip_Contents_FriendWindow" );
            if( fcSingleton< fcDataManager >.Instance._other_data.IsGameContentsOn( fcE_GAME_CONTENTS_TYPE.ShowVIP ) )
            {
                fcGameText.Append( "\n" + fcSingleton< fcGameText >.Instance.GetText( "GT_Help_Tip_Contents_Friend_VIP" , true ) );
            }
            fcSingleton< fcUIManager >.Instance.p_tooltip.ShowToolTip( fcGameText.p_temp_text , string.Empty );
        }
    }

    /// <summary>
    /// Goes through the same path as the draw button, so the two-second limit applies here too.
    /// </summary>
    public void OnClick_Gamble()
    {
        Event_Click( _btn_use_point );
    }
//========================================
/// <summary>	데이터 셋팅 	</summary>
//----------------------------------------
    public void SetData()
    {
        // The tutorial state is read here, once per SetData, and then used for the lock and the
        // reward request.
        _is_tutorial = fcSingleton< fcTutorialManager >.Instance.p_is_running;
        if(_ts != null) _ts.Forward();

        // All grade icons are hidden, and the loop below shows only the one for the player's
        // grade.
        fcGameObject.FindChild( gameObject , "Normal" ).SetActive( false );
        fcGameObject.FindChild( gameObject , "High" ).SetActive( false );
        fcGameObject.FindChild( gameObject , "Special" ).SetActive( false );

        fcGameObject.FindChild( gameObject , "RewardWindow"  ).SetActive( true );
        fcGameObject.FindChild( gameObject , "GetRewardWindow" ).SetActive( false );

        _vip = fcSingleton< fcDataManager >.Instance.GetVipLevel( (int)fcSingleton< fcPlayerInfo >.Instance.p_base_info._vip_point );
        _point = fcSingleton< fcPlayerInfo >.Instance.GetContentsPoint( fcE_CONTENTS_POINT_TYPE.BuddyPoint );

        // With a draw cost of 200 and 150 points, the lock is shown; during the tutorial it stays
        // hidden whatever the points.
        if( _point >= fcSingleton< fcDataManager >.Instance._other_data._friend_gamble_point || _is_tutorial ) 
        {
            fcGameObject.FindChild( gameObject , "Rock" ).SetActive( false );
        }
        else
        {
            fcGameObject.FindChild( gameObject , "Rock" ).SetActive( true );
        }

        // The player's VIP level gives a group key, and its position in _vip_group_key picks the
        // grade.
        int nGradeGroupKey = fcSingleton< fcDataManager >.Instance.GetVipContentsValue( _vip , fcE_VIP_CONTENTS_TYPE.BuddyRandomBoxGrade );

        foreach( int group_key in _vip_group_key )
        {
            if( nGradeGroupKey != group_key ) continue;

            // For example, if the player's key is the second distinct key, the grade is High. If
            // no key matches, _my_grade and _icon keep their earlier values.
            _my_grade = (Sommon_Grade)_vip_group_key.IndexOf( group_key );
            _icon = fcGameObject.FindChild( gameObject , _my_grade.ToString() );

            _icon.SetActive( true );
            // Saves the icon's resting position, because ShowEffect moves it to the centre.
            _icon_pos = _icon.transform.localPosition;
            break;
        }
        _SetLabel();
    }

    //========================================
    /// <summary> 보상 정보 셋팅 </summary>
    //----------------------------------------
    void _SetData()
    {
        // Runs from the two-second timer started by ShowEffect. Clearing _effect here lets the
        // window close again.
        if( _effect != null )
        {
            fcSingleton< fcEffectManager >.Instance.DestroyEffect( _effect );
            _effect = null;
        }
        fcSingleton< fcUIManager >.Instance.p_titlebar.Show( true );
        fcGameObject.FindChild( gameObject , "Reward" ).SetActive( true );
        fcGameObject.FindChild( gameObject , "RewardWindow" ).SetActive( false );
        fcGameObject.FindChild( gameObject , "GetRewardWindow" ).SetActive( true );

        // Puts the icon back at its saved position and normal scale, then hides it behind the
        // result panel.
        _icon.transform.localPosition = _icon_pos;
        _icon.transform.localScale = new Vector3( 1f , 1f , 1f );
        _icon.SetActive( false );

        // Only item rewards need an fcItemInfo, which supplies the item name for the label.
        if( _reward_data.type == fcE_REWARD_TYPE.Item ) _item_type_info = new fcItemInfo( _reward_data.value );

        _SetLabel( _reward_data.type , _reward_data.count );
        string tex_name = fcSingleton<fcUIManager>.Instance.GetTextureNameRewardType( _reward_data.type , _reward_data.value );
        // An empty texture name leaves the icon texture unchanged.
        if( tex_name != string.Empty ) fcSingleton< fcUIManager >.Instance.CreateTexture( _icon_tex , tex_name , fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);

        fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject , "Point_Label" , fcSingleton< fcGameText >.Instance.GetNumberComma( _point ) , false );
        // Uses the point total passed to ShowEffect. Unlike SetData, this check ignores the
        // tutorial.
        if( _point >= fcSingleton< fcDataManager >.Instance._other_data._friend_gamble_point ) 
        {
            fcGameObject.FindChild( gameObject , "Rock" ).SetActive( false );
        }
        else
        {
            fcGameObject.FindChild( gameObject , "Rock" ).SetActive( true );
        }

        if( _eo != null )
        {
            Destroy( _eo.gameObject );
            _eo = null;
        }
        _eo = fcSingleton< fcEffectManager >.Instance.CreateUIEffect( fcE_EFFECT_TYPE.RewardPopup , _ts.gameObject , 50 );
        fcSingleton< fcSoundManager >.Instance.PlaySound( fcE_SOUND_TYPE.RewardPopup );
    }

    //========================================
    /// <summary> 보상 연출 보여주기 </summary>
    //----------------------------------------
    public void ShowEffect( fcRewardData reward_data , int result_reward_count )
    {
        // Hides the title bar and reward panel, then shows the grade icon at the origin at twice
        // its scale during the effect.
        fcSingleton< fcUIManager >.Instance.p_titlebar.Show( false );
        fcGameObject.FindChild( gameObject , "Reward" ).SetActive( false );
        _icon.SetActive( true );
        _icon.transform.localPosition = new Vector3( 0f , 0f , 0f );
        _icon.transform.localScale = new Vector3( 2f , 2f , 2f );

        _reward_data = reward_data;
        // _point now holds the post-draw total, which _SetData displays.
        _point = result_reward_count;

        if( _effect != null ) fcSingleton< fcEffectManager >.Instance.DestroyEffect( _effect );
        // The effect type is an offset from the Normal one. For example, High (1) gives
        // FriendGamble_Normal + 1.
        fcE_EFFECT_TYPE effect_num = fcE_EFFECT_TYPE.FriendGamble_Normal + (int)_my_grade;
        GameObject parent = fcGameObject.FindChild( gameObject , _my_grade.ToString() );
        _effect = fcSingleton< fcEffectManager >.Instance.CreateUIEffect( effect_num , parent , 70 );
        // After two seconds _SetData swaps to the result panel; until then _effect blocks closing.
        fcTimer_Callback.Begin( gameObject , 2.0f , _SetData );
        fcSingleton< fcSoundManager >.Instance.PlaySound( fcE_SOUND_TYPE.FriendReward );
    }

//========================================
/// <summary>	라벨 셋팅 	</summary>
//----------------------------------------
    void _SetLabel()
    {
        fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject , "Point_Label" , fcSingleton< fcGameText >.Instance.GetNumberComma( _point ) , false );

        fcGameText.Reset();
        
        // For VIP level 3, the title starts with the VIP step text with {Value} replaced by "3"
        // and a space, followed by the friendship text. At level 0 there is no prefix.
        if( _vip > 0 )
        {
            fcGameText.Append( fcSingleton<fcGameText>.Instance.GetText("GT_VIP_Step" , true ) + " " );
            fcGameText.Replace( "{Value}" , _vip.ToString() );
        }
        fcGameText.Append( fcSingleton< fcGameText >.Instance.GetText( "GT_Friend_Friendship" , true ) );
        fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject , "Title_Label" , fcGameText.p_temp_text , false );

        // The draw button caption shows the point cost of one draw.
        fcSingleton< fcUIManager >.Instance.SetUILabelButton( gameObject , _btn_use_point , fcSingleton< fcDataManager >.Instance._other_data._friend_gamble_point.ToString() , false );

        // The grade label stays blank unless the ShowVIP content switch is on.
        _grade.text = fcSingleton< fcDataManager >.Instance._other_data.IsGameContentsOn( fcE_GAME_CONTENTS_TYPE.ShowVIP ) ? fcSingleton< fcGameText >.Instance.GetText( "GT_Summon_Grade_" + _my_grade , true ) : string.Empty;

        fcGameText.SetText( "GT_Manual_Contents" );
        // The grade text key is built from the enum name, for example GT_Summon_Grade_Special.
        fcGameText.Replace( "{Grade}" , fcSingleton< fcGameText >.Instance.GetText( "GT_Summon_Grade_" + _my_grade , true ) );
        fcGameText.Replace( "{Value}" , fcSingleton< fcDataManager >.Instance._other_data._friend_gamble_point.ToString() );
        fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject , "Manual_Label" , fcGameText.p_temp_text , false );
    }

//========================================
/// <summary>	라벨 셋팅 	</summary>
//----------------------------------------
    void _SetLabel( fcE_REWARD_TYPE ItemType , int ItemValue )
    {
        // Fills the result panel. _SetData passes the reward count as ItemValue.
        string type = string.Empty;
        bool is_item = false;
        switch( ItemType )
        {
        case fcE_REWARD_TYPE.Gold : type = "Gold";break;
        case fcE_REWARD_TYPE.CaratPurchase :
        case fcE_REWARD_TYPE.CaratReward : type = "Carat";break;
        case fcE_REWARD_TYPE.Stamina : type = "Stamina";break;
        // Every type other than Gold, Carat or Stamina, including None, takes the item-name
        // branch.
        default: is_item = true;break;
        }

        if( !is_item )
        {
            // For a gold reward of 1500, the value label is the gold text, a newline, then the
            // count with digit grouping.
            fcGameText.SetText( "GT_" + type );
            fcGameText.Append( "\n" );
            fcGameText.Append( fcSingleton< fcGameText >.Instance.GetNumberComma( ItemValue ) );
        }
        else if( _item_type_info != null )
        {
            fcGameText.Reset();
            fcGameText.Append( _item_type_info.p_item_name );
        }
        

        fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject , "Value_Label" , fcGameText.p_temp_text , false );
        fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject , "Contents_Label" , "GT_Quest_Complete_Check" , true );
        // After a result, the draw button caption changes to the draw-again text.
        fcSingleton< fcUIManager >.Instance.SetUILabelButton( gameObject , _btn_use_point , "GT_AgainDraw" , true );
    }

//========================================
/// <summary>	윈도우 닫기 	</summary>
//----------------------------------------
    public void Close()
    {
        // The window is destroyed only after the reverse tween finishes.
        _ts.Reverse( () => { Destroy( gameObject ); } );
    }
}
