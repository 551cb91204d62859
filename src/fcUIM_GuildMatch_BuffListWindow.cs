/*
 * Controls a guild match buff info popup. Awake finds the list and the tween, registers the back
 * button and the background for clicks, and fills the list once through Create. Show activates the
 * window, sets its title and plays the tween forward. Close reverses the tween and then only
 * deactivates the window, so Show can reopen it without rebuilding the list.
 */
using UnityEngine;

public class fcUIM_GuildMatch_BuffListWindow : MonoBehaviour {

    private const string _btn_back = "Btn_back";
    private const string _back_bg = "BlackBG";


    private fcUIM_GuildMatch_BuffList_Scrollview _scr;

    protected fcUITween _ts = null;

    void Awake()
    {
        fcGameObject.FindComponent< fcUIM_GuildMatch_BuffList_Scrollview >( gameObject , "ScrollView", ref _scr );

        _ts = fcGameObject.FindComponent< fcUITween >( gameObject , "BG" , ref _ts );
        

        fcUIEventButton.EventClick( gameObject , _btn_back , fcE_SOUND_TYPE.Button );
        fcUIEventButton.EventClick( gameObject , _back_bg , fcE_SOUND_TYPE.Button );

        // The list is built once here; buff data that changes later does not appear until this
        // object is created again.
        _scr.Create();

    }


    void Event_Click( string strName )
    {
        if( strName == _btn_back || _back_bg == strName ) Close();
    }

    public void Show()
    {
        gameObject.SetActive( true );
        fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject , "Title_Label" , "GT_GuildMatch_BuffInfo" , true );

        if(_ts != null) _ts.Forward();
    }

    public void Close()
    {
        // Deactivating instead of destroying keeps the built list for the next Show.
        _ts.Reverse( () => { gameObject.SetActive( false ); } );
    }
}
