/// <summary>
/// Defines fixed-layout messages for a client network protocol, grouped as request and
/// acknowledgement pairs for notifications, unicast, string and scalar groupcast, broadcast,
/// herald, present and buddy traffic. Each constructor stamps the packet's fcPacketType id into
/// type. Request classes write their fields into an fcByteStream in _PacketToByte, and
/// acknowledgement classes rebuild their fields from a byte array in _ByteToPacket. The wire layout
/// is set only by the order of the Serialize and Deserialize calls, not by the order the fields are
/// declared, so both ends must keep the same order. Every reader makes one single-argument
/// Deserialize call on a new stream, reads its fields in sequence, and returns the stream's
/// p_readable_size.
/// </summary>
public class fcPacket_EnableNotificationToScalarGroupAck : fcPacketBase
{
    /// <summary>
    /// Codes for the byte result field below: success is 0, and the later members count up from 1
    /// to 4. Because result is stored as a plain byte, comparing it needs a cast, as in
    /// (result_type)result == result_type.success.
    /// </summary>
    public enum result_type
    {
        success = 0,
        invalid_account,
        no_community_server,
        failed_to_enable_to_community,
        failed_to_enable_to_community_gateway,
    }

    /// <summary>
    /// Raw wire byte rather than a result_type, so a value outside 0–4 is kept unchanged instead of
    /// being rejected here.
    /// </summary>
    public byte result;
    public int game_id;
    public int world_no;
    public int group_type;
    /// <summary>
    /// A 64-bit number here, unlike the char[] group carried by the string groupcast packets
    /// further down.
    /// </summary>
    public long group;
    public ulong account_no;
    public bool enable_notification;

    public fcPacket_EnableNotificationToScalarGroupAck()
    {
        // The packet id is cast to ushort because type holds the id in that width. Every class in
        // this file sets it the same way, each with its own fcPacketType member.
        type = (ushort)fcPacketType.Packet_EnableNotificationToScalarGroupAck;
    }

    /// <summary>
    /// Decodes the fields in the fixed order result, game_id, world_no, group_type, group,
    /// account_no, enable_notification. Each typed Deserialize call receives the field's current
    /// value, and its return value is stored back into that field.
    /// </summary>
    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        // This one-argument call runs before any field is read, so field decoding starts wherever
        // it leaves the stream. Removing it or moving it after a field read would shift every
        // later field.
        Deserialize(stream);

        result = Deserialize(stream, result);
        game_id = Deserialize(stream, game_id);
        world_no = Deserialize(stream, world_no);
        group_type = Deserialize(stream, group_type);
        group = Deserialize(stream, group);
        account_no = Deserialize(stream, account_no);
        enable_notification = Deserialize(stream, enable_notification);

        // Reports p_readable_size as it stands after the last field read. Each _ByteToPacket in
        // this file ends the same way, so the value depends on how many bytes its own sequence of
        // reads consumed.
        return stream.p_readable_size;
    }
};

public class fcPacket_UnicastStringReq : fcPacketBase
{
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public ulong sender_player_no;
    public byte cast_type;
    /// <summary>
    /// The four text buffers are allocated at 13, 13, 65 and 21 chars when the object is
    /// constructed. _PacketToByte writes whatever array each field holds when it runs.
    /// </summary>
    public char[] sender_name = new char[13];
    public char[] receiver_name = new char[13];
    public char[] message = new char[65];
    public char[] language = new char[21];

    public fcPacket_UnicastStringReq()
    {
        type = (ushort)fcPacketType.Packet_UnicastStringReq;
    }

    /// <summary>
    /// The write order differs from the declaration order: sender_name goes between
    /// sender_account_no and sender_player_no, and receiver_name goes before cast_type. Swapping
    /// any two calls changes the byte layout the receiver parses.
    /// </summary>
    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, game_id);
        Serialize(stream, world_no);
        Serialize(stream, group_type);
        Serialize(stream, sender_account_no);
        Serialize(stream, sender_name);
        Serialize(stream, sender_player_no);
        Serialize(stream, receiver_name);
        Serialize(stream, cast_type);
        Serialize(stream, message);
        // language is written last and has no counterpart in fcPacket_UnicastStringAck, which ends
        // with message.
        Serialize(stream, language);
    }
};

public class fcPacket_UnicastStringAck : fcPacketBase
{
    /// <summary>
    /// success is 0, returning is 1 and not_connected_account is 2; they are compared against the
    /// raw byte result.
    /// </summary>
    public enum result_type
    {
        success = 0,
        returning,
        not_connected_account,
    }

    public byte result;
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public ulong sender_player_no;
    /// <summary>
    /// Present only in the reply, where it sits between sender_player_no and receiver_name in the
    /// read order.
    /// </summary>
    public ulong receiver_account_no;
    public byte cast_type;
    public char[] sender_name = new char[13];
    public char[] receiver_name = new char[13];
    public char[] message = new char[65];

