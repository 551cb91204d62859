/*
 * Decodes the active-events list and passes the whole packet to fcEventManager.AddEventList during
 * SetData. Update does nothing, so the list takes effect as soon as it is decoded.
 */
using UnityEngine;

public class fcGM_Packet_GetActiveEventsAck : fcGameMessage
{

	//=================================================
	public fcGM_Packet_GetActiveEventsAck(){}

	//=================================================
	// Set Data
	public override void SetData(byte[] pData)
	{
		fcPacket_GetActiveEventsAck packet = new fcPacket_GetActiveEventsAck();
		packet.ByteToPacket(pData);
		
		fcSingleton<fcEventManager>.Instance.AddEventList(packet);
	}	
	
	//=================================================
	// Update
	public override bool Update()
	{
		return false;
	}
}
