/*
 * Builds the bytes for a type 19409 request: the base part, then tmp1, tmp2, credentials,
 * product_type and payload, then user_id, request_id and the 21-element payment_id array.
 */
using UnityEngine;

public class fcPacket_ConsumeFacebookCashItemReq : fcPacketBase
{
	public ulong	tmp1;						// unique_key
	public ushort	tmp2;						// align

	public int		credentials;
	public short	product_type;				// 구매 상품의 종류(fcCommon.h - 114 line _SS_PURCHASE_PRODUCT_TYPE) 확인
	public int		payload;

	public long		user_id;					// 페이스북 ID
	public int		request_id;				// 소비하려는 거래 ID
	public char[]	payment_id = new char[21];	// 결제 ID

    public fcPacket_ConsumeFacebookCashItemReq()
	{
		type = 19409;
	}
	
    public byte[] PacketToByte()
	{
		fcByteStream stream = new fcByteStream();

		// The single-argument Serialize call runs first, so the base part always precedes this
		// packet's own fields in the returned bytes.
		Serialize(ref stream);
		Serialize(ref stream, tmp1);
		Serialize(ref stream, tmp2);
		Serialize(ref stream, credentials);
		Serialize(ref stream, product_type);
		Serialize(ref stream, payload);

		Serialize(ref stream, user_id);
		Serialize(ref stream, request_id);
		Serialize(ref stream, payment_id);

		return stream.Data;
	}	
};
