/*
 * Handles the player's weekly quest data reply by decoding the packet and passing it whole to
 * fcQuestManager.SetWeeklyQuestDataInfo; all work happens in SetData, and Update does nothing.
 */
using UnityEngine;

public class fcGM_Packet_GetPlayerWeeklyQuestAck : fcGameMessage
{	
	//========================================================================
	public fcGM_Packet_GetPlayerWeeklyQuestAck()
	{		
	}
	
	//========================================================================
	public override void SetData(byte[] pData)
	{
		fcPacket_GetPlayerWeeklyQuestAck packet = new fcPacket_GetPlayerWeeklyQuestAck();
		packet.ByteToPacket(pData);
		
		fcSingleton<fcQuestManager>.Instance.SetWeeklyQuestDataInfo(packet);
	}
	
	//========================================================================
	public override bool Update()
	{					
		return false;
	}
}
