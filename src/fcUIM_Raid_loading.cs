/*
 * Drives the raid matchmaking wait screen: it spins a loading bar, counts waited seconds into an
 * m:ss label, and lets the party master cancel the search. Awake wires up the bar, cancel button
 * and tween; SetData opens the panel; Update ticks the timer once per second of wall-clock time.
 */
using UnityEngine;

public class fcUIM_Raid_Loading : MonoBehaviour
{
	private const string _btn_cancel 	= "Btn_Cancel";
	private UISprite 	_loading_bar	= null;
    private float       _rotate_value    = 0;
    private System.DateTime _update_time;
    private double _update_time_sum;
    private int _delay_time;
    protected fcUITween _ts;

    #region MonoBehaviour
    void Awake()
    {
        fcGameObject.FindComponent<UISprite>(gameObject, "bar", ref _loading_bar);
        fcUIEventButton.EventClick(gameObject, _btn_cancel);
        _ts = fcGameObject.FindComponent<fcUITween>(gameObject, "BG", ref _ts, true);
        _SetLabel();
    }

    void Update()
    {
        // _update_time starts at its default DateTime, so the first frame's difference is huge and
        // UpdateUI runs at once, showing ( 0 : 01 ) immediately.
        var val = System.DateTime.Now - _update_time;
        _update_time = System.DateTime.Now;

        _update_time_sum += val.TotalSeconds;

        if (_update_time_sum >= 1.0)
        {
            UpdateUI();
            // The sum is set to zero rather than reduced by one, so any overshoot past a second is
            // dropped.
            _update_time_sum = 0.0;
        }

        // Rotates the bar by 200 times the global delta time, in degrees about z, each frame.
        _rotate_value = 200 * fcGlobalObject.p_GlobalObject.p_delta_time;
        _loading_bar.transform.Rotate(0, 0, _rotate_value);
    }
    #endregion

    #region public
    public void SetData(bool master)
    {
        if (_ts != null)
            _ts.Forward();

        // Only the party master sees the cancel button.
        fcGameObject.FindChild(gameObject, _btn_cancel).SetActive(master);
        fcSingleton<fcUIManager>.Instance.p_titlebar.AssetCollider(false);
    }
    #endregion

    #region Event
    void Event_Click(string strName)
    {
        if (strName == _btn_cancel)
        {
            // With no mission set, the click does nothing.
            if (fcSingleton<fcPartyManager>.Instance.p_party_info._mission == null)
                return;

            // Raid missions cancel the raid search; every other mission type sends the death match
            // cancel.
            if (fcSingleton<fcPartyManager>.Instance.p_party_info._mission._mission_type == fcE_MISSION_TYPE.Raid)
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_CancelFindingRaidPartyPlayersReq();
            else
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_CancelFindingDeathMatchPartyPlayersReq();                
        }
    }
    #endregion

    private void _SetLabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Contents_Label", "GT_Raid_System_Message_6", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_cancel, "GT_ITEM_CANCEL", true);
    }

    #region UpdateUI
    void UpdateUI()
    {
        _delay_time++;

        // Splits the count into minutes and seconds, padding seconds below 10; 65 gives ( 1 : 05
        // ), 600 gives ( 10 : 00 ).
        var sec = _delay_time % 60;

        if (sec < 10)
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Time_Label", "( " + _delay_time / 60 + " : 0" + sec + " )", false);
        else
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Time_Label", "( " + _delay_time / 60 + " : " + sec + " )", false);
    }
    #endregion
}