    public fcPacket_UnicastStringAck()
    {
        type = (ushort)fcPacketType.Packet_UnicastStringAck;
    }

    /// <summary>
    /// Reads result first, then the same leading ids as the request. After that it reads
    /// sender_account_no, sender_name, sender_player_no, receiver_account_no, receiver_name,
    /// cast_type and message.
    /// </summary>
    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        result = Deserialize(stream, result);
        game_id = Deserialize(stream, game_id);
        world_no = Deserialize(stream, world_no);
        group_type = Deserialize(stream, group_type);
        sender_account_no = Deserialize(stream, sender_account_no);
        // Array fields are reassigned from the call's return value, so the 13-slot array allocated
        // at construction may be replaced by the one that is returned.
        sender_name = Deserialize(stream, sender_name);
        sender_player_no = Deserialize(stream, sender_player_no);
        receiver_account_no = Deserialize(stream, receiver_account_no);
        receiver_name = Deserialize(stream, receiver_name);
        cast_type = Deserialize(stream, cast_type);
        message = Deserialize(stream, message);

        return stream.p_readable_size;
    }
};

/// <summary>
/// Like the string unicast request but without sender_player_no or language, and it carries one
/// 64-bit scalar in place of text.
/// </summary>
public class fcPacket_UnicastScalarReq : fcPacketBase
{
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public byte cast_type;
    public long scalar;
    public char[] sender_name = new char[13];
    public char[] receiver_name = new char[13];

    public fcPacket_UnicastScalarReq()
    {
        type = (ushort)fcPacketType.Packet_UnicastScalarReq;
    }

    /// <summary>
    /// The order is the ids, sender_account_no, both names, cast_type, and scalar last. There is no
    /// player number in this layout, unlike the string variant.
    /// </summary>
    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, game_id);
        Serialize(stream, world_no);
        Serialize(stream, group_type);
        Serialize(stream, sender_account_no);
        Serialize(stream, sender_name);
        Serialize(stream, receiver_name);
        Serialize(stream, cast_type);
        Serialize(stream, scalar);
    }
};

public class fcPacket_UnicastScalarAck : fcPacketBase
{
    public enum result_type
    {
        success = 0,
        returning,
        not_connected_account,
    }

    public byte result;
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public ulong receiver_account_no;
    public byte cast_type;
    public long scalar;
    public char[] sender_name = new char[13];
    public char[] receiver_name = new char[13];

    public fcPacket_UnicastScalarAck()
    {
        type = (ushort)fcPacketType.Packet_UnicastScalarAck;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        // result comes first, as in the other unicast acks. It is followed by the ids,
        // sender_account_no, sender_name, receiver_account_no, receiver_name, cast_type and
        // scalar.
        result = Deserialize(stream, result);
        game_id = Deserialize(stream, game_id);
        world_no = Deserialize(stream, world_no);
        group_type = Deserialize(stream, group_type);
        sender_account_no = Deserialize(stream, sender_account_no);
        sender_name = Deserialize(stream, sender_name);
        receiver_account_no = Deserialize(stream, receiver_account_no);
        receiver_name = Deserialize(stream, receiver_name);
        cast_type = Deserialize(stream, cast_type);
        scalar = Deserialize(stream, scalar);

        return stream.p_readable_size;
    }
};

public class fcPacket_UnicastBinary16Req : fcPacketBase
{
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public byte cast_type;
    /// <summary>
    /// A byte, so it holds 0–255. It travels as its own field right before the 16-byte array, and
    /// nothing here ties it to the array's contents; for example, a five-byte payload would carry 5
    /// here with the rest of the buffer as filled.
    /// </summary>
    public byte binary_length;
    public char[] sender_name = new char[13];
    public char[] receiver_name = new char[13];
    public byte[] binary = new byte[16];

    public fcPacket_UnicastBinary16Req()
    {
        type = (ushort)fcPacketType.Packet_UnicastBinary16Req;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, game_id);
        Serialize(stream, world_no);
        Serialize(stream, group_type);
        Serialize(stream, sender_account_no);
        Serialize(stream, sender_name);
        Serialize(stream, receiver_name);
        Serialize(stream, cast_type);
        // The length precedes the payload on the wire, so a reader gets it before the bytes it
        // describes.
        Serialize(stream, binary_length);
        Serialize(stream, binary);
    }
};

public class fcPacket_UnicastBinary16Ack : fcPacketBase
{
    /// <summary>
    /// A raw byte with no result_type enum in this class, so its codes are not named here.
    /// </summary>
    public byte result;
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public ulong receiver_account_no;
    public byte cast_type;
    public byte binary_length;
    public char[] sender_name = new char[13];
    public char[] receiver_name = new char[13];
    public byte[] binary = new byte[16];

