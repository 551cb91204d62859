/*
 * Runs the server-selection scene. Awake wires the Start button and finds the scroll view,
 * InitList fills the list and selects its first row after 0.3 seconds, and Update requests a fresh
 * world list every 10 seconds until a connection begins. Connect runs from the Start button, or at
 * once when the player changed. It may first warn that a faster server exists before asking the
 * load balancer for the chosen world.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcUISS_ServerSelect : fcUIScene {
    const string _start = "StartButton";

    fcUISS_ServerScrollView _scroll_view;
    public fcUISS_ServerScrollView p_scroll_view {
        get { return _scroll_view; }
    }

    float _acc_time;
    void Awake() {
        fcUIEventButton.EventClick(gameObject, _start, fcE_SOUND_TYPE.Button);
        fcGameObject.FindComponent<fcUISS_ServerScrollView>(gameObject, "ScrollView", ref _scroll_view);

        this.ResetUILabel();
    }

    public void ResetUILabel() {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title", "GT_ServerSelect");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _start, "GT_Start");
    }

    public override void _ChangeScene(int iPartType) {
        this.InitList();
    }

    /// <summary>
    /// Connect here reads p_world_no as it stands before the delayed Invoke_SelectItem runs.
    /// Setting _acc_time to 10 makes the first refresh come ten seconds later.
    /// </summary>
    public void InitList() {
        p_scroll_view.Init();
        base.Invoke("Invoke_SelectItem", 0.3f);

        _acc_time = 10.0f;
        _update = true;

        if (fcSingleton<fcPlayerInfo>.Instance.p_is_player_change)
            Connect();
    }

    void Invoke_SelectItem() {
        p_scroll_view.SelectItem(0);
    }

    /// <summary>
    /// Connect clears this once a load-balancer connection is requested, which stops the periodic
    /// world-list refresh.
    /// </summary>
    bool _update = true;
    void Update() {
        if (_update == false)
            return;

        _acc_time -= Time.deltaTime;
        if (_acc_time <= 0.0f) {
            _acc_time = 10.0f;
            this.RefreshServerList();
        }
    }

    void RefreshServerList() {
        fcSingleton<fcNetManager>.Instance.m_WebHandler_WorldManager.GetWorldList();
    }

    public override void _CloseScene() {

    }
    void Event_Click(string name) {
        if (_start == name) {
            Connect();
        }
    }

    /// <summary>
    /// The warning appears only when there is no last-played world (p_last_world_no 0), the chosen
    /// world's ping is at least 120 and another server with a measured ping is faster. Example: a
    /// chosen world at 150 and another at 90 shows the box. OK connects, while Cancel leaves the
    /// scene refreshing. A chosen world with no ping reports -1, which is below 120, so no warning
    /// appears.
    /// </summary>
    public void Connect() {
        #region Ping이 서버와 붙고 나서 바뀐상태라면 경고창을 띄운다.
        int world_ping = 0;
        List<int> _ping_list = new List<int>();
        foreach (var it in fcSingleton<fcNetManager>.Instance.m_serverList) {
            int ping = fcSingleton<fcNetManager>.Instance.GetPingInfo((it as fcServerInfo)._hostname);
            if ((it as fcServerInfo)._WorldServerNo == fcSingleton<fcPlayerInfo>.Instance.p_world_no)
                world_ping = ping;
            else {
                if (ping == -1)
                    continue;
                _ping_list.Add(ping);
            }
        }

        bool ping_change = false;
        foreach (var it in _ping_list) {
            if (it < world_ping) {
                ping_change = true;
                break;
            }
        }

        if (fcSingleton<fcPlayerInfo>.Instance.p_last_world_no == 0 && world_ping >= 120 && ping_change) {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Server_Ping_Bed"), fcE_MESSAGE_BOX_TYPE.OK_CANCEL,
                message_type => {
                    if(message_type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK) {
                        _update = false;
                        fcSingleton<fcNetManager>.Instance.m_packetHandler_Loadbalance.ConnectLoadbalance(fcSingleton<fcPlayerInfo>.Instance.p_world_no);
                    }
                });
            return;
        }
        #endregion

        _update = false;
        fcSingleton<fcNetManager>.Instance.m_packetHandler_Loadbalance.ConnectLoadbalance(fcSingleton<fcPlayerInfo>.Instance.p_world_no);
    }

    public void ResetColor() {
        p_scroll_view.ResetColor();
    }
}
