using PacketInfoRoute;
using System;

/// <summary>
/// Sent by the server when an earlier packet fails; packet_type names the packet that failed.
/// </summary>
public class fcPacket_Nak : fcPacketBase
{
    public UInt64 tmp1;
    public UInt32 packet_type;			//< @brief PacketType (UINT) : 에러가 난 패킷 번호
    public UInt32 error_code;			//< @brief GameErrorCode (UINT)
    public bool show_msg;				//< @brief 메세지를 보여줘야 되는가
    public bool disconnect;				//< @brief 접속을 끊어야 하는가?
    public Int32 param;					//< @brief GameErrorCode 값에 따른 Parameter

    public fcPacket_Nak()
    {
        type = (ushort)PacketType.CERR_PLAYER_NAK;
    }

    protected override Int32 _ByteToPacket(byte[] data)
    {
        fcByteStream packet = new fcByteStream(data);

        // The fields must be read in this order: type, code, two flags and then param.
        Deserialize(packet);
        tmp1 = Deserialize(packet, tmp1);
        packet_type = Deserialize(packet, packet_type);
        error_code = Deserialize(packet, error_code);
        show_msg = Deserialize(packet, show_msg);
        disconnect = Deserialize(packet, disconnect);
        param = Deserialize(packet, param);

        return packet.p_readable_size;
    }
}
