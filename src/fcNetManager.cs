/*
 * Owns the game and community fcNetClient connections and drives both from Update each frame. It
 * keeps the game link alive with timed keep-alive requests and dispatches received packets from
 * both clients. It then turns a nonzero game error step into cleanup, an automatic reconnect or a
 * message box, depending on the current scene. Packet types map to game messages through the
 * static handler list, searched in registration order. A per-address table tracks Unity Ping
 * probes and their last values, and static helpers copy fixed-length char buffers, optionally
 * XOR-masked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//===============================================
// fcNetClient manager that interlocks the network part with the
// engine for Fantasy Colosseum
//===============================================

public class fcServerInfo
{
    public int _WorldServerNo = 0;
    public string _hostname = string.Empty;
    public int _port = 0;
	public bool ready = false;
	public int order = 0;
	public bool _maintenance = false;
}

/// <summary>
/// Holds one address's ping probe: _ping_value stays -1 until a result is stored, and
/// _update_ping_time counts down from UPDATE_TIME seconds before the probe is dropped.
/// </summary>
public class fcPingInfo
{
    public Ping _ping_info = null;

    public int _ping_value = -1;
    public float _update_ping_time = UPDATE_TIME;

    public const float UPDATE_TIME = 30.0f;

    /// <summary>
    /// Destroys any running Ping and restarts the countdown; passing the current value keeps the
    /// last result while clearing the probe, so a later AddPingInfo can start a fresh one.
    /// </summary>
    public void Reset(int value = -1)
    {
        if (_ping_info != null)
            _ping_info.DestroyPing();
        _ping_info = null;
        _ping_value = value;
        _update_ping_time = UPDATE_TIME;
    }
}

public class fcNetManager : fcSingleton<fcNetManager>
{
    public fcNetClient _net_client = new fcNetClient(fcE_NET_TYPE.Game);
    public fcNetClient _net_client_chat = new fcNetClient(fcE_NET_TYPE.Community);

    public WebHandler_Auth                      m_WebHandler_Auth                   = new WebHandler_Auth();    
    public WebHandler_WorldManager              m_WebHandler_WorldManager           = new WebHandler_WorldManager();
    public WebHandler_Event                     m_WebApiValrelioEvent                 = new WebHandler_Event();
    public WebHandler_Board                     m_WebHandler_Board                  = new WebHandler_Board();

    public fcPacketHandler_Admin                m_packetHandler_Admin               = new fcPacketHandler_Admin();
    public fcPacketHandler_AngelStone			m_packetHandler_AngelStone			= new fcPacketHandler_AngelStone();
    public fcPacketHandler_Battle               m_PacketHandler_Battle              = new fcPacketHandler_Battle();
    public fcPacketHandler_Hero                 m_PacketHandler_Hero                = new fcPacketHandler_Hero();
    public fcPacketHandler_System               m_PacketHandler_System              = new fcPacketHandler_System();    
    public fcPacketHandler_Auth                 m_packetHandler_Auth                = new fcPacketHandler_Auth();
    public fcPacketHandler_Loadbalance          m_packetHandler_Loadbalance         = new fcPacketHandler_Loadbalance();
    public fcPacketHandler_Item                 m_packetHandler_Item                = new fcPacketHandler_Item();
    public fcPacketHandler_Community            m_packetHandler_Community           = new fcPacketHandler_Community();
    public fcPacketHandler_Player               m_packetHandler_Player              = new fcPacketHandler_Player();
    public fcPacketHandler_Shop                 m_packetHandler_Shop                = new fcPacketHandler_Shop();
    public fcPacketHandler_Guild                m_packetHandler_Guild               = new fcPacketHandler_Guild();
    public fcPacketHandler_Party                m_packetHandler_Party               = new fcPacketHandler_Party();    
    public fcPacketHandler_WorldBoss            m_packetHandler_WorldBoss           = new fcPacketHandler_WorldBoss();
    public fcPacketHandler_Event                m_packetHandler_Event               = new fcPacketHandler_Event();
    public fcPacketHandler_Trainingzone         m_PacketHandler_Trainingzone        = new fcPacketHandler_Trainingzone();
    public fcPacketHandler_GuildMatch           m_packetHandler_GuildMatch          = new fcPacketHandler_GuildMatch();
    public fcPacketHandler_RankingMatch         m_packetHandler_RankingMatch        = new fcPacketHandler_RankingMatch();
    
    public List<fcServerInfo> m_serverList = new List<fcServerInfo>();
    /// <summary>
    /// Ping state per address string, kept across probes so a stored value survives Reset.
    /// </summary>
    Dictionary<string, fcPingInfo> m_ping_list = new Dictionary<string, fcPingInfo>();

    /// <summary>
    /// Counts automatic reconnects made from the battle scene; Update sets it back to 0 once the
    /// game client reports a connection, so the limit of three applies only to consecutive
    /// failures.
    /// </summary>
    int _reconnect_time = 0;
    bool _is_move_to_server = false;

    public static List<fcPacketHandler> m_HandlerList = new List<fcPacketHandler>();

    public int p_error_step
    {
        get
        {
            return _net_client.m_iErrorStep;
        }
    }

    public int p_error_step_chat
    {
        get
        {
            return _net_client_chat.m_iErrorStep;
        }
    }

    public bool p_is_move_to_server
    {
        get
        {
            return _is_move_to_server;
        }
        set
        {
            _is_move_to_server = value;
        }
    }


    /// <summary>
    /// Keep-alive timers: _send_keep_alive_time drives a request every 10 seconds,
    /// _send_keep_alive_time2 measures silence since the last received packet, and
    /// _receive_keep_alive_time measures the wait for a reply once _is_send_keep_alive is set.
    /// </summary>
    float _send_keep_alive_time = 0.0f;
    float _send_keep_alive_time2 = 0.0f;

	bool _is_send_keep_alive = false;
    float _receive_keep_alive_time = 0.0f;

    /// <summary>
    /// Called from fcNetClient.Dispatch whenever any packet is dequeued, so any incoming traffic
    /// counts as a reply and also restarts the 3-second silence timer.
    /// </summary>
    public void ResetReceiveKeepAliveTime()
    {
        _is_send_keep_alive = false;
        _receive_keep_alive_time = 0.0f;
        _send_keep_alive_time2 = 0.0f;
    }

	/// <summary>
	/// Handlers are appended to a static list shared by all instances; FindPaketMessage searches
	/// them in this insertion order.
	/// </summary>
	public static void AddHandler(fcPacketHandler handler)
    {
        m_HandlerList.Add(handler);
    }

    /// <summary>
    /// Creates the entry once per address and starts a probe only when none is running, so repeated
    /// calls while a ping is in flight post no extra fcGM_Check_Server_Ping message.
    /// </summary>
    public void AddPingInfo(string ip)
    {
        fcPingInfo info = null;
        if (m_ping_list.TryGetValue(ip, out info) == false)
        {
            info = new fcPingInfo();
            m_ping_list.Add(ip, info);
        }

        if (info._ping_info == null)
        {
            info._ping_info = new Ping(ip);
            fcSingleton<fcGameMessageManager>.Instance.AddMessage(new fcGM_Check_Server_Ping(info._ping_info));
        }
    }

    /// <summary>
    /// Keeps the entry but discards the probe and sets the value back to -1; unknown addresses are
    /// ignored.
    /// </summary>
    public void DeletePingInfo(string ip)
    {
        fcPingInfo info = null;
        if (m_ping_list.TryGetValue(ip, out info) == true)
        {
            info.Reset();
        }
    }

    /// <summary>
    /// Stores a result only for addresses already added through AddPingInfo.
    /// </summary>
    public void SetPingInfo(string ip, int value)
    {
        fcPingInfo info = null;
        if (m_ping_list.TryGetValue(ip, out info) == true)
        {
            info._ping_value = value;
        }
    }

    /// <summary>
    /// Only entries with a running probe, a stored value of 0 or more and time left count down. For
    /// example, with 42 stored, 30 seconds later Reset(42) drops the probe but keeps 42 for
    /// GetPingInfo.
    /// </summary>
    public void UpdatePingInfo()
    {
        foreach (var item in m_ping_list.Values)
        {
            if (item._ping_info == null || item._ping_value < 0 || item._update_ping_time <= 0.0f)
                continue;

            item._update_ping_time -= Time.deltaTime;

            if (item._update_ping_time <= 0.0f)
            {
                item.Reset(item._ping_value);
            }
        }
    }

    /// <summary>
    /// Returns -1 both for unknown addresses and for ones with no stored result.
    /// </summary>
    public int GetPingInfo(string ip)
    {
        fcPingInfo info = null;
        if (m_ping_list.TryGetValue(ip, out info) == true)
        {
            return info._ping_value;
        }
        return -1;
    }        

    /// <summary>
    /// Open waits on the host-address lookup before starting the connect, so this call blocks until
    /// DNS resolves. A false result means the lookup threw or returned nothing; NetClose(9) then
    /// replaces the error step and clears the server-move flag.
    /// </summary>
    public bool Connect(string strIP, int iPort)
    {
        if (_net_client.Open(strIP, iPort) == false)
        {
            NetClose(9);

            return false;
        }

        return true;
    }

    /// <summary>
    /// Uses the chat client's own NetClose, so a chat failure leaves _is_move_to_server untouched.
    /// </summary>
    public bool Connect_chat(string strIP, int iPort)
    {
        if (_net_client_chat.Open(strIP, iPort) == false)
        {
            _net_client_chat.NetClose(9);

            return false;
        }

        return true;
    }

    /// <summary>
    /// Runs the keep-alive checks before Dispatch, so packets received this frame reset the timers
    /// only for the next frame's checks.
    /// </summary>
    public void Update()
    {
        if(_net_client.p_IsConnected)
        {
            // Once a request is pending, 6 seconds without any received packet close the game link
            // with step 25. Example: silence starts, after 3 seconds the idle timer sends a
            // request, and 6 more silent seconds close the connection, about 9 seconds in all.
            if(_is_send_keep_alive)
            {
                _receive_keep_alive_time += fcGlobalObject.p_GlobalObject.p_delta_time;
                if (_receive_keep_alive_time >= 6.0f)
                {
                    NetClose(25);
                    return;
                }
            }

            // Sends a keep-alive every 10 seconds even while packets keep arriving, since received
            // traffic resets only the other two timers.
            _send_keep_alive_time += fcGlobalObject.p_GlobalObject.p_delta_time;
            if (_send_keep_alive_time >= 10.0f)
            {
                _send_keep_alive_time = 0.0f;
                _send_keep_alive_time2 = 0.0f;

                fcSingleton<fcNetManager>.Instance.m_packetHandler_Auth.Packet_KeepAliveReq();
                _receive_keep_alive_time = 0.0f;
                _is_send_keep_alive = true;
            }

            // With no request pending, 3 seconds without received traffic trigger an early
            // keep-alive.
            if(!_is_send_keep_alive)
            {
                _send_keep_alive_time2 += fcGlobalObject.p_GlobalObject.p_delta_time;
                if (_send_keep_alive_time2 >= 3.0f)
                {
                    _send_keep_alive_time = 0.0f;
                    _send_keep_alive_time2 = 0.0f;

                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Auth.Packet_KeepAliveReq();
                    _receive_keep_alive_time = 0.0f;
                    _is_send_keep_alive = true;
                }                
            }

            if(_reconnect_time > 0)
                _reconnect_time = 0;
        }

        // Both clients dispatch even when disconnected; Dispatch also applies the connect timeout,
        // which only the Game-type client arms.
        _net_client.Dispatch();
        _net_client_chat.Dispatch();

        _CheckNetError();
    }

    /// <summary>
    /// Clears the server-move flag as well as closing the game client; the error step stays set for
    /// _CheckNetError on a later Update.
    /// </summary>
    public void NetClose(int iErrorStep = 0)
    {
        _is_move_to_server = false;
        _net_client.NetClose(iErrorStep); 
    }

    public void NetClose_chat(int iErrorStep = 0)
    {
        _net_client_chat.NetClose(iErrorStep);
    }

    public bool IsConnected()
    {
        return _net_client.p_IsConnected;
    }

    public bool IsConnected_chat()
    {
        return _net_client_chat.p_IsConnected;
    }

    /// <summary>
    /// With indicator set, the loading overlay is shown with update_time before the packet goes
    /// out; the packet is sent either way.
    /// </summary>
    public void Send(byte[] packet_data, bool indicator = false, float update_time = 5.0f)
    {
        if (indicator)
        {
            fcSingleton<fcUIManager>.Instance.p_loading.Show(true, true, update_time);
        }

        _net_client.Send(packet_data);
    }

    public void Send_chat(byte[] packet_data)
    {
        _net_client_chat.Send(packet_data);
    }

    /// <summary>
    /// Errors are left pending while the battle scene shows UI type 57 or the main scene shows UI
    /// type 31; m_iErrorStep is not cleared, so they are handled on the first Update after that
    /// condition ends.
    /// </summary>
    void _CheckNetError()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.BattleScene && fcSingleton<fcUIManager>.Instance.m_iCurUIType == 57)
            return;

        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && fcSingleton<fcUIManager>.Instance.m_iCurUIType == 31)
            return;

        if (_net_client.m_iErrorStep > 0)
        {
			//	통신 에러 발생, 재접속 준비, 통신 에러로 게임이 에러종료 되는 상황 방어
			_send_keep_alive_time = 0.0f;
			ResetReceiveKeepAliveTime();
			// The step is copied before being cleared to 0, so each error is handled once and its
			// code still reaches the message text.
			int iTemp = _net_client.m_iErrorStep;

			//	커뮤니티 서버부터 종료시킨다
			_net_client.m_iErrorStep = 0;
			// Passing no step also sets the chat client's own error step back to 0.
			NetClose_chat();
			fcSingleton<fcGameMessageManager>.Instance.Clear();
			fcSingleton<fcUIManager>.Instance.NetClose();

            if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.BattleScene)
            {
                //  전투 씬에서 에러가 나면 전투를 종료시켜준다
                fcSingleton<fcBattleManager>.Instance.SetAIWaitAllCharacter();
            }

			// Step 4 comes from fcNetClient when finishing the connect throws; it and 12 pick the
			// not-connected text, every other step the disconnected one.
			if(iTemp == 4 || iTemp == 12)
				fcGameText.SetText("GT_NetError_NotConnect");
			else
				fcGameText.SetText("GT_NetError_DisConnect");

            fcGameText.Replace("{Value}", iTemp.ToString());

            // On the server-select screen only an OK box is shown, with no reconnect.
            if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.SelectServerScene)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);
            }
        	else if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene ||
                fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.BattleScene)
        	{
            	// In battle, up to three consecutive errors reconnect without a prompt; when the
            	// counter goes from 3 to 4 the code falls through to the OK/Cancel prompt.
            	if(fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.BattleScene)
                {
                    _reconnect_time++;
                    if(_reconnect_time <= 3)
                    {
                        _ReConnectToGameServer();
                        return;
                    }
                }
           
                fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_NetError_ReConnect", true));
                fcE_MESSAGE_BOX_TYPE eType = fcE_MESSAGE_BOX_TYPE.OK_CANCEL;

                // _ReconnectGame receives the button the player pressed.
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, eType, _ReconnectGame);
            }
            else if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.LoginScene)
            {                
                //  로비 연결 시도
                if (fcSingleton<fcPlayerInfo>.Instance.p_world_no > 0)
                {
                    // With a world already chosen, the world list is requested again instead of
                    // showing the error text.
                    fcSingleton<fcNetManager>.Instance.m_WebHandler_WorldManager.GetWorldList();
                }
                else
                {
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);
                }
            }
        }
	}

    /// <summary>
    /// Keeps resources when leaving battle, then reconnects through the load balancer for the
    /// current world.
    /// </summary>
    void _ReConnectToGameServer()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.BattleScene)
        {
            fcSingleton<fcGameManager>.Instance._not_remove_resource = true;
        }

        fcSingleton<fcNetManager>.Instance.m_packetHandler_Loadbalance.ConnectLoadbalance(fcSingleton<fcPlayerInfo>.Instance.p_world_no);

        // 연결이 벽에 부딪혔을땐 차단 처리를 타지 않으므로 차단 처리 체크를 다시 유도 한다
        fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.CheckBlockAccount(true);
    }

    /// <summary>
    /// OK reconnects; any other answer quits the game.
    /// </summary>
    private void _ReconnectGame(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
    {
        if(confirm == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
        {
            _ReConnectToGameServer();
        }
        else
        {
            fcSingleton<fcGameManager>.Instance.Quit();
        }
    }

    /// <summary>
    /// Returns the message from the first handler that recognises the type, or null when none does,
    /// in which case Dispatch drops the packet.
    /// </summary>
    public static fcGameMessage FindPaketMessage(fcPacketType eType)
    {
        fcGameMessage message = null;

        foreach (fcPacketHandler handler in m_HandlerList)
        {
            message = handler.FindPaketMessage(eType);
            if (message != null)
            {
                return message;
            }
        }
        return message;
    }

    /// <summary>
    /// XORs each char with 24, so encoding twice restores the text. PadRight to iLenth + 1
    /// guarantees enough chars to read; longer text is cut at iLenth, shorter text is filled with
    /// '\0' before masking, and copying also stops at the end of strText.
    /// </summary>
    public static void EncodeString(ref char[] strText, string text, int iLenth)
    {
        char[] temp_text = text.PadRight(iLenth + 1, '\0').ToCharArray();

        for (int i = 0; i < iLenth && i < strText.Length; i++)
        {
            strText[i] = (char)(temp_text[i] ^ 24);
        }
    }

    /// <summary>
    /// Unlike the string overload, no bounds are checked: both arrays must hold at least iLenth
    /// chars.
    /// </summary>
    public static void EncodeString(ref char[] strText, char[] text, int iLenth)
    {        
        for (int i = 0; i < iLenth; i++)
        {
            strText[i] = (char)(text[i] ^ 24);
        }
    }
    /// <summary>
    /// Same padding and truncation as EncodeString but without masking; strText must hold at least
    /// iLenth chars.
    /// </summary>
    public static void ConvertString(ref char[] strText, string text, int iLenth)
    {
        char[] temp_text = text.PadRight(iLenth + 1, '\0').ToCharArray();

        for (int i = 0; i < iLenth; i++)
        {
            strText[i] = temp_text[i];
        }
    }

    /// <summary>
    /// Returns the text before the first '\0': for example a, b, '\0', x gives "ab". When there is
    /// no '\0', or the buffer starts with one, the result is empty.
    /// </summary>
    public static string ConvertString(char[] strString)
    {
        string text = new string(strString);

        int iNullIndex = text.IndexOf('\0');
        if(iNullIndex > 0)
            return text.Substring(0, text.IndexOf('\0'));

        return string.Empty;
    }
}
