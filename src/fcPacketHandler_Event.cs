/// <summary>
/// Maps three event ack types to new message objects and sends the request for the active event
/// list. FindPaketMessage returns null for any other type and leaves _hide_indicator false for all
/// three.
/// </summary>
public class fcPacketHandler_Event : fcPacketHandler
{
	public fcPacketHandler_Event()
	{
	}

	public override fcGameMessage FindPaketMessage(fcPacketType eType)
	{
		fcGameMessage _result = null;
		bool openLoadingSkin = false;

		switch (eType)
		{
			case fcPacketType.Packet_GetActiveEventsAck:
				_result = new fcGM_Packet_GetActiveEventsAck();
		        break;

			case fcPacketType.Packet_NotifyEventActivatedAck:
				_result = new fcGM_Packet_NotifyEventActivatedAck();
		        break;

			case fcPacketType.Packet_NotifyEventDeactivatedAck:
				_result = new fcGM_Packet_NotifyEventDeactivatedAck();
		        break;
		}

		if(_result != null) {
			_result._hide_indicator = openLoadingSkin;
		}

		return _result;
	}

	public void Packet_GetActiveEventsReq() 
	{
        fcPacket_GetActiveEventsReq _send_packet = new fcPacket_GetActiveEventsReq();
        // Sent over the main connection with false and 5.0f; the reply comes back as
        // Packet_GetActiveEventsAck.
        fcSingleton<fcNetManager>.Instance.Send(_send_packet.PacketToByte(), false, 5.0f);
	}
}
