/*
 * Decodes two server replies: a purchase result carrying product_type and level, and a reward list
 * whose leading byte count says how many RewardInfo records follow on the stream.
 */
using System;

public class fcPacket_JumpingBoxPurchaseCashAck : fcPacketBase
{
	public UInt64 tmp1;

	public UInt16 product_type;
	public UInt16 level;

	public fcPacket_JumpingBoxPurchaseCashAck()
	{
		type	= (UInt16)NetPackType.type10.jumping_box_purchase_cash_ack;
	}


	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);

		tmp1			= Deserialize(stream, tmp1);			// unsigned UInt64

		product_type	= Deserialize(stream, product_type);
		level			= Deserialize(stream, level);
		
		return stream.p_readable_size;
	}
}

public class fcPacket_RewardListAck : fcPacketBase
{
	public UInt64 tmp1;

	public byte reward_count;
	public RewardInfo[] reward_list = new RewardInfo[10];

	public fcPacket_RewardListAck()
	{
		type	= (UInt16)NetPackType.type10.reward_list_ack;
	}


	protected override int _ByteToPacket(byte[] data)
	{
		fcByteStream stream = new fcByteStream(data);
		Deserialize(stream);
		
		tmp1			= Deserialize (stream, tmp1);   

		reward_count = Deserialize (stream, reward_count);

		// The ten-slot array is reused when reward_count fits and replaced by an exact-size one
		// otherwise; for example, 12 rewards give a length-12 array. Only the first reward_count
		// entries are read, so reward_count, not Length, is the number of rewards.
		if (reward_list == null || reward_list.Length < reward_count)
			reward_list = new RewardInfo[reward_count];

		for (int i=0; i<reward_count; ++i) 
		{
			reward_list[i] = new RewardInfo ();
			reward_list[i].Deserialize (stream);
		}

		return stream.p_readable_size;
	}
}