    public fcPacket_UnicastBinary16Ack()
    {
        type = (ushort)fcPacketType.Packet_UnicastBinary16Ack;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        // Read order: result, game_id, world_no, group_type, sender_account_no, sender_name,
        // receiver_account_no, receiver_name, cast_type, binary_length, binary.
        result = Deserialize(stream, result);
        game_id = Deserialize(stream, game_id);
        world_no = Deserialize(stream, world_no);
        group_type = Deserialize(stream, group_type);
        sender_account_no = Deserialize(stream, sender_account_no);
        sender_name = Deserialize(stream, sender_name);
        receiver_account_no = Deserialize(stream, receiver_account_no);
        receiver_name = Deserialize(stream, receiver_name);
        cast_type = Deserialize(stream, cast_type);
        binary_length = Deserialize(stream, binary_length);
        // The returned array replaces the 16-slot buffer; binary_length, read just before, is not
        // used to trim it.
        binary = Deserialize(stream, binary);

        return stream.p_readable_size;
    }
};

public class fcPacket_StringGroupcastStringReq : fcPacketBase
{
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public ulong sender_player_no;
    public byte cast_type;
    /// <summary>
    /// The group is a 25-char text key, unlike the long group in the ScalarGroupcast classes.
    /// </summary>
    public char[] group = new char[25];
    public char[] message = new char[65];
    public char[] language = new char[21];

    public fcPacket_StringGroupcastStringReq()
    {
        type = (ushort)fcPacketType.Packet_StringGroupcastStringReq;
    }

    /// <summary>
    /// group is written first, before game_id. This group-first layout is shared by all the
    /// groupcast requests in this file.
    /// </summary>
    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, group);
        Serialize(stream, game_id);
        Serialize(stream, world_no);
        Serialize(stream, group_type);
        Serialize(stream, sender_account_no);
        Serialize(stream, sender_player_no);
        Serialize(stream, cast_type);
        Serialize(stream, message);
        Serialize(stream, language);
    }
};

public class fcPacket_StringGroupcastStringAck : fcPacketBase
{
    /// <summary>
    /// This reply has no result field; its read order starts directly with group.
    /// </summary>
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public ulong sender_player_no;
    public byte cast_type;
    public char[] group = new char[25];
    public char[] sender_name = new char[13];
    public char[] message = new char[65];

    public fcPacket_StringGroupcastStringAck()
    {
        type = (ushort)fcPacketType.Packet_StringGroupcastStringAck;
    }

    /// <summary>
    /// Reads group, the three ids, sender_account_no, sender_name, sender_player_no, cast_type and
    /// message. sender_name is absent from the request but inserted here after the account number.
    /// </summary>
    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        group = Deserialize(stream, group);
        game_id = Deserialize(stream, game_id);
        world_no = Deserialize(stream, world_no);
        group_type = Deserialize(stream, group_type);
        sender_account_no = Deserialize(stream, sender_account_no);
        sender_name = Deserialize(stream, sender_name);
        sender_player_no = Deserialize(stream, sender_player_no);
        cast_type = Deserialize(stream, cast_type);
        message = Deserialize(stream, message);

        return stream.p_readable_size;
    }
};

public class fcPacket_StringGroupcastScalarReq : fcPacketBase
{
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public byte cast_type;
    public long scalar;
    public char[] group = new char[25];

    public fcPacket_StringGroupcastScalarReq()
    {
        type = (ushort)fcPacketType.Packet_StringGroupcastScalarReq;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        // World_no is written between game_id and group_type, as in the other groupcast requests.
        // Adding or moving a field changes the byte layout the
        // server expects.
        Serialize(stream, group);
        Serialize(stream, game_id);
        Serialize(stream, world_no);
        Serialize(stream, group_type);
        Serialize(stream, sender_account_no);
        Serialize(stream, cast_type);
        Serialize(stream, scalar);
    }
};

public class fcPacket_StringGroupcastScalarAck : fcPacketBase
{
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public byte cast_type;
    public long scalar;
    public char[] group = new char[25];
    public char[] sender_name = new char[13];

    public fcPacket_StringGroupcastScalarAck()
    {
        type = (ushort)fcPacketType.Packet_StringGroupcastScalarAck;
    }

    /// <summary>
    /// Mirrors the request's order, with sender_name inserted after sender_account_no, and ends
    /// with the 64-bit scalar.
    /// </summary>
    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        group = Deserialize(stream, group);
        game_id = Deserialize(stream, game_id);
        world_no = Deserialize(stream, world_no);
        group_type = Deserialize(stream, group_type);
        sender_account_no = Deserialize(stream, sender_account_no);
        sender_name = Deserialize(stream, sender_name);
        cast_type = Deserialize(stream, cast_type);
        scalar = Deserialize(stream, scalar);

        return stream.p_readable_size;
    }
};

public class fcPacket_ScalarGroupcastStringReq : fcPacketBase
{
    /// <summary>
    /// The group key is a 64-bit number here and is written first, in the same place the string
    /// groupcast classes put their char[25] group.
    /// </summary>
    public long group;
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public ulong sender_player_no;
    public byte cast_type;
    public char[] message = new char[65];
    public char[] language = new char[21];

