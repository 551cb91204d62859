/*
 * Handles the answer to moving into gameplay. On success it marks the move and asks for the
 * player's basic info. Otherwise it closes the connection with an unknown-move reason.
 */
using UnityEngine;

public class fcGM_Packet_MoveToGameplayAck : fcGameMessage
{
    int _result;

    public fcGM_Packet_MoveToGameplayAck()
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_MoveToGameplayAck receivePacket = new fcPacket_MoveToGameplayAck();
        receivePacket.ByteToPacket(pData);

        // SetData only stores the result, and Update acts on it.
        _result = receivePacket.result;
    }

    public override bool Update()
    {
        if (_result == fcGlobal_Define.NET_SUCCESS)
        {
            fcSingleton<fcNetManager>.Instance.p_is_move_to_server = true;

            fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_GetPlayerBasicInfoReq();
        }
        else
        {
            fcSingleton<fcNetManager>.Instance.NetClose(fcE_NET_CLOSE.UNKNOWN_MOVE_WORLD_CLOSE);
        }

        return false;
    }
}
