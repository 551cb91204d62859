/*
 * Parses the server replies to buying several artifacts or several items at once. Each reads the
 * base part, then tmp1, then the key array, and the item reply then reads a count array.
 */
using PacketInfoRoute;
using System;

public class fcPacket_ArtifacePurchaseMultiAck : fcPacketBase {
	public UInt64								tmp1;
	public UInt16[]								item_key;

	public fcPacket_ArtifacePurchaseMultiAck () {
		type		        = (ushort)PacketType.GC_PLAYER_ARTIFACT_BUY_MULTI_ACK;
		item_key			= new UInt16[10];
	}

	protected override Int32 _ByteToPacket (byte[] data) {
		fcByteStream	packet		= new fcByteStream (data);

		Deserialize(packet);
		tmp1						= Deserialize (packet, tmp1);
		// The 10-element array from the constructor is passed to the overload, and what the
		// overload returns replaces the field.
		item_key					= Deserialize (packet, item_key);

		return packet.p_readable_size;
	}
}

public class fcPacket_ItemPurchaseMultiAck : fcPacketBase 
{
	public UInt64						tmp1;
	public UInt16[]						item_key;
	public UInt32[]						item_cnt;

	public fcPacket_ItemPurchaseMultiAck () {
		type   				= (ushort)PacketType.GC_PLAYER_ITEM_BUY_MULTI_ACK;

		item_key 		    = new UInt16[10];
		item_cnt  			= new UInt32[10];
	}

	protected override Int32 _ByteToPacket (byte[] data) {
		fcByteStream	packet		= new fcByteStream (data);

		Deserialize (packet);
		tmp1									= Deserialize (packet, tmp1);
		item_key 				    			= Deserialize (packet, item_key);
		// All counts are read after all keys, not interleaved with them.
		item_cnt  				    			= Deserialize (packet, item_cnt);

		return packet.p_readable_size;
	}
}