    public fcPacket_ScalarGroupcastStringReq()
    {
        type = (ushort)fcPacketType.Packet_ScalarGroupcastStringReq;
    }

    /// <summary>
    /// Same order as the string groupcast request except that the group is a long; language is the
    /// last field written.
    /// </summary>
    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, group);
        Serialize(stream, game_id);
        Serialize(stream, world_no);
        Serialize(stream, group_type);
        Serialize(stream, sender_account_no);
        Serialize(stream, sender_player_no);
        Serialize(stream, cast_type);
        Serialize(stream, message);
        Serialize(stream, language);
    }
};

public class fcPacket_ScalarGroupcastStringAck : fcPacketBase
{
    public long group;
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public ulong sender_player_no;
    public byte cast_type;
    public char[] sender_name = new char[13];
    public char[] message = new char[65];

    public fcPacket_ScalarGroupcastStringAck()
    {
        type = (ushort)fcPacketType.Packet_ScalarGroupcastStringAck;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        // The group is read as a long first. sender_name then comes between sender_account_no and
        // sender_player_no, as in the other groupcast replies.
        group = Deserialize(stream, group);
        game_id = Deserialize(stream, game_id);
        world_no = Deserialize(stream, world_no);
        group_type = Deserialize(stream, group_type);
        sender_account_no = Deserialize(stream, sender_account_no);
        sender_name = Deserialize(stream, sender_name);
        sender_player_no = Deserialize(stream, sender_player_no);
        cast_type = Deserialize(stream, cast_type);
        message = Deserialize(stream, message);

        return stream.p_readable_size;
    }
};

public class fcPacket_ScalarGroupcastScalarReq : fcPacketBase
{
    public long group;
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public byte cast_type;
    public long scalar;

    public fcPacket_ScalarGroupcastScalarReq()
    {
        type = (ushort)fcPacketType.Packet_ScalarGroupcastScalarReq;
    }

    /// <summary>
    /// Seven fields in total: group, the three ids, sender_account_no, cast_type and scalar, with
    /// no sender name in the request.
    /// </summary>
    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, group);
        Serialize(stream, game_id);
        Serialize(stream, world_no);
        Serialize(stream, group_type);
        Serialize(stream, sender_account_no);
        Serialize(stream, cast_type);
        Serialize(stream, scalar);
    }
};

public class fcPacket_ScalarGroupcastScalarAck : fcPacketBase
{
    public long group;
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public byte cast_type;
    public long scalar;
    public char[] sender_name = new char[13];

    public fcPacket_ScalarGroupcastScalarAck()
    {
        type = (ushort)fcPacketType.Packet_ScalarGroupcastScalarAck;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        // sender_name is read after sender_account_no and before cast_type, then scalar is read
        // last.
        group = Deserialize(stream, group);
        game_id = Deserialize(stream, game_id);
        world_no = Deserialize(stream, world_no);
        group_type = Deserialize(stream, group_type);
        sender_account_no = Deserialize(stream, sender_account_no);
        sender_name = Deserialize(stream, sender_name);
        cast_type = Deserialize(stream, cast_type);
        scalar = Deserialize(stream, scalar);

        return stream.p_readable_size;
    }
};

public class fcPacket_ScalarGroupcastBinary16Req : fcPacketBase
{
    public long group;
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public byte cast_type;
    /// <summary>
    /// A byte length, 0–255, that is sent just before the 16-byte buffer.
    /// </summary>
    public byte binary_length;
    public byte[] binary = new byte[16];

    public fcPacket_ScalarGroupcastBinary16Req()
    {
        type = (ushort)fcPacketType.Packet_ScalarGroupcastBinary16Req;
    }

    /// <summary>
    /// Writes group, the ids, sender_account_no, cast_type, binary_length and then binary. The 32,
    /// 64, 128 and 256 variants below keep this exact order and differ only in buffer size and
    /// packet id.
    /// </summary>
    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, group);
        Serialize(stream, game_id);
        Serialize(stream, world_no);
        Serialize(stream, group_type);
        Serialize(stream, sender_account_no);
        Serialize(stream, cast_type);
        Serialize(stream, binary_length);
        Serialize(stream, binary);
    }
};

public class fcPacket_ScalarGroupcastBinary16Ack : fcPacketBase
{
    public long group;
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public byte cast_type;
    public byte binary_length;
    public char[] sender_name = new char[13];
    public byte[] binary = new byte[16];

