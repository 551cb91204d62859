/*
 * Shows a popup with another hero's spare skills in a scroll view, opened by Show and hidden by
 * Close or its buttons.
 */
using UnityEngine;

public class fcUIM_OtherPlayerInfo_AngelStoneInfoWindow : MonoBehaviour
{
    #region Const
    const string _btn_bg = "FullBG";
    const string _bnt_exit = "Btn_Exit";
    #endregion

    #region Member Variable
    /// <summary>
    /// Found lazily in p_is_active under "Window".
    /// </summary>
    protected fcUITween         _ts;

    fcUIM_OtherPlayerInfo_SpareSkill_ScrollView _scr;

    fcCharacter _ct;
    #endregion

    #region Init & Event_Click<MonoBehaviour>

    #endregion

    #region Private method
    #endregion

    #region Public Method
    /// <summary>
    /// On first access it looks up the tween and deactivates it, so the window starts hidden.
    /// </summary>
    public bool p_is_active
    {
        get
        {
            if( _ts == null )
            {
                _ts = fcGameObject.FindComponent<fcUITween>( gameObject, "Window", ref _ts, true );
                _ts.gameObject.SetActive( false );
            }

            return _ts.gameObject.activeSelf;
        }
    }

    public void Show( fcCharacter ct )
    {
        _ct = ct;

        // Returns without doing anything if the window is already open or no hero is given.
        if( p_is_active || _ct == null )
        {
            return;
        }

        // Click handlers are registered again on every Show.
        fcUIEventButton.EventClick( gameObject, _btn_bg, fcE_SOUND_TYPE.Button );
        fcUIEventButton.EventClick( gameObject, _bnt_exit, fcE_SOUND_TYPE.Button );
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, _btn_bg, true );

        fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Title_Label", "GT_SkillDeck_Tile", true );

        _ts.gameObject.SetActive( true );

        // Fills the list through a coroutine.
        StartCoroutine( UpdateUI() );

        if( _ts != null )
        {
            _ts.Forward(delegate()
            {
                return;
            });
        }
    }

    /// <summary>
    /// Waits one frame after finding the scroll view before creating the items for _ct.
    /// </summary>
    System.Collections.IEnumerator UpdateUI()
    {
        fcGameObject.FindComponent<fcUIM_OtherPlayerInfo_SpareSkill_ScrollView>( this.gameObject, "ScrollView", ref _scr, false );

        yield return null;

        _scr.CreateItem( _ct );
    }

    /// <summary>
    /// Fades out, then hides the background and the window.
    /// </summary>
    public void Close()
    {
        if( _ts != null )
        {
            _ts.Reverse(delegate()
            {
                fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, _btn_bg, false );

                _ts.gameObject.SetActive( false );
            });
        }
    }
    #endregion

    #region
    /// <summary>
    /// Both the background and the exit button close the window.
    /// </summary>
    void Event_Click( string strName )
    {
        if( strName == _btn_bg || strName == _bnt_exit )
        {
            Close();
        }
    }
    #endregion
}
