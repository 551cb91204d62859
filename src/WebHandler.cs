/*
 * Reports failed web requests to the player through the UI manager's message box, either as
 * localized error text or as a raw exception message.
 */
using System;

public class WebHandler
{
    string _show_message = string.Empty;
    public WebHandler()
    {
    }

    protected virtual void ErrorCode(string packet_name, WebApiPacket packet, bool show_msg = true)
    {
        // For packet_name "Login" with code 3 and subcode 1, the id is GT_Error_Login_3_1 and the
        // shown text ends in (3,1). SetText runs even when show_msg is false.
        string message_id = "GT_Error_" + packet_name + "_" + packet.Error.Code + "_" + packet.Error.Subcode;
        fcGameText.SetText(message_id);

        string debug_message = "(" + packet.Error.Code + "," + packet.Error.Subcode + ")";

        if (show_msg)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text + debug_message);
        }
    }
    protected virtual void ExceptionMessage(string packet_name, string msg, bool show_msg = true)
    {
        string debug_message = "Exception - " + packet_name + " : " + msg;

        if (show_msg)
        {
            // Only a message that is actually shown is kept in _show_message.
            _show_message = debug_message;
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(_show_message);
        }
    }
    /// <summary>
    /// The confirm argument is ignored, so every call quits the game.
    /// </summary>
    void _GameQuit(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
    {
        fcSingleton<fcGameManager>.Instance.Quit();
    }
}