    public fcPacket_ScalarGroupcastBinary16Ack()
    {
        type = (ushort)fcPacketType.Packet_ScalarGroupcastBinary16Ack;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        // The read order matches the request, with sender_name added after sender_account_no.
        group = Deserialize(stream, group);
        game_id = Deserialize(stream, game_id);
        world_no = Deserialize(stream, world_no);
        group_type = Deserialize(stream, group_type);
        sender_account_no = Deserialize(stream, sender_account_no);
        sender_name = Deserialize(stream, sender_name);
        cast_type = Deserialize(stream, cast_type);
        binary_length = Deserialize(stream, binary_length);
        binary = Deserialize(stream, binary);

        return stream.p_readable_size;
    }
};

public class fcPacket_ScalarGroupcastBinary32Req : fcPacketBase
{
    public long group;
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public byte cast_type;
    public byte binary_length;
    /// <summary>
    /// The payload buffer is 32 bytes; the fields and the write order are otherwise identical to
    /// the 16-byte variant.
    /// </summary>
    public byte[] binary = new byte[32];

    public fcPacket_ScalarGroupcastBinary32Req()
    {
        type = (ushort)fcPacketType.Packet_ScalarGroupcastBinary32Req;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, group);
        Serialize(stream, game_id);
        Serialize(stream, world_no);
        Serialize(stream, group_type);
        Serialize(stream, sender_account_no);
        Serialize(stream, cast_type);
        Serialize(stream, binary_length);
        Serialize(stream, binary);
    }
};

public class fcPacket_ScalarGroupcastBinary32Ack : fcPacketBase
{
    public long group;
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public byte cast_type;
    public byte binary_length;
    public char[] sender_name = new char[13];
    /// <summary>
    /// A 32-byte buffer, filled from the value the binary read returns.
    /// </summary>
    public byte[] binary = new byte[32];

    public fcPacket_ScalarGroupcastBinary32Ack()
    {
        type = (ushort)fcPacketType.Packet_ScalarGroupcastBinary32Ack;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        group = Deserialize(stream, group);
        game_id = Deserialize(stream, game_id);
        world_no = Deserialize(stream, world_no);
        group_type = Deserialize(stream, group_type);
        sender_account_no = Deserialize(stream, sender_account_no);
        sender_name = Deserialize(stream, sender_name);
        cast_type = Deserialize(stream, cast_type);
        binary_length = Deserialize(stream, binary_length);
        binary = Deserialize(stream, binary);

        return stream.p_readable_size;
    }
};

public class fcPacket_ScalarGroupcastBinary64Req : fcPacketBase
{
    public long group;
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public byte cast_type;
    public byte binary_length;
    /// <summary>
    /// The payload buffer is 64 bytes, and the layout is unchanged from the smaller variants.
    /// </summary>
    public byte[] binary = new byte[64];

    public fcPacket_ScalarGroupcastBinary64Req()
    {
        type = (ushort)fcPacketType.Packet_ScalarGroupcastBinary64Req;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, group);
        Serialize(stream, game_id);
        Serialize(stream, world_no);
        Serialize(stream, group_type);
        Serialize(stream, sender_account_no);
        Serialize(stream, cast_type);
        Serialize(stream, binary_length);
        Serialize(stream, binary);
    }
};

public class fcPacket_ScalarGroupcastBinary64Ack : fcPacketBase
{
    public long group;
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public byte cast_type;
    public byte binary_length;
    public char[] sender_name = new char[13];
    public byte[] binary = new byte[64];

    public fcPacket_ScalarGroupcastBinary64Ack()
    {
        type = (ushort)fcPacketType.Packet_ScalarGroupcastBinary64Ack;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        group = Deserialize(stream, group);
        game_id = Deserialize(stream, game_id);
        world_no = Deserialize(stream, world_no);
        group_type = Deserialize(stream, group_type);
        sender_account_no = Deserialize(stream, sender_account_no);
        sender_name = Deserialize(stream, sender_name);
        cast_type = Deserialize(stream, cast_type);
        binary_length = Deserialize(stream, binary_length);
        // binary_length is read just before this array; the returned array replaces the 64-slot
        // one as a whole.
        binary = Deserialize(stream, binary);

        return stream.p_readable_size;
    }
};

public class fcPacket_ScalarGroupcastBinary128Req : fcPacketBase
{
    public long group;
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public byte cast_type;
    public byte binary_length;
    /// <summary>
    /// The payload buffer is 128 bytes, and the field order is the same as in the other sized
    /// variants.
    /// </summary>
    public byte[] binary = new byte[128];

    public fcPacket_ScalarGroupcastBinary128Req()
    {
        type = (ushort)fcPacketType.Packet_ScalarGroupcastBinary128Req;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, group);
        Serialize(stream, game_id);
        Serialize(stream, world_no);
        Serialize(stream, group_type);
        Serialize(stream, sender_account_no);
        Serialize(stream, cast_type);
        Serialize(stream, binary_length);
        Serialize(stream, binary);
    }
};

public class fcPacket_ScalarGroupcastBinary128Ack : fcPacketBase
{
    public long group;
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public byte cast_type;
    public byte binary_length;
    public char[] sender_name = new char[13];
    public byte[] binary = new byte[128];

