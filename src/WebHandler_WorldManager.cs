/*
 * Queries a server-manager web API for the world list, the player's last world, one world's load
 * balancer, the server time and maintenance windows, and turns the answers into player state,
 * scene changes or message boxes. Each public method builds a request, attaches Responded and
 * ExceptionOccurred handlers, then submits it through the WebApi singleton, so results arrive only
 * inside those handlers. GetLastConnectWorld leads to GetWorld or GetWorldList, and GetWorld falls
 * back to GetWorldList when the world cannot be used. ShowMaintenanceMessage uses the time offset
 * stored by GetTimeServerManager.
 */
using System;
using UnityEngine;

public class WebHandler_WorldManager : WebHandler
{
    public WebHandler_WorldManager() : base()
    {
        // The base address is read once, here, into a static field shared by every server-manager
        // packet, so a later change to p_server_manager_base_address has no effect until another
        // instance is constructed.
        WebApiValrelioServerManagerPacket.BaseUrlAddress = fcSingleton<fcPlayerInfo>.Instance.p_server_manager_base_address;
    }

    protected override void ErrorCode(string packet_name, WebApiPacket packet, bool show_msg = true)
    {
        // Display a message informing the player about the error
        string msg = "GT_Error_" + packet_name + "_" + packet.Error.Code.ToString() + "_" + packet.Error.Subcode.ToString();
        msg += "\n(" + packet.Error.Code.ToString() + "," + packet.Error.Subcode.ToString() + ")";

        if (show_msg)
        {
            // Confirming any error box goes through GoLogin, so each error shown here ends on the
            // login scene or quits the app.
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(msg, fcE_MESSAGE_BOX_TYPE.OK, GoLogin);
        }
    }

    protected override void ExceptionMessage(string packet_name, string msg, bool show_msg = true)
    {
        string exception_msg = "Exception - " + packet_name + " : " + msg;

        if (show_msg)
        {
            // Display a message informing the player about the error
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(exception_msg, fcE_MESSAGE_BOX_TYPE.OK, GoLogin);
        }
    }

    private void GoLogin(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
    {        
        // The login scene has no earlier screen to return to, so the app quits instead of
        // reloading the same scene.
        if(fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.LoginScene)
        {
            Application.Quit();
        }
        else
        {
            fcSingleton<fcGameManager>.Instance.ChangeScene(fcE_GAMESCENE_TYPE.LoginScene);
        }
    }


    public void GetWorldList()
    {
        var req = new SMGetLoadBalancers(1);
        req.Responded += (success) =>
        {
            // The loading indicator is hidden before the branch, so it is cleared on both success
            // and failure responses.
            fcSingleton<fcUIManager>.Instance.p_loading.Show(false);

            if (success)
            {
                // Clearing first means a repeated call replaces the list rather than appending
                // duplicate worlds.
                fcSingleton<fcNetManager>.Instance.m_serverList.Clear();

                foreach (var world in req.Worlds)
                {
                    var info = new fcServerInfo();
                    info._WorldServerNo = world.WorldNo;
                    info.ready = world.Ready;
                    info._hostname = world.HostName;
                    info._port = world.HostPort;
                    info._maintenance = world.Maintenance;

                    fcSingleton<fcNetManager>.Instance.m_serverList.Add(info);
                }

                // When the server-select scene is already open, its list is rebuilt in place
                // instead of loading the scene again.
                if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.SelectServerScene)
                {
                    fcSingleton<fcUIManager>.Instance.p_server_select_ui.InitList();
                }
                else
                {
                    fcSingleton<fcGameManager>.Instance.ChangeScene(fcE_GAMESCENE_TYPE.SelectServerScene);
                }
            }
            else
            {
                ErrorCode("SMGetLoadBalancers", req, true);
            }
        };

        req.ExceptionOccurred += (msg) =>
        {
            ExceptionMessage("SMGetLoadBalancers", msg, true);
        };

        fcSingleton<WebApi>.Instance.Request(req, true);
    }

    public void GetLastConnectWorld()
    {
        var req = new SMGetLastConnection(1, fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no);
        req.Responded += (success) =>
        {
            if (success)
            {
                // The returned world is stored as both the current and the last world.
                GetWorld(req.WorldNo);
                fcSingleton<fcPlayerInfo>.Instance.p_world_no = req.WorldNo;
                fcSingleton<fcPlayerInfo>.Instance.p_last_world_no = req.WorldNo;
            }
            else
            {
                // With no usable last connection both world numbers reset to 0 and the player is
                // sent to the world list to pick one.
                fcSingleton<fcPlayerInfo>.Instance.p_world_no = 0;
                fcSingleton<fcPlayerInfo>.Instance.p_last_world_no = 0;

                GetWorldList();
            }
        };

        req.ExceptionOccurred += (msg) =>
        {
            ExceptionMessage("SMGetLastConnection", msg, true);
        };

        fcSingleton<WebApi>.Instance.Request(req, true);
    }

