/*
 * Base class for wire packets. PacketToByte resets one static stream shared by every packet,
 * writes the header fields body_size, type and encrypted in that order, and then lets a subclass
 * append its body through _PacketToByte. It returns a copy of those bytes. Deserialize reads the
 * same three fields back in the same order.
 */
using UnityEngine;
using System;

public class fcPacketBase : fcSerializedObject
{
	// data
	public UInt16 body_size;
	public UInt16 type;
	public byte encrypted;

	// function
	public fcPacketBase()
	{
	}
	
	// 헤더를 직렬화한다
	public void Serialize( fcByteStream buff) 
	{
		Serialize(buff, body_size);
		Serialize(buff, type);
		Serialize(buff, encrypted);
	}

	// 수신 받은 것을 data 에 씌어준다
	public void Deserialize(fcByteStream buff)
	{
		body_size = Deserialize(buff, body_size);
		type = Deserialize(buff, type);
		encrypted = Deserialize(buff, encrypted);
    }

    public void Deserialize(byte[] data)
    {
        fcByteStream buff = new fcByteStream(data);

        body_size = Deserialize(buff, body_size);
        type = Deserialize(buff, type);
        encrypted = Deserialize(buff, encrypted);
    }

    //------------------
    // 상속받은다 함수에게 구현해놓도록 한다 
    protected virtual void _PacketToByte(fcByteStream stream)
    {
    }
    
    // strema 에 씌워서 던져줌
    public byte[] PacketToByte()
    {
		// 초기화 
		_stream.Reset();
		
        // The header must go first so that the body follows it. body_size is written as whatever
        // the field already holds; it is not computed here.
        Serialize(_stream);
        _PacketToByte(_stream);

        return _stream.p_data;
    }

    protected virtual int _ByteToPacket(byte[] data)
    {
        return 0;
    }

    public void ByteToPacket(byte[] data)
    {
        int err = _ByteToPacket(data);
        if (err != 0)
        {
        }

    }

    protected static fcByteStream _stream = new fcByteStream();

}
