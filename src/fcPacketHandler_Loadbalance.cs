/*
 * Connects the client to the load-balance server for a chosen world after a maintenance check,
 * sends credential and gateway-info requests, and maps four acknowledgement types to game
 * messages. ConnectLoadbalance either connects at once, shows a locally known maintenance time, or
 * asks the world manager for maintenance state and connects from its callback. Only the private
 * _ConnectLoadbalance calls Connect, and on success it records the world number in fcPlayerInfo.
 * The request methods read the account number and credentials from fcPlayerInfo.
 */
using System;

using UnityEngine;

using MiniJSON;

public class fcPacketHandler_Loadbalance : fcPacketHandler
{
    public short p_gameplay_no { get; set; }


    #region PaketMessageDispatcher
    //----------------------------------
    // Paket Message Dispatcher
    //----------------------------------
    public override fcGameMessage FindPaketMessage( fcPacketType eType )
    {
		// Only GetGatewayInfoAck sets the hide flag. The other three matched types get false, and
		// unmatched types return null.
		fcGameMessage msg = null;
        bool bHideIndicator = false;

		switch( eType )
		{
		    case fcPacketType.Packet_CheckCredentialsAck:           msg = new fcGM_Net_Packet_CheckCredentialsAck();    break;
			case fcPacketType.Packet_GetGatewayInfoAck:             msg = new fcGM_Net_Packet_GetGatewayInfoAck();      bHideIndicator = true;      break;
            case fcPacketType.Packet_WaitingInfoAck:                msg = new fcGM_Net_Packet_WaitingInfoAck();         break;
            case fcPacketType.Packet_MoveToGameplayAck:             msg = new fcGM_Packet_MoveToGameplayAck();             break;
        }

        if (msg != null)
        {
            msg._hide_indicator = bHideIndicator;
        }

        return msg;
	}
	#endregion


	#region Packet Handler Functions

    /// <summary>
    /// World numbers of zero or below are ignored. The loading screen is shown before the
    /// address-length check.
    /// </summary>
    private void _ConnectLoadbalance(int world_no)
    {
        if (world_no <= 0)
            return;

        fcSingleton<fcUIManager>.Instance.p_loading.Show(true, true);

        if (fcSingleton<fcPlayerInfo>.Instance.p_loadbalance_ip.Length <= 0)
            return;

        // On a failed Connect, the {name} placeholder in the GT_Failed_Connect text is replaced
        // with Loadbalance and shown in an OK box.
        if (fcSingleton<fcNetManager>.Instance.Connect(fcSingleton<fcPlayerInfo>.Instance.p_loadbalance_ip, fcSingleton<fcPlayerInfo>.Instance.p_loadbalance_port) == false)
        {
            // connect fail !!!!
            string message = fcSingleton<fcGameText>.Instance.GetText("GT_Failed_Connect");
            message = message.Replace("{name}", "Loadbalance");
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(message, fcE_MESSAGE_BOX_TYPE.OK);
        }
        else
        {
            // Only reached after a successful Connect. Both the current and last world numbers
            // become world_no, and the base-info name is cleared.
            fcSingleton<fcPlayerInfo>.Instance.p_world_no = world_no;
            fcSingleton<fcPlayerInfo>.Instance.p_last_world_no = world_no;
			fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name = string.Empty;
		}
    }

    public void ConnectLoadbalance(int world_no)
    {        
        // With maintenance skipping on, the method connects directly and does no maintenance
        // lookup.
        if( fcVersionInfo.IsSkipMaintenance()){
            _ConnectLoadbalance( world_no );
            return;
        }
        
        // 서버에 있는 점검 Time을 쓰지 않고 UTC Time과 Timezone을 조합하여 쓰도록 한다.
        if ( fcVersionInfo.s_maintenance_date.Length > 0){
            // Convert.ToDateTime throws a FormatException on an unparsable string. The date is
            // then moved earlier by the local UTC offset: at +9 hours, that is 32400 seconds
            // earlier. This branch only shows the message and never connects.
            DateTime maintenance_time = Convert.ToDateTime(fcVersionInfo.s_maintenance_date);
            maintenance_time.AddHours(-9);

            int timezone = (int)(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalSeconds);
            DateTime real_client_time = maintenance_time.AddSeconds(-timezone);

            fcSingleton<fcNetManager>.Instance.m_WebHandler_WorldManager.ShowMaintenanceMessage(real_client_time, false);
        }else{
		// The callback runs when the world manager answers. It connects only when process is
		// false; otherwise it shows end_time.
		fcSingleton<fcNetManager>.Instance.m_WebHandler_WorldManager.GetWorldMaintenance(world_no, (bool process, System.DateTime end_time) =>
        {
            if (process)
            {
                fcSingleton<fcNetManager>.Instance.m_WebHandler_WorldManager.ShowMaintenanceMessage(end_time, false);
            }
            else
            {
                _ConnectLoadbalance(world_no);
            }
        });
    }
    }

    public void Packet_CheckCredentialsReq()
    {
        fcPacket_CheckCredentialsReq packet = new fcPacket_CheckCredentialsReq();
        // The account number is cast to ulong for the packet field.
        packet.account_no = (ulong)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no;
        packet.credentials = fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials;

        fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
    }

	public void Packet_GetGatewayInfoReq()
	{
		fcPacket_GetGatewayInfoReq packet = new fcPacket_GetGatewayInfoReq();
		packet.account_no = (ulong)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no;

		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());
	}

    #endregion
}