    public void GetWorld(short world_server_no)
    {
        var req = new SMGetLoadBalancer(1, world_server_no);
        req.Responded += (success) =>
        {
            if (success)
            {
                // Host and port are stored even when the world turns out to be unavailable.
                fcSingleton<fcPlayerInfo>.Instance.p_loadbalance_ip = req.HostName;
                fcSingleton<fcPlayerInfo>.Instance.p_loadbalance_port = req.HostPort;

                // Only a world that is ready and not under maintenance is connected; otherwise the
                // world list is requested so the player can choose another.
                if (req.Ready && !req.Maintenance)
                {
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Loadbalance.ConnectLoadbalance(req.WorldNo);
                }
                else
                {
                    GetWorldList();
                }
            }
            else
            {
                // The error box is shown and the world list is requested right away, without
                // waiting for the box to be confirmed.
                ErrorCode("SMGetLoadBalancer", req);
                GetWorldList();
            }
        };

        req.ExceptionOccurred += (msg) =>
        {
            ExceptionMessage("SMGetLoadBalancer", msg);
            GetWorldList();
        };

        fcSingleton<WebApi>.Instance.Request(req, true);
    }

    /// <summary>
    /// Receives the maintenance progress flag and its end time.
    /// </summary>
    public delegate void Callback_Maintenance(bool process, System.DateTime end_time);

    public void GetTimeServerManager(Callback_Maintenance call_back = null)
    {
        var req = new SMGetTime();
        req.Responded += (success) =>
        {
            if (success)
            {
                // This offset is what ShowMaintenanceMessage later adds to the UTC time to get the
                // server's clock.
                fcSingleton<fcPlayerInfo>.Instance.p_server_manager_utc = req.Offset;
                // The whole-world maintenance check is sent only after the time request succeeds,
                // so the callback never runs if SMGetTime fails.
                var whole_req = new SMGetWholeWorldMaintenance(1);
                whole_req.Responded += (whole_success) =>
                {
                    if (whole_success)
                    {
                        if (call_back != null)
                            call_back(whole_req.Progress, whole_req.EndTime);
                    }
                    else
                    {
                        ErrorCode("SMGetWholeWorldMaintenance", whole_req);
                    }
                };

                whole_req.ExceptionOccurred += (msg) =>
                {
                    ExceptionMessage("SMGetWholeWorldMaintenance", msg, true);
                };

                fcSingleton<WebApi>.Instance.Request(whole_req, false);
            }
            else
            {
                ErrorCode("SMGetTime", req, true);
            }
        };

        req.ExceptionOccurred += (msg) =>
        {
            ExceptionMessage("SMGetTime", msg, true);
        };

        fcSingleton<WebApi>.Instance.Request(req, false);
    }

    public void GetWorldMaintenance(int world_no, Callback_Maintenance call_back = null)
    {
        var req = new SMGetWorldMaintenance(1, (short)world_no);
        req.Responded += (success) =>
        {
            if (success)
            {
                if (call_back != null)
                    call_back(req.Progress, req.EndTime);
            }
            else
            {
                // A world number of 0 keeps failures silent, and in that case the callback is not
                // called either.
                ErrorCode("SMGetWorldMaintenance", req, world_no != 0);
            }
        };

        req.ExceptionOccurred += (msg) =>
        {
            ExceptionMessage("SMGetWorldMaintenance", msg, world_no != 0);
        };

        fcSingleton<WebApi>.Instance.Request(req, false);
    }

    public void ShowMaintenanceMessage(DateTime end_time, bool save_log = false)
    {
        // Without a message box nothing is computed or shown.
        if (fcSingleton<fcUIManager>.Instance.p_message_box == null)
        {
            return;
        }

        string msg = fcSingleton<fcGameText>.Instance.GetText("GT_Maintenance");
        // Server time is the UTC time from GetGoogleUTC plus the stored offset in seconds.
        DateTime ServerUTCTime = fcGlobalObject.GetGoogleUTC(0).AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_server_manager_utc);
        DateTime m_TargetTime = DateTime.Now.AddSeconds((end_time - ServerUTCTime).TotalSeconds);
        // md works out to end_time minus server time: with the server at 12:15 and the end at
        // 14:30 it is 2h15m; for 1 day 3h the hour text is 3 + 1*24 = 27.
        TimeSpan md = m_TargetTime - DateTime.Now;

        if (md.TotalSeconds > 0)
        {
            msg = msg.Replace("{Hour}", (md.Hours + (md.Days * 24)).ToString());
            msg = msg.Replace("{Minute}", md.Minutes.ToString());
        }
        else
        {
            // Once the end time has passed, the placeholders are blanked instead of showing zero
            // or negative values.
            msg = msg.Replace("{Hour}", string.Empty);
            msg = msg.Replace("{Minute}", string.Empty);
        }

        fcE_MESSAGE_BOX_TYPE msgbox_type = fcE_MESSAGE_BOX_TYPE.OK;
        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(msg, msgbox_type, (confirm_type) =>
        {
            switch (confirm_type)
            {
                case fcE_MESSAGE_BOX_CONFIRM_TYPE.OK:
                    // Outside the server-select scene confirming quits the app; on that scene the
                    // box simply closes so another world can be chosen.
                    if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.SelectServerScene)
                    {
                        if (save_log)
                        {
                            fcTrackEvent.TrackEvent("Process", "GameStartFailed", "05.ShowMaintenanceMessage");
                        }
                        Application.Quit();
                    }
                    break;
            }
        });
    }
}
