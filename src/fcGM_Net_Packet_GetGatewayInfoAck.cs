/*
 * Acts on the load balancer's gateway answer. On success it saves the gameplay number and the
 * community address, drops the current connection and connects to the returned game server. Result
 * 2 only shows a gateway-full notice, and any other result closes the connection with a
 * gateway-failure reason.
 */
using System;

public class fcGM_Net_Packet_GetGatewayInfoAck : fcGameMessage
{
    public fcGM_Net_Packet_GetGatewayInfoAck()
    {

    }
    
    public override void SetData(byte[] pData)
    {
        fcPacket_GetGatewayInfoAck receivePacket = new fcPacket_GetGatewayInfoAck();
        receivePacket.ByteToPacket(pData);

        if (receivePacket.result == fcGlobal_Define.NET_SUCCESS)
        {
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Loadbalance.p_gameplay_no = receivePacket.gameplay_no;

            fcSingleton<fcUIManager>.Instance.p_message_box.Close();
            // The load-balancer connection is closed before Connect opens the game-server
            // connection, and the community address is kept on fcPlayerInfo for a later
            // connection.
            fcSingleton<fcNetManager>.Instance.NetClose(0);
            fcSingleton<fcPlayerInfo>.Instance.p_community_ip = fcNetManager.ConvertString(receivePacket.community_manager_ip);
            fcSingleton<fcPlayerInfo>.Instance.p_community_port = receivePacket.community_manager_port;

            string sServerIP = fcNetManager.ConvertString(receivePacket.ip);
            // When the connection attempt fails, the player gets a failure notice built from the
            // GT_Failed_Connect text and the method stops there.
            if (fcSingleton<fcNetManager>.Instance.Connect(sServerIP, receivePacket.port) == false)
            {
                fcGameText.Replace("GT_Failed_Connect", "{name}", "Game Sever");
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }
        }
        else if (receivePacket.result == 2)
        {
            // This path shows the notice but leaves the current connection open.
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_GateWay_Full");
            return;
        }
        else
        {
            fcSingleton<fcNetManager>.Instance.NetClose(fcE_NET_CLOSE.GATEWAY_INFO_FAIL_CLOSE);
        }
    }

    public override bool Update()
    {
        return false;
    }
}
