/*
 * Builds the server-selection list, where each server in the network manager's list becomes a row
 * with a name, a six-bar ping meter and a state text. fcUISS_ServerScrollView.Init ranks the
 * servers: the current world comes first, then the last-played world, then the others by readiness
 * and measured ping. It creates one fcUISS_ServerItem per server and hands it an fcServerData that
 * pairs the display name with the server record. Each item refreshes its ping display once a
 * second. Selecting an item copies its world number, host and port into the player info singleton,
 * and the shared scroll view clears every other item's highlight.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcServerData {
    public string _server_name;
    public fcServerInfo _server_info;
}

public class fcUISS_ServerItem : MonoBehaviour {
    UILabel _name;
    UILabel _state;
    const int _PING_COUNT = 6;
    UISprite[] _ping_status = new UISprite[_PING_COUNT];
    fcUISS_ServerScrollView _sv;
    public fcUISS_ServerScrollView p_sv {
        get { return _sv; }
        set { _sv = value; }
    }

    fcServerData _info;
    public fcServerData p_info {
        get { return _info; }
    }

    UISprite _select;
    void Awake() {
        fcGameObject.FindComponent<UILabel>(gameObject, "Name" ,ref _name);
        fcGameObject.FindComponent<UILabel>(gameObject, "State", ref _state);

        // Bar sprites are found as Ping1_Position to Ping6_Position, so index 0 is the first bar.
        for (int i = 0; i < _PING_COUNT; ++i) {
            string key = "Ping" + (i + 1).ToString() + "_Position";
            fcGameObject.FindComponent<UISprite>(gameObject, key, ref _ping_status[i]);
        }
        fcGameObject.FindComponent<UISprite>(gameObject, "Select", ref _select);
        _select.gameObject.SetActive(false);
    }

    /// <summary>
    /// The state text defaults to disabled. Only servers not under maintenance are refreshed here,
    /// and only ready ones are registered for pinging. A maintenance server gets its text on the
    /// first Update, which refreshes at once because _update_time starts at 0.
    /// </summary>
    public void SetData(object data) {
        fcServerData info = data as fcServerData;
        _info = info;
        _name.text = info._server_name;

        _state.text = fcSingleton<fcGameText>.Instance.GetText("GT_ServerState_Disable");

        if (_info._server_info._maintenance == false) {
            if (p_info._server_info.ready) {
                fcSingleton<fcNetManager>.Instance.AddPingInfo(p_info._server_info._hostname);
            }
            _UpdatePing();
        }
    }

    void _UpdatePing() {
        int ping = -1;
        if (p_info._server_info.ready) {
            ping = fcSingleton<fcNetManager>.Instance.GetPingInfo(p_info._server_info._hostname);
        }

        // The baseline comes from the flags. Maintenance gives the maintenance text and no bars,
        // ready gives six green bars and the open text, and anything else gives zero bars.
        int on_image = 0;
        string sprite_name = "Ping_Disable";
        if (p_info._server_info._maintenance == true) {
            _state.text = fcSingleton<fcGameText>.Instance.GetText("GT_ServerState_Maintenance");
        } else {
            if (p_info._server_info.ready && !p_info._server_info._maintenance) {
                on_image = 6;
                sprite_name = "Ping_Green";
                _state.text = fcSingleton<fcGameText>.Instance.GetText("GT_ServerState_Open");
            }
        }

        // A measured ping overrides the baseline. Example: 150 falls under 180, which gives four
        // yellow bars, the yellow state text unless the server is under maintenance, and a new
        // line reading (ping : 150).
        if (ping >= 0) {
            if (ping < 80) {
                on_image = 6;
                sprite_name = "Ping_Green";
                if (p_info._server_info._maintenance == false) {
                    _state.text = fcSingleton<fcGameText>.Instance.GetText("GT_ServerState_Green");
                }
            } else if (ping < 120) {
                on_image = 5;
                sprite_name = "Ping_Green";
                if (p_info._server_info._maintenance == false) {
                    _state.text = fcSingleton<fcGameText>.Instance.GetText("GT_ServerState_Green");
                }
            } else if (ping < 180) {
                on_image = 4;
                sprite_name = "Ping_Yellow";
                if (p_info._server_info._maintenance == false) {
                    _state.text = fcSingleton<fcGameText>.Instance.GetText("GT_ServerState_Yellow");
                }
            } else if (ping < 250) {
                on_image = 3;
                sprite_name = "Ping_Yellow";
                if (p_info._server_info._maintenance == false) {
                    _state.text = fcSingleton<fcGameText>.Instance.GetText("GT_ServerState_Yellow");
                }
            } else if (ping < 400) {
                on_image = 2;
                sprite_name = "Ping_Red";
                if (p_info._server_info._maintenance == false) {
                    _state.text = fcSingleton<fcGameText>.Instance.GetText("GT_ServerState_Red");
                }
            } else {
                on_image = 1;
                sprite_name = "Ping_Red";
                if (p_info._server_info._maintenance == false) {
                    _state.text = fcSingleton<fcGameText>.Instance.GetText("GT_ServerState_Red");
                }
            }

            _state.text += "\n(ping : " + ping.ToString() + ")";
        }

        // With on_image 4, bars 0 to 3 take the sprite and bars 4 and 5 are disabled.
        for (int i = 0; i < _PING_COUNT; ++i) {
            if (i < on_image) {
                _ping_status[i].spriteName = sprite_name;
            }
            else {
                _ping_status[i].spriteName = "Ping_Disable";
            }
        }
    }

    void OnClick() {
        // An already highlighted row ignores clicks.
        if (_select.gameObject.activeSelf == false)
            Select();
    }

    /// <summary>
    /// Stores the world number, host and port in the player info, and Connect in the server-select
    /// scene reads the world number from there. p_sv.ResetColor clears every row, this one
    /// included, so the highlight is turned on after it.
    /// </summary>
    public void Select() {
        fcSingleton<fcPlayerInfo>.Instance.p_world_no = p_info._server_info._WorldServerNo;
        fcSingleton<fcPlayerInfo>.Instance.p_loadbalance_ip = p_info._server_info._hostname;

        fcSingleton<fcPlayerInfo>.Instance.p_loadbalance_port = p_info._server_info._port;

        p_sv.ResetColor();
        this._select.gameObject.SetActive(true);

    }

    public void ResetColor() {
        this._select.gameObject.SetActive(false);
    }

    public void SetPing(int ping) {
        
    }

    float _update_time;
    void Update() {
        _update_time -= Time.deltaTime;
        if (_update_time <= 0.0f) {
            _UpdatePing();
            _update_time = 1.0f;
        }
    }
}


public class fcUISS_ServerScrollView : fcUIScrollView {

    List<fcServerInfo> server_list = new List<fcServerInfo>();

    /// <summary>
    /// Lower order sorts first: 1 for the current world, 2 for the last-played world, 1000000 for a
    /// ready server without a ping, 2000000 plus the ping for a ready server with one, and 4000000
    /// for a server that is not ready. Example: pings of 50 and 90 give 2000050 and 2000090. The
    /// key is written into the shared fcServerInfo objects themselves.
    /// </summary>
    public override void Init() {
        this.DeleteItemAll();

        server_list.Clear();
        foreach (fcServerInfo info in fcSingleton<fcNetManager>.Instance.m_serverList) {
            if (info._WorldServerNo == fcSingleton<fcPlayerInfo>.Instance.p_world_no) {
                info.order = 1;
            } else if (info._WorldServerNo == fcSingleton<fcPlayerInfo>.Instance.p_last_world_no) {
                info.order = 2;
            } else if (info.ready) {
                int ping = fcSingleton<fcNetManager>.Instance.GetPingInfo(info._hostname);
                if (ping == -1) {
                    info.order = 1000000;
                } else {
                    info.order = 2000000 + ping;
                }
            } else {
                info.order = 4000000;
            }

            server_list.Add(info);
        }

        // List.Sort is not stable, so servers with equal keys may come out in any order.
        server_list.Sort((fcServerInfo m1, fcServerInfo m2) => {
            return m1.order.CompareTo(m2.order);
        });

        foreach (fcServerInfo info in server_list) {
            this._AddServerInfo(info);
        }

        base.AfterDo();
    }
    /// <summary>
    /// Example label: world 3 with no GT_WorldName_3 text becomes world : 3, and the last-played
    /// and maintenance tags are appended when they apply.
    /// </summary>
    void _AddServerInfo(fcServerInfo info) {
        fcUISS_ServerItem item = base.AddItem<fcUISS_ServerItem>("ServerItem");

        fcServerData data = new fcServerData();
        string worldName = fcSingleton<fcGameText>.Instance.GetText("GT_WorldName_" + info._WorldServerNo.ToString(), false);
        if (worldName.Length <= 0)
            worldName = info._WorldServerNo.ToString();

        data._server_name = "world : " + worldName;

        if (info._WorldServerNo == fcSingleton<fcPlayerInfo>.Instance.p_last_world_no) {    // 최근에 플레이 했던 서버
            data._server_name += " " + fcSingleton<fcGameText>.Instance.GetText("GT_LastSelectServer");
        }

        if (info._maintenance == true) {
            data._server_name += " " + fcSingleton<fcGameText>.Instance.GetText("GT_Maintenance_Server");
        }

        data._server_info = info;
        // p_sv must be set before the row can be selected, since Select calls back into this view.
        item.p_sv = this;
        item.SetData(data);
    }

    public void ResetColor() {
        foreach (Transform trans in _go_grid.transform) {
            fcUISS_ServerItem item = trans.gameObject.GetComponent<fcUISS_ServerItem>();
            if (item == null)
                continue;
            item.ResetColor();
        }
    }

    /// <summary>
    /// Out-of-range indexes are ignored, and index 0 is the top row after Init's sort.
    /// </summary>
    public void SelectItem(int index) {
        if (index >= this.GetChildCount())
            return;

        fcUISS_ServerItem item = base.GetChild<fcUISS_ServerItem>(index);
        if (item == null)
            return;

        item.Select();
    }

    protected override void OnDragStartPos() {

    }
    protected override void OnDragEndPos() {

    }
}
