/*
 * Fetches the relay server's time and upcoming events, with its own error and exception handling.
 * GetRelayGetTime stores the server time offset and, only on success, chains into GetEventsComing
 * for the player's world and country. GetEventsComing passes the events it receives to
 * fcEventManager. Neither request shows the loading indicator.
 */
using UnityEngine;
using System;

using Facebook.MiniJSON;

/// <summary>
/// 서버로부터의 응답을 처리한다.
/// </summary>
public class WebHandler_Event : WebHandler
{
    public WebHandler_Event()
    {
        // Overwrites the static relay base address each time a handler is constructed.
        WebApiValrelioRelay.BaseUrlAddress = fcSingleton<fcPlayerInfo>.Instance.p_relay_base_address;
    }

    /// <summary>
    /// 응답에 대한 에러처리내용.
    /// </summary>
    protected override void ErrorCode( string packet_name, WebApiPacket packet, bool show_msg = true)
    {
        // Called from the Responded(false) path, and OnResponded passes false only when Error is
        // set, so Error is non-null here; for GetEventsComing, code 3 and subcode -1 give
        // GT_Error_GetEventsComing_3_-1.
        string gametext_key = "GT_Error_" + packet_name + "_" + packet.Error.Code.ToString() + "_" + packet.Error.Subcode.ToString();
        string msg = gametext_key;
        msg += "\n(" + packet.Error.Code.ToString() + "," + packet.Error.Subcode.ToString() + ")";
    }

    protected override void ExceptionMessage( string packet_name, string msg, bool show_msg = true)
    {
        // For example, the name GetRelayGetTime and the message X give "Exception -
        // GetRelayGetTime : X", shown in an OK box unless show_msg is false.
        string exception = "Exception - " + packet_name + " : " + msg;

        if (show_msg)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(exception, fcE_MESSAGE_BOX_TYPE.OK);
        }
    }

    public void GetEventsComing(int world_no, string nation_code)
    {
        // world_no is narrowed to short for the request.
        RelayGetEventsComing req = new RelayGetEventsComing((short)world_no, nation_code);

        req.Responded += (success) =>
        {
            if (success)
            {
                fcSingleton<fcEventManager>.Instance.SetEventWindowUI(req.Events);
            }
            else
            {
                ErrorCode("GetEventsComing", req);
            }

        };

        req.ExceptionOccurred += (msg) =>
        {
            ExceptionMessage("GetEventsComing", msg);
        };

        fcSingleton<WebApi>.Instance.Request(req, false);
    }

    public void GetRelayGetTime()
    {
        RelayGetTime req = new RelayGetTime();

        req.Responded += (success) =>
        {
            if (success)
            {
                fcSingleton<fcPlayerInfo>.Instance.p_relay_server_utc = req.Offset;
                GetEventsComing(fcSingleton<fcPlayerInfo>.Instance.p_world_no, fcSingleton<fcPlayerInfo>.Instance._user_country);
            }
            else
            {
                ErrorCode("GetRelayGetTime", req);
            }

        };

        req.ExceptionOccurred += (msg) =>
        {
            ExceptionMessage("GetRelayGetTime", msg);
        };

        fcSingleton<WebApi>.Instance.Request(req, false);
    }
}
