/*
 * Parses the paged package-product list and the single-package update acknowledgments, with the
 * same layout as the free-product packets. Each reads the base part and tmp1, then either the list
 * header with its records or one PackagePurchaseInfo, all from the same stream.
 */
using PacketInfoRoute;
using System;

public class fcPacket_PackagePurchaseListAck : fcPacketBase
{
	public UInt64 							tmp1;
	public bool                             start;
	public bool                             end;
	public byte								package_purchase_cnt;
	public PackagePurchaseInfo[]			package_purchase_info = new PackagePurchaseInfo[20];

	public fcPacket_PackagePurchaseListAck ()
	{
		this.type = (ushort)PacketType.GC_PLAYER_PACKAGE_PRODUCT_LIST_ACK;
	}

	protected override Int32 _ByteToPacket (byte[] data)
	{
		fcByteStream	packet	= new fcByteStream(data);

		/* 필요한 패킷 구조체 변수 할당 */
		Deserialize(packet);
		tmp1 = Deserialize(packet, tmp1);
		start = Deserialize(packet, start);
		end = Deserialize(packet, end);
		package_purchase_cnt = Deserialize(packet, package_purchase_cnt);
		// Counts above the 20 slots are clamped, so 25 reads only 20 records. Slots past the count
		// are not touched, so a reused packet keeps its earlier records there.
		if (package_purchase_cnt > package_purchase_info.Length)
			package_purchase_cnt = (byte)package_purchase_info.Length;

		for (int i = 0; i < package_purchase_cnt; i++)
		{
			package_purchase_info[i] = new PackagePurchaseInfo();
			package_purchase_info[i].Deserialize(packet);
		}

		return packet.p_readable_size;
	}
}

public class fcPacket_UpdatePackagePurchaseAck : fcPacketBase
{
	public UInt64 						tmp1;
	/// <summary>
	/// Created once with the packet and filled in place by each parse rather than replaced.
	/// </summary>
	public PackagePurchaseInfo			package_purchase_info = new PackagePurchaseInfo();

	public fcPacket_UpdatePackagePurchaseAck ()
	{
		this.type = (ushort)PacketType.GC_PLAYER_PACKAGE_PRODUCT_UPDATE_ACK;
	}

	protected override Int32 _ByteToPacket (byte[] data)
	{
		fcByteStream	packet	= new fcByteStream (data);

		/* 필요한 패킷 구조체 변수 할당 */
		Deserialize(packet);
		tmp1 = Deserialize(packet, tmp1);
		package_purchase_info.Deserialize(packet);

		return packet.p_readable_size;
	}
}
