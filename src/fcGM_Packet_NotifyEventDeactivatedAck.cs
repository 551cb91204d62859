/*
 * Decodes a notice that an event was deactivated and passes its event composition number to
 * fcEventManager.NotifyEventDeactivated while decoding; Update does nothing.
 */
using UnityEngine;

public class fcGM_Packet_NotifyEventDeactivatedAck : fcGameMessage
{

	//=================================================
	public fcGM_Packet_NotifyEventDeactivatedAck(){}

	//=================================================
	// Set Data
	public override void SetData(byte[] pData)
	{
		fcPacket_NotifyEventDeactivatedAck packet = new fcPacket_NotifyEventDeactivatedAck();
		packet.ByteToPacket(pData);
		
		fcSingleton<fcEventManager>.Instance.NotifyEventDeactivated(packet.event_composition_no);
	}	
	
	//=================================================
	// Update
	public override bool Update()
	{
		return false;
	}
}
