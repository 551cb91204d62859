/*
 * Parses an announcement: two paging flags, a language code and a 129-char message buffer, read in
 * that order after the base part. Unlike the other replies, there is no tmp1 field first.
 */
using PacketInfoRoute;
using System;

public class fcPacket_AnnounceAck : fcPacketBase
{
    public bool 	start;
    public bool 	end;
    public Int16	language;
    public Char[]	message = new Char[129];

    public fcPacket_AnnounceAck () : base()
    {
		type = (ushort)PacketType.GC_CMS_ANNOUNCE_ACK;
    }

    protected override Int32 _ByteToPacket (byte[] data)
    {
        fcByteStream	packet	= new fcByteStream (data);
        Deserialize (packet);

        start = Deserialize (packet, start);
        end = Deserialize (packet, end);
        language = Deserialize (packet, language);
        message = Deserialize (packet, message);

        return packet.p_readable_size;
    }
}
