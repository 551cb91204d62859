/*
 * Covers connection steps outside gameplay: requesting a gateway by account number, decoding a
 * gateway address and port together with a gameplay number and a second address and port, a
 * waiting order, and the result of moving into a gameplay. Replies call the base
 * Deserialize(stream) first and then read their fields in declaration order. Unlike most packets
 * in the other groups, the gateway request and the first two replies carry no tmp1 or tmp2, while
 * the move reply does read tmp1.
 */
using System;

public class fcPacket_GetGatewayInfoReq : fcPacketBase
{
	public UInt64 account_no;

	public fcPacket_GetGatewayInfoReq()
	{
		type	= (UInt16)NetPackType.type19.get_gateway_info_req;
	}


	protected override void	_PacketToByte(fcByteStream stream)
	{
		Serialize(stream, account_no);							// unsigned long
	}
}

public class fcPacket_GetGatewayInfoAck : fcPacketBase
{
	public enum result_type
	{
		success										    =	0,		// 성공
		no_gateway										=	1,		// 게이트웨이 서버 없음
		all_gateways_are_full							=	2,
		unregistered_gateway							=	3,
	};


	/// <summary>
	/// result is a raw byte, so comparing it with result_type needs a cast; for example,
	/// (byte)result_type.success is 0.
	/// </summary>
	public byte result;											// enum result

	/// <summary>
	/// Both address buffers start at 257 chars, but each decode stores the array that Deserialize
	/// returns. Their length after a decode is whatever that call yields.
	/// </summary>
	public char[]	ip = new char[257];                         // string
	
	public UInt16	port;                                       // unsigned short
    public Int16    gameplay_no;                                // short

	public char[] community_manager_ip = new char[257];			// string
	
	public UInt16 community_manager_port;						// unsigned short

	public fcPacket_GetGatewayInfoAck()
	{
		type	= (UInt16)NetPackType.type19.get_gateway_info_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);

		result	= Deserialize(stream, result	);					
		ip					    = Deserialize(stream, ip, -1);	
		port		= Deserialize(stream, port		);					
        // gameplay_no is signed 16-bit and sits between the gateway port and the second address.
        gameplay_no             = Deserialize(stream, gameplay_no);
        community_manager_ip                    = Deserialize(stream, community_manager_ip, -1);
        community_manager_port                  = Deserialize(stream, community_manager_port);

		return stream.p_readable_size;
	}
}

public class fcPacket_WaitingInfoAck : fcPacketBase    
{
	public Int16 order;

	public fcPacket_WaitingInfoAck()
	{
		type	= (UInt16)NetPackType.type19.waiting_info_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		order = Deserialize(stream, order);					// short
		return stream.p_readable_size;
	}
}

public class fcPacket_MoveToGameplayAck : fcPacketBase
{
    public enum result_type
    {
        success                                         = 0,
        failed_to_move_to_battleplay                    = 1,
        not_found_client                                = 2,
        not_found_client_gameplay                       = 3,
        not_found_gameplay                              = 4,
        not_found_battleplay                            = 5,
    }

	public UInt64 tmp1;                                         
	
	/// <summary>
	/// The field is a byte, not result_type. It carries that enum's values 0 to 5 as bytes.
	/// </summary>
	public byte result;	//REF:result_type
    public byte moving_to_gameplay_type;                        // unsigned char
    public Int16 gameplay_no;                                   // short

	public fcPacket_MoveToGameplayAck()
	{
		type	= (UInt16)NetPackType.type19.move_to_gameplay_ack;
	}

	protected override int _ByteToPacket( byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);

		tmp1	        		= Deserialize(stream, tmp1	        );		// unsigned long

		result                  = Deserialize(stream, result);                              
		moving_to_gameplay_type = Deserialize(stream, moving_to_gameplay_type);             
		gameplay_no             = Deserialize(stream, gameplay_no);                          

		return stream.p_readable_size;
	}
}
