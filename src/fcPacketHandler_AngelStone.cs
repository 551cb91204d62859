/// <summary>
/// Maps angel stone acknowledgement types to new game message objects and sends grade-up, level-up
/// and reinforce requests. FindPaketMessage returns a fresh message on each call, or null for any
/// other type. It sets _hide_indicator to true on grade-up, level-up and reinforce replies.
/// </summary>
public class fcPacketHandler_AngelStone : fcPacketHandler
{
#region Find Packet
	public override fcGameMessage FindPaketMessage( fcPacketType eType )
	{
		fcGameMessage message = null;
		bool hide = false;
		
		switch( eType )
		{
		case fcPacketType.Packet_AngelStoneListAck	      : message = new fcGM_Packet_AngelStoneListAck();       break;
		case fcPacketType.Packet_AngelStoneUpdateAck      : message = new fcGM_Packet_AngelStoneUpdateAck();     break;
		case fcPacketType.Packet_AngelStoneGradeUpAck     : message = new fcGM_Packet_AngelStoneGradeUpAck();    hide = true; break;
		case fcPacketType.Packet_AngelStoneLevelUpAck     : message = new fcGM_Packet_AngelStoneLevelUpAck();    hide = true; break;
		case fcPacketType.Packet_AngelStoneReinforceAck     : message = new fcGM_Packet_AngelStoneReinforceAck();    hide = true; break;
		}

		// The flag is set only when a type matched, so an unknown type returns null without
		// anything else happening.
		if (message != null)
		{
			message._hide_indicator = hide;
		}

		return message;
	}
#endregion

#region Send Packet
	public void Packet_AngelStoneGradeUpReq(int skill_key)
	{
		fcPacket_AngelStoneGradeUpReq packet = new fcPacket_AngelStoneGradeUpReq();
		packet.skill_key = skill_key;
		
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());	// 응답이 있어야한다
	}

	/// <summary>
	/// auto_count defaults to 0 when callers omit it; skill_key and add_level are copied unchanged.
	/// </summary>
	public void Packet_AngelStoneLevelUpReq(int skill_key, int add_level, int auto_count = 0)
	{
		fcPacket_AngelStoneLevelUpReq packet = new fcPacket_AngelStoneLevelUpReq();
		packet.skill_key = skill_key;
		packet.add_level = add_level;
		packet.auto_count = auto_count;

		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());	// 응답이 있어야한다
	}

	public void Packet_AngelStoneReinforceReq(int skill_key, int add_reinforce_level)
	{
		fcPacket_AngelStoneReinforceReq packet = new fcPacket_AngelStoneReinforceReq();
		packet.skill_key = skill_key;
		packet.add_reinforce_level = add_reinforce_level;

		// Send is called without the second argument here, the form whose comments say a reply is
		// expected.
		fcSingleton<fcNetManager>.Instance.Send(packet.PacketToByte());	// 응답이 있어야한다
	}

#endregion
}
