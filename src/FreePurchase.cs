/*
 * Parses two server acknowledgments for free products: a paged list and a single-entry update.
 * Each one reads the base part through the parameterless Deserialize, then tmp1, then its own
 * fields in wire order. Nested records are handed to FreePurchaseInfo.Deserialize on the same
 * stream.
 */
using PacketInfoRoute;
using System;

public class fcPacket_FreePurchaseListAck : fcPacketBase
{
	public UInt64 					tmp1;
	public bool                     start;
	public bool                     end;
	public byte						free_product_count; 
	public FreePurchaseInfo[]		free_product_info = new FreePurchaseInfo[30];

	public fcPacket_FreePurchaseListAck ()
	{
		this.type = (ushort)PacketType.GC_PLAYER_FREE_PRODUCT_LIST_ACK;
	}

	protected override Int32 _ByteToPacket (byte[] data)
	{
		fcByteStream	packet	= new fcByteStream (data);
		Deserialize (packet);

		tmp1 = Deserialize (packet, tmp1);
		start = Deserialize (packet, start);
		end = Deserialize (packet, end);
		free_product_count = Deserialize (packet, free_product_count);
		// A count above the 30-slot array is cut to 30. For example, 45 becomes 30, so only 30
		// entries are read and any further records stay unread in the stream.
		if (free_product_count > free_product_info.Length)
			free_product_count = (byte)free_product_info.Length;

		for (int i = 0; i < free_product_count; i++) {
			free_product_info[i] = new FreePurchaseInfo();
			free_product_info[i].Deserialize(packet);
		}

		return packet.p_readable_size;
	}
}

public class fcPacket_UpdateFreePurchaseAck : fcPacketBase
{
	public UInt64 					tmp1;
	public FreePurchaseInfo			free_product_info = new FreePurchaseInfo();

	public fcPacket_UpdateFreePurchaseAck ()
	{
		this.type = (ushort)PacketType.GC_PLAYER_FREE_PRODUCT_UPDATE_ACK;
	}

	protected override Int32 _ByteToPacket (byte[] data)
	{
		fcByteStream	packet	= new fcByteStream (data);
		Deserialize (packet);

		tmp1 = Deserialize (packet, tmp1);
		free_product_info.Deserialize(packet);
		
		return packet.p_readable_size;
	}
}
