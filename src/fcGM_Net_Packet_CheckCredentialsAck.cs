/*
 * Handles the server's answer to a credentials check on either kind of connection. SetData does
 * all the work. On success, a Game connection goes on to ask the load balancer for a gateway,
 * while the other connection either asks for a community gateway or registers the player in
 * community groups. On failure, the matching connection is closed, and Update has nothing left to
 * do.
 */
using System;

public class fcGM_Net_Packet_CheckCredentialsAck : fcGameMessage
{
    public fcGM_Net_Packet_CheckCredentialsAck()
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_CheckCredentialsAck receivePacket = new fcPacket_CheckCredentialsAck();
        receivePacket.ByteToPacket(pData);

        // Any result other than NET_SUCCESS takes the failure branch below, and the error code is
        // only shown for Game connections.
        if (receivePacket.result == fcGlobal_Define.NET_SUCCESS)
        {
            // _net_type is inherited state that tells which connection this answer belongs to, and
            // any value other than Game is handled as the community side.
            if (_net_type == fcE_NET_TYPE.Game)
            {
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Loadbalance.Packet_GetGatewayInfoReq();
            }
            else
            {
                // With server_type 7 the only step is a community gateway request, and the return
                // skips every group registration below.
                if (receivePacket.server_type == 7)
                {
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_GetCommunityGatewayInfoReq();
                    return;
                }


                // Both string groups are joined, first with false and then with true as the first
                // argument.
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_RegisterToStringGroupReq(false, false);
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_RegisterToStringGroupReq(true, false);

                // A guild number of 0 means no guild group is joined.
                if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no != 0)
                {
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_RegisterToScalarGroupReq(fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_GUILD,
                                                                                                                fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no,
                                                                                                                true);
                }
                // One friend-group registration goes out per friend-list entry with false as the
                // last argument, then one for the player's own account number with true.
                foreach (BuddyInfo itemInfo in fcSingleton<fcPlayerInfo>.Instance.p_friend_info._friend_list.Values)
                {
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_RegisterToScalarGroupReq(fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_FRIEND,
                                                                                                                (long)itemInfo.account_no,
                                                                                                                false);
                }
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_RegisterToScalarGroupReq(fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_FRIEND,
                                                                                                                fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no,
                                                                                                                true);

                // Party group registration is skipped when the party number is 0.
                if (fcSingleton<fcPartyManager>.Instance.p_party_info._no != 0)
                {
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_RegisterToScalarGroupReq(fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_PARTY,
                                                                                                                (long)fcSingleton<fcPartyManager>.Instance.p_party_info._no,
                                                                                                                true);
                }
            }
        }
        else
        {
            if (_net_type == fcE_NET_TYPE.Game)
            {
                fcSingleton<fcNetManager>.Instance.NetClose(0);
                // The result code fills {error} in the auth error text, and the message box then
                // shows fcGameText.p_temp_text, so these two calls must stay in this order.
                // Pressing OK runs _LogOut.
                fcGameText.Replace("GT_NetError_Auth", "{error}", receivePacket.result.ToString());
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK, _LogOut);
            }
            else
            {
                // A failed check on this side closes only the chat connection and shows no
                // message.
                fcSingleton<fcNetManager>.Instance.NetClose_chat(0);
            }
        }
    }

    void _SelectServerScene(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
    {
        fcSingleton<fcNetManager>.Instance.m_WebHandler_WorldManager.GetWorldList();
    }

    void _LogOut(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
    {
        // Logs out with the login type stored on the player.
        fcSingleton<fcGameManager>.Instance.Logout(fcSingleton<fcPlayerInfo>.Instance.p_login_type);
    }

    /// <summary>
    /// Returns false at once because SetData has already acted on the packet.
    /// </summary>
    public override bool Update()
    {
        return false;
    }
}