    public fcPacket_ScalarGroupcastBinary128Ack()
    {
        type = (ushort)fcPacketType.Packet_ScalarGroupcastBinary128Ack;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        group = Deserialize(stream, group);
        game_id = Deserialize(stream, game_id);
        world_no = Deserialize(stream, world_no);
        group_type = Deserialize(stream, group_type);
        sender_account_no = Deserialize(stream, sender_account_no);
        sender_name = Deserialize(stream, sender_name);
        cast_type = Deserialize(stream, cast_type);
        binary_length = Deserialize(stream, binary_length);
        // Reads the 128-byte payload last; no field follows it on the wire.
        binary = Deserialize(stream, binary);

        return stream.p_readable_size;
    }
};

public class fcPacket_ScalarGroupcastBinary256Req : fcPacketBase
{
    public long group;
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public byte cast_type;
    /// <summary>
    /// A byte, so the length field can hold only values from 0 to 255.
    /// </summary>
    public byte binary_length;
    /// <summary>
    /// The largest buffer in this family, at 256 bytes.
    /// </summary>
    public byte[] binary = new byte[256];

    public fcPacket_ScalarGroupcastBinary256Req()
    {
        type = (ushort)fcPacketType.Packet_ScalarGroupcastBinary256Req;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, group);
        Serialize(stream, game_id);
        Serialize(stream, world_no);
        Serialize(stream, group_type);
        Serialize(stream, sender_account_no);
        Serialize(stream, cast_type);
        Serialize(stream, binary_length);
        Serialize(stream, binary);
    }
};

public class fcPacket_ScalarGroupcastBinary256Ack : fcPacketBase
{
    public long group;
    public int game_id;
    public int world_no;
    public int group_type;
    public ulong sender_account_no;
    public byte cast_type;
    public byte binary_length;
    public char[] sender_name = new char[13];
    public byte[] binary = new byte[256];

    public fcPacket_ScalarGroupcastBinary256Ack()
    {
        type = (ushort)fcPacketType.Packet_ScalarGroupcastBinary256Ack;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        group = Deserialize(stream, group);
        game_id = Deserialize(stream, game_id);
        world_no = Deserialize(stream, world_no);
        group_type = Deserialize(stream, group_type);
        sender_account_no = Deserialize(stream, sender_account_no);
        sender_name = Deserialize(stream, sender_name);
        cast_type = Deserialize(stream, cast_type);
        binary_length = Deserialize(stream, binary_length);
        // The final read; the 256-slot array allocated at construction may be replaced by the
        // returned one.
        binary = Deserialize(stream, binary);

        return stream.p_readable_size;
    }
};

/// <summary>
/// Broadcast replies carry no group_type, group or sender fields: only game_id, world_no, cast_type
/// and the payload.
/// </summary>
public class fcPacket_BroadcastStringAck : fcPacketBase
{
    public int game_id;
    public int world_no;
    public byte cast_type;
    public char[] message = new char[65];

    public fcPacket_BroadcastStringAck()
    {
        type = (ushort)fcPacketType.Packet_BroadcastStringAck;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        // The reads go game_id, world_no, cast_type and then message, a 65-char buffer.
        game_id = Deserialize(stream, game_id);
        world_no = Deserialize(stream, world_no);
        cast_type = Deserialize(stream, cast_type);
        message = Deserialize(stream, message);

        return stream.p_readable_size;
    }
};

public class fcPacket_BroadcastScalarAck : fcPacketBase
{
    public int game_id;
    public int world_no;
    public byte cast_type;
    public long scalar;

    public fcPacket_BroadcastScalarAck()
    {
        type = (ushort)fcPacketType.Packet_BroadcastScalarAck;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        game_id = Deserialize(stream, game_id);
        world_no = Deserialize(stream, world_no);
        cast_type = Deserialize(stream, cast_type);
        // The numeric counterpart of the string broadcast, with a 64-bit scalar in place of
        // message.
        scalar = Deserialize(stream, scalar);

        return stream.p_readable_size;
    }
};

public class fcPacket_HeraldAck : fcPacketBase
{
    public int game_id;
    public int world_no;
    public int herald_type;
    public ulong sender_player_no;
    public char[] name = new char[13];
    public int param1;
    public int param2;

    public fcPacket_HeraldAck()
    {
        type = (ushort)fcPacketType.Packet_HeraldAck;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        // Reads game_id, world_no, herald_type, sender_player_no, name, param1 and param2, in that
        // order. The meaning of the two params is not fixed by this class.
        game_id = Deserialize(stream, game_id);
        world_no = Deserialize(stream, world_no);
        herald_type = Deserialize(stream, herald_type);
        sender_player_no = Deserialize(stream, sender_player_no);
        name = Deserialize(stream, name);
        param1 = Deserialize(stream, param1);
        param2 = Deserialize(stream, param2);

        return stream.p_readable_size;
    }
};

