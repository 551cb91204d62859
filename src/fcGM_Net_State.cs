/*
 * Handles two server replies in the login flow: the login acknowledgement and the account's
 * character list. Each message decodes its packet in SetData, then Update acts on the stored
 * fields through shared singletons for player info, UI, network and game state. A successful login
 * stores the credentials and requests the character list, which the second class handles. That
 * class fills the base info list, picks a character, then shows the select screen, requests basic
 * info or changes to the main scene.
 */
using UnityEngine;
using System;

public class fcGM_Net_PlayerLoginAck : fcGameMessage
{
    /// <summary>
    /// Decoded result code. None means success, and Update branches on it.
    /// </summary>
    private fcE_NAK_TYPE _result;
    private int _credentials;
    private string _message = string.Empty;

    public fcGM_Net_PlayerLoginAck() { }

    public override void SetData(byte[] pData)
    {
        fcPacket_PlayerLoginAck packet = new fcPacket_PlayerLoginAck();
        packet.ByteToPacket(pData);

        // SetData must run before Update, because Update reads only these fields.
        _result = (fcE_NAK_TYPE)packet.result;
        _credentials = (int)packet.credentials;
    }

    public override bool Update()
    {
        if (_result == fcE_NAK_TYPE.None)
        {
            // On success, the main init flag is cleared and the event manager reinitialised before
            // the credentials are stored and the request is sent.
            fcSingleton<fcPlayerInfo>.Instance.p_init_main = false;
            fcSingleton<fcEventManager>.Instance.Init();

            fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials = _credentials;
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Auth.Packet_GetPlayerListReq();	//请求账号的角色列表
        }
        else if (_result == fcE_NAK_TYPE.InternalServerError)
        {
            // The text key is built from the enum name, for example "GT_NAK_InternalServerError".
            // Confirming the box logs out with the stored login type instead of quitting.
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_NAK_" + _result.ToString(), true), fcE_MESSAGE_BOX_TYPE.OK,
                delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm_type) {
                fcSingleton<fcGameManager>.Instance.Logout(fcSingleton<fcPlayerInfo>.Instance.p_login_type);
            });
        }
        else
        {
            _message = fcSingleton<fcGameText>.Instance.GetText("GT_NAK_" + _result.ToString(), true);
            // For a data version error, the local data version is appended in parentheses after
            // the message text.
            if (_result == fcE_NAK_TYPE.Error_DataVerion)
            {
                _message += "(";
                _message += fcSingleton<fcDataManager>.Instance._data_version.ToString();
                _message += ")";
            }

            fcTrackEvent.TrackEvent("Process", "GameStartFailed", "12.PlayerLoginAck", "12.GT_NAK_" + _result.ToString(), 0, true);
            // Any other failure is tracked, then shown with retry wording added. Confirming calls
            // _GameQuit, which quits the game.
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcUIManager>.Instance.p_message_box.GetAddTryMessage(_message, true), fcE_MESSAGE_BOX_TYPE.OK, _GameQuit);
        }
        return false;
    }

    private void _GameQuit(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
    {
        fcSingleton<fcGameManager>.Instance.Quit();
    }
}

public class fcGM_Net_GetPlayerListAck : fcGameMessage
{
    private fcPlayerBaseInfo _account_info;
    private ulong _last_login_player_no;

    public fcGM_Net_GetPlayerListAck() { }

    public fcGM_Net_GetPlayerListAck(fcPlayerBaseInfo account_info)
    {
        _account_info = account_info;
        // Marks the player as created when the given name is non-empty.
        fcSingleton<fcPlayerInfo>.Instance.p_is_created_player = account_info.m_name.Length > 0 ? true : false;
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_GetPlayerListAck packet = new fcPacket_GetPlayerListAck();
        packet.ByteToPacket(pData);

        if (packet.login_player_list_count > 0)
        {
            // Chat block time and reason are read from the current base info and copied onto every
            // new entry, so each character carries the account's values.
            DateTime chatBlockTime = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_chat_block_time;
            int chatBlockReason = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_chat_block_reason;
            _last_login_player_no = packet.last_login_player_no;
            fcSingleton<fcPlayerInfo>.Instance.p_base_info_list.Clear();
            for (int i = 0; i < (int)packet.login_player_list_count; ++i)
            {
                fcPlayerBaseInfo player_base_info = new fcPlayerBaseInfo();
                player_base_info.m_account_no = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no;
                player_base_info.m_player_no = packet.login_player_list[i].player_no;
                player_base_info.m_name = fcNetManager.ConvertString(packet.login_player_list[i].name);
                player_base_info.m_chat_block_time = chatBlockTime;
                player_base_info.m_chat_block_reason = chatBlockReason;
                fcSingleton<fcPlayerInfo>.Instance.p_base_info_list.Add(player_base_info);
                // The entry whose number equals the last login number becomes the account info
                // passed to Init in Update.
                if (packet.last_login_player_no == player_base_info.m_player_no)
                {
                    _account_info = player_base_info;
                }
            }

            // Fallback when no entry matched, for example three entries with last_login_player_no
            // 0, which selects the first entry.
            if (_account_info == null && fcSingleton<fcPlayerInfo>.Instance.p_base_info_list.Count > 0)
            {
                _account_info = fcSingleton<fcPlayerInfo>.Instance.p_base_info_list[0];
            }

            fcSingleton<fcPlayerInfo>.Instance.p_is_created_player = true;
        }
        else
        {
            // A count of zero means the account has no character, and this is tracked as the
            // character creation step.
            fcSingleton<fcPlayerInfo>.Instance.p_is_created_player = false;
            fcTrackEvent.TrackEvent("Process", "CharacterCreate", "01.CreatePlayer", string.Empty, 0, true);
        }
    }

    public override bool Update()
    {
        if (_account_info != null)
        {
            fcSingleton<fcPlayerInfo>.Instance.Init(_account_info);
        }

        if (fcSingleton<fcPlayerInfo>.Instance.p_is_created_player)
        {
            // The select screen opens when there is no last login and more than one character, or
            // when a player change is in progress. One character with no last login instead
            // requests basic info directly.
            if ((_last_login_player_no == 0 && fcSingleton<fcPlayerInfo>.Instance.p_base_info_list.Count > 1) || fcSingleton<fcPlayerInfo>.Instance.p_is_player_change)
                fcSingleton<fcUIManager>.Instance.p_player_select.Show(true);
            else
                fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_GetPlayerBasicInfoReq();
        }
        else
        {
            fcSingleton<fcGameManager>.Instance.ChangeScene(fcE_GAMESCENE_TYPE.MainScene);
        }
        return false;
    }
}
