/*
 * Shows a waiting panel while a party search runs: Show resets an elapsed-seconds counter and
 * opens the panel, Update then ticks a "( m : ss )" label and spins the loading bar each frame,
 * and the cancel button sends the cancel request that matches the search type given to Show. While
 * the panel is up the title bar's asset collider is switched off. It is switched back on only in
 * the callback that ends the closing tween, which also hides the Base object. Back input is
 * claimed while the panel is shown, and a change to the main scene closes it.
 */
using System;
using UnityEngine;

public class fcUIG_Party_Loading : fcUIGlobal
{
    // 나가기.
    private const string _btn_cancel = "Btn_Cancel";

    private UISprite _loading_bar;
    private float _rotate_value = 0.0f;

    private DateTime _update_time;
    private double _update_time_sum;
    private int _delay_time = 0;
    private fcE_Party_Loading_Type _type;
    
    protected fcUITween _ts;								// tween 정보.
    private GameObject _go_base;
    
    /// <summary>
    /// Base starts inactive in Awake, so this stays false until Show runs.
    /// </summary>
    public bool p_is_active { get { return _go_base.activeSelf; } }

    // 시작.
    private void Awake ()
    {
        // Event 등록.
        fcUIEventButton.EventClick (gameObject, _btn_cancel, fcE_SOUND_TYPE.Button);
        
        fcGameObject.FindComponent (gameObject, "BG", ref _ts, true);
        fcGameObject.FindComponent (gameObject, "bar", ref _loading_bar, false);
        _go_base = fcGameObject.FindChild(gameObject, "Base");
        _go_base.SetActive (false);
    }
    
    public override bool OnBack()
    {
        if( p_is_active == true )
            return true;
        
        return false;
    }

    public override void ChangeScene(fcE_UI_TYPE type, int part)
    {
        switch (type)
        {
            case fcE_UI_TYPE.M_Main:
                if( p_is_active == true )
                    Close();
                break;
        }
    }

    // 갱신.
    private void Update ()
    {
        if (p_is_active == false)
        {
            return;
        }

        TimeSpan span = DateTime.Now - _update_time;
        _update_time = DateTime.Now;

        _update_time_sum += span.TotalSeconds;

        // Whole seconds are counted by adding up frame gaps, and the sum is reset to zero rather
        // than reduced by one, so any leftover fraction is dropped at each tick. Example:
        // _delay_time 65 gives sec 5, so the label reads "( 1 : 05 )".
        if (_update_time_sum >= 1) {
            _delay_time++;

            int sec = _delay_time %60;
            string time = sec < 10? "( " + _delay_time /60 + " : 0" + sec + " )" : "( " + _delay_time /60 + " : " + sec + " )";

            fcSingleton<fcUIManager>.Instance.SetUILabel (gameObject, "Time_Label", time, false);

            _update_time_sum = 0;
        }

        // The bar turns at 200 degrees per second, scaled by the frame delta.
        _rotate_value = 200f * fcGlobalObject.p_GlobalObject.p_delta_time;
        _loading_bar.transform.Rotate(0f, 0f, _rotate_value);
    }

    public void Show (fcE_Party_Loading_Type type , bool master = true) {
        _type = type;
        _rotate_value = 0;
        _update_time = DateTime.Now;
        _update_time_sum = 0;
        _delay_time = 0;
        _go_base.SetActive (true);

        // The cancel button is shown only when master is true, so other members cannot cancel the
        // search from this panel.
        fcGameObject.FindChild (gameObject , _btn_cancel).SetActive(master);

        fcSingleton<fcUIManager >.Instance.p_titlebar.AssetCollider (false);
        fcSingleton<fcUIManager>.Instance.SetUILabel (gameObject, "Contents_Label", "GT_Raid_System_Message_6", true);
        fcSingleton<fcUIManager >.Instance.SetUILabelButton (gameObject, _btn_cancel, "GT_ITEM_CANCEL", true);

        if(_ts != null)
            _ts.Forward();
    }

    public void Close() {
        if (_ts != null) {
            _ts.Reverse(() => { 
                fcSingleton<fcUIManager >.Instance.p_titlebar.AssetCollider (true);
                _go_base.SetActive (false);
            });
        }
    }

    // Event.
    private void Event_Click(string strName)
    {
        // 닫기
        if (strName == _btn_cancel)
        {
            switch (_type) {
            case fcE_Party_Loading_Type.Raid:
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_CancelFindingRaidPartyPlayersReq();
                break;
            case fcE_Party_Loading_Type.DeathMatch:
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_CancelFindingDeathMatchPartyPlayersReq ();
                break;
            case fcE_Party_Loading_Type.PartyHelper:
                fcSingleton<fcNetManager >.Instance.m_packetHandler_Party.CancelHelpRaidReq ();
                break;
            }
        }
    }
}