public class fcPacket_GetPresentListReq : fcPacketBase
{
    /// <summary>
    /// tmp1 and tmp2 lead several present and buddy requests, always tmp1 then tmp2 as a ulong
    /// followed by a ushort.
    /// </summary>
    public ulong tmp1;
    public ushort tmp2;
    public ulong last_present_no;

    public fcPacket_GetPresentListReq()
    {
        type = (ushort)fcPacketType.Packet_GetPresentListReq;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        // tmp1 and tmp2 are written before last_present_no; the receiver expects that order.
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, last_present_no);
    }
};

public class fcPacket_GetPresentListAck : fcPacketBase
{
    public ulong tmp1;
    public byte Present_count;
    /// <summary>
    /// Eleven slots, filled in full by _ByteToPacket.
    /// </summary>
    public PresentInfo[] present_data = new PresentInfo[11];

    public fcPacket_GetPresentListAck()
    {
        type = (ushort)fcPacketType.Packet_GetPresentListAck;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);

        // Always reads exactly 11 PresentInfo records, whatever Present_count holds. Each new
        // instance decodes its own bytes from the shared stream in turn, so one record's size sets
        // where the next begins.
        for (int i = 0; i < 11; ++i)
        {
            present_data[i] = new PresentInfo();
            present_data[i].Deserialize(stream);
        }

        // The count arrives after the records, so it cannot size the loop above; with a
        // Present_count of 3, all 11 slots are still filled from the stream.
        Present_count = Deserialize(stream, Present_count);

        return stream.p_readable_size;
    }
};

public class fcPacket_GetNewPresentAck : fcPacketBase
{
    public ulong tmp1;

    public fcPacket_GetNewPresentAck()
    {
        type = (ushort)fcPacketType.Packet_GetNewPresentAck;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        // The only field in this reply is tmp1.
        tmp1 = Deserialize(stream, tmp1);

        return stream.p_readable_size;
    }
};

public class fcPacket_SendPresentReq : fcPacketBase
{
    public ulong tmp1;
    public ushort tmp2;

    public fcPacket_SendPresentReq()
    {
        type = (ushort)fcPacketType.Packet_SendPresentReq;
    }
    protected override void _PacketToByte(fcByteStream stream)
    {
        // The request consists of just tmp1 and tmp2, with no other payload.
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
    }
};

public class fcPacket_SendPresentAck : fcPacketBase
{
    public ulong tmp1;

    public fcPacket_SendPresentAck()
    {
        type = (ushort)fcPacketType.Packet_SendPresentAck;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);

        return stream.p_readable_size;
    }
};

public class fcPacket_OpenPresentReq : fcPacketBase
{
    public ulong tmp1;
    public ushort tmp2;
    public ulong present_no;

    public fcPacket_OpenPresentReq()
    {
        type = (ushort)fcPacketType.Packet_OpenPresentReq;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        // present_no follows the tmp1/tmp2 pair and is echoed in the reply's present_no.
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, present_no);
    }
};

public class fcPacket_OpenPresentAck : fcPacketBase
{
    public ulong tmp1;
    public byte result;
    public ulong present_no;
    public int result_gold_purchase;
    public int result_gold_reward;
    public int result_carat_purchase;
    public int result_carat_reward;
    public short[] activity = new short[8];
    public short[] daily_activity = new short[14];
    public ushort item_key;

    public fcPacket_OpenPresentAck()
    {
        type = (ushort)fcPacketType.Packet_OpenPresentAck;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        // result is a raw byte with no enum in this class, and it is read right after tmp1.
        result = Deserialize(stream, result);
        present_no = Deserialize(stream, present_no);
        // The four int totals are read in the order gold purchase, gold reward, carat purchase,
        // carat reward.
        result_gold_purchase = Deserialize(stream, result_gold_purchase);
        result_gold_reward = Deserialize(stream, result_gold_reward);
        result_carat_purchase = Deserialize(stream, result_carat_purchase);
        result_carat_reward = Deserialize(stream, result_carat_reward);

        // The fixed bounds 8 and 14 equal the arrays' allocated lengths, so 22 shorts are read in
        // all. Each element is read in place, which means these arrays keep their identity.
        for (int i = 0; i < 8; ++i)
        {
            activity[i] = Deserialize(stream, activity[i]);
        }

        for (int i = 0; i < 14; ++i)
        {
            daily_activity[i] = Deserialize(stream, daily_activity[i]);
        }

        // item_key is the last field and follows both activity arrays.
        item_key = Deserialize(stream, item_key);
        return stream.p_readable_size;
    }
};

public class fcPacket_BuddyListReq : fcPacketBase
{
    public ulong tmp1;
    public ushort tmp2;

    public fcPacket_BuddyListReq()
    {
        type = (ushort)fcPacketType.Packet_BuddyListReq;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
    }
};

