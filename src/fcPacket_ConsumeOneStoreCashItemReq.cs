using UnityEngine;

public class fcPacket_ConsumeOneStoreCashItemReq : fcPacketBase
{
	public ulong	tmp1;						// unique_key
	/// <summary>
	/// tmp2 is a short here, where the other requests use ushort; both types are the same width.
	/// </summary>
	public short	tmp2;						// align

	public int		credentials;
	public short	product_type;				// 구매 상품의 종류(fcCommon.h - 114 line _SS_PURCHASE_PRODUCT_TYPE) 확인
	public int		payload;

	public char[]	txid = new char[129];		// 구글 - 거래 ID, 원스토어 - 전자서명(Hash) 128글자-하드코딩  128자 + null 1자 129
	public char[]	appid = new char[17];		// 구글 - 상품 ID, 원스토어 - 앱 ID  16글자-하드코딩	16자 + null 1자 17
	public char[]	signdata = new char[4097];	// 구글 - 데이터(Data), 원스토어 - 서명 메세지(Message)  4096글자-하드코딩	4096자 + null 1자 4097

    public fcPacket_ConsumeOneStoreCashItemReq()
	{
		type = 19410;
	}
	
    /// <summary>
    /// The three char buffers are sent at their full fixed sizes (129, 17 and 4097) in this order,
    /// so this packet is large.
    /// </summary>
    public byte[] PacketToByte()
	{
		fcByteStream stream = new fcByteStream();

		Serialize(ref stream);
		Serialize(ref stream, tmp1);
		Serialize(ref stream, tmp2);
		Serialize(ref stream, credentials);
		Serialize(ref stream, product_type);
		Serialize(ref stream, payload);

		Serialize(ref stream, txid);
		Serialize(ref stream, appid);
		Serialize(ref stream, signdata);

		return stream.Data;
	}	
};
