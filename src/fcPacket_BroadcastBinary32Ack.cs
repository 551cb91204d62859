/*
 * Parses a type 19152 reply: the base part, then game_id, world_no, cast_type and binary_length,
 * then a 32-element byte array.
 */
using UnityEngine;

public class fcPacket_BroadcastBinary32Ack : fcPacketBase
{
	public int   game_id;
	public int   world_no;
	public byte cast_type;
	public byte binary_length;
	
	public byte[] binary = new byte[32];
	
    public fcPacket_BroadcastBinary32Ack()
	{
		type = 19152;
	}
	
    public void ByteToPacket(byte[] data)
	{	
		fcByteStream stream = new fcByteStream(data);
		
		Deserialize(ref stream);
		game_id = (int)Deserialize(ref stream, game_id);
		world_no = (int)Deserialize(ref stream, world_no);
		cast_type = (byte)Deserialize(ref stream, cast_type);
		binary_length = (byte)Deserialize(ref stream, binary_length);
		// binary_length is only stored here. The array returned by Deserialize replaces the
		// preallocated one whatever that length says.
		binary = (byte[])Deserialize(ref stream, binary);
	}
};