public class fcPacket_BuddyListAck : fcPacketBase
{
    public ulong tmp1;
    /// <summary>
    /// start and end are read as the first flags after tmp1 and are passed through unchanged; this
    /// class does nothing further with them.
    /// </summary>
    public bool start;
    public bool end;
    public byte buddy_count;
    public BuddyInfo[] buddy_data = new BuddyInfo[10];

    public fcPacket_BuddyListAck()
    {
        type = (ushort)fcPacketType.Packet_BuddyListAck;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        start = Deserialize(stream, start);
        end = Deserialize(stream, end);
        // The count is read before the records, so it bounds how many BuddyInfo entries are
        // decoded.
        buddy_count = Deserialize(stream, buddy_count);
        // Caps the count at the 10 slots available; for example, a count of 12 becomes 10, and
        // only ten records are decoded from the stream.
        if (buddy_count > buddy_data.Length)
        {
            buddy_count = (byte)buddy_data.Length;
        }

        // Each BuddyInfo reads itself from the shared stream. Slots from buddy_count upward are
        // not touched, so they keep whatever the array held before this call.
        for (int i = 0; i < buddy_count; ++i)
        {
            buddy_data[i] = new BuddyInfo();
            buddy_data[i].Deserialize(stream);
        }

        return stream.p_readable_size;
    }
};

public class fcPacket_RequestBuddyReq : fcPacketBase
{
    public ulong tmp1;
    public ushort tmp2;
    public char[] buddy_name = new char[13];

    public fcPacket_RequestBuddyReq()
    {
        type = (ushort)fcPacketType.Packet_RequestBuddyReq;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        // Writes tmp1, then tmp2, then the 13-char buddy_name.
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        Serialize(stream, buddy_name);
    }
};

public class fcPacket_RequestBuddyAck : fcPacketBase
{
    public ulong tmp1;
    public byte result;
    public char[] buddy_name = new char[13];

    public fcPacket_RequestBuddyAck()
    {
        type = (ushort)fcPacketType.Packet_RequestBuddyAck;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        // result is a raw byte read between tmp1 and the echoed buddy_name.
        result = Deserialize(stream, result);
        buddy_name = Deserialize(stream, buddy_name);

        return stream.p_readable_size;
    }
};

public class fcPacket_DeleteBuddyReq : fcPacketBase
{
    public ulong tmp1;
    public ushort tmp2;
    public ulong buddy_player_no;

    public fcPacket_DeleteBuddyReq()
    {
        type = (ushort)fcPacketType.Packet_DeleteBuddyReq;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
        // The buddy is identified by its 64-bit player number, written after the tmp pair.
        Serialize(stream, buddy_player_no);
    }
};

public class fcPacket_DeleteBuddyAck : fcPacketBase
{
    public ulong tmp1;
    public byte result;
    public ulong buddy_player_no;

    public fcPacket_DeleteBuddyAck()
    {
        type = (ushort)fcPacketType.Packet_DeleteBuddyAck;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        result = Deserialize(stream, result);
        // Echoes buddy_player_no after the raw result byte.
        buddy_player_no = Deserialize(stream, buddy_player_no);

        return stream.p_readable_size;
    }
};

public class fcPacket_GetBuddyRequestListReq : fcPacketBase
{
    public ulong tmp1;
    public ushort tmp2;

    public fcPacket_GetBuddyRequestListReq()
    {
        type = (ushort)fcPacketType.Packet_GetBuddyRequestListReq;
    }

    protected override void _PacketToByte(fcByteStream stream)
    {
        Serialize(stream, tmp1);
        Serialize(stream, tmp2);
    }
};

public class fcPacket_GetBuddyRequestListAck : fcPacketBase
{
    public ulong tmp1;
    public byte result;
    public bool start;
    public bool end;
    public byte buddy_count;
    public BuddyInfo[] buddy_data = new BuddyInfo[10];

    public fcPacket_GetBuddyRequestListAck()
    {
        type = (ushort)fcPacketType.Packet_GetBuddyRequestListAck;
    }

    protected override int _ByteToPacket(byte[] data)
    {
        fcByteStream stream = new fcByteStream(data);
        Deserialize(stream);

        tmp1 = Deserialize(stream, tmp1);
        // This differs from fcPacket_BuddyListAck only by this result byte, which sits between
        // tmp1 and the start flag.
        result = Deserialize(stream, result);
        start = Deserialize(stream, start);
        end = Deserialize(stream, end);
        buddy_count = Deserialize(stream, buddy_count);
        // The same clamp as the buddy list: a count above 10 becomes 10, so at most ten BuddyInfo
        // records are read.
        if (buddy_count > buddy_data.Length)
        {
            buddy_count = (byte)buddy_data.Length;
        }

        // Decodes buddy_count records in order; later slots keep their earlier contents.
        for (int i = 0; i < buddy_count; ++i)
        {
            buddy_data[i] = new BuddyInfo();
            buddy_data[i].Deserialize(stream);
        }

        return stream.p_readable_size;
    }
};
