using System;
using PacketInfoRoute;

// 유저의 접속이 끊어졌음을 알림
public class fcPacket_PlayerDisconnectedReq : fcPacketBase
{
    /// <summary>
    /// These are initialised to zero, so the request can be sent without setting anything.
    /// </summary>
    public Int64 tmp1 = 0;
    public Int16 tmp2 = 0;

    public fcPacket_PlayerDisconnectedReq()
    {
        type = (ushort)PacketType.CG_PLAYER_DISCONNECTED_REQ;
    }

    /* 변수들을 스트림에 설정한다 (스트림으로 전환) */
    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1); Serialize(stream, tmp2);

    }
}//end of public class fcPacket_PlayerDisconnectedReq : fcPacketBase
