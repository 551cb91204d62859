/*
 * Decodes a notice that an event became active and passes its event composition to
 * fcEventManager.NotifyEventActivated during SetData; Update does nothing.
 */
using UnityEngine;

public class fcGM_Packet_NotifyEventActivatedAck : fcGameMessage
{

	//=================================================
	public fcGM_Packet_NotifyEventActivatedAck(){}

	//=================================================
	// Set Data
	public override void SetData(byte[] pData)
	{
		fcPacket_NotifyEventActivatedAck packet = new fcPacket_NotifyEventActivatedAck();
		packet.ByteToPacket(pData);
		
		fcSingleton<fcEventManager>.Instance.NotifyEventActivated(packet.event_composition);
	}	
	
	//=================================================
	// Update
	public override bool Update()
	{
		return false;
	}
}
