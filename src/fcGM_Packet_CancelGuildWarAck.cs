/*
 * Handles the reply to a guild war cancel request. SetData keeps the result code and the guild's
 * remaining points. Update writes them into the shared guild info and refreshes the request panel,
 * or shows an error message box.
 */
using UnityEngine;

public class fcGM_Packet_CancelGuildWarAck : fcGameMessage
{
    int _result;
    int _continent_key;
    int _guild_point;

    public fcGM_Packet_CancelGuildWarAck()
    {}
     
    //----------------------------------------------------------------------
    public override void SetData(byte[] pData)
    {
        fcPacket_CancelGuildWarAck   _packet = new fcPacket_CancelGuildWarAck();
        _packet.ByteToPacket(pData);
        _result = _packet.result;
    
        // The continent key is not read from the packet, so on success Update writes 0 into the
        // guild's continent key.
        _continent_key = 0;

        _guild_point = _packet.result_guild_point;
    }

    public override bool Update()
    {
        // Result 0 is success. -1 or any positive code shows the first error text with the code
        // put in place of {Value}. Every other negative value falls through to the second, fixed
        // error text.
        if (_result == 0)
        {
            fcSingleton<fcPlayerInfo>.Instance.p_guild_info._continent_key = _continent_key;
            fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info.public_info.point = _guild_point;

            // The request panel is refreshed only in MainScene and only when the guild match panel
            // exists.
            if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null &&
            fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene &&
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match != null)
            {
                fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match.
                    p_request_game.UpdateUILabel();
                 fcSingleton<fcUIManager>.Instance.p_stage_ui.p_guild_match.
                    p_request_game.p_scr.UpdateUI();
            }
        }
        else if (_result == -1 || _result > 0)
        {
            fcGameText.SetText("GT_GuildMatch_Request_Cencel_Error_1");
            fcGameText.Replace("{Value}", _result.ToString());
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage ( fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK, null );
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText ( "GT_GuildMatch_Request_Cencel_Error_2", fcE_MESSAGE_BOX_TYPE.OK, null );
        }

        return false;
    }
}
