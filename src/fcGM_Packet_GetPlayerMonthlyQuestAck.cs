/*
 * Handles the player's monthly quest data reply by decoding the packet and passing it whole to
 * fcQuestManager.SetMonthlyQuestDataInfo; all work happens in SetData, and Update does nothing.
 */
using UnityEngine;

public class fcGM_Packet_GetPlayerMonthlyQuestAck : fcGameMessage
{
	
	//========================================================================
	public fcGM_Packet_GetPlayerMonthlyQuestAck()
	{		
	}
	
	//========================================================================
	public override void SetData(byte[] pData)
	{
		fcPacket_GetPlayerMonthlyQuestAck packet = new fcPacket_GetPlayerMonthlyQuestAck();
		packet.ByteToPacket(pData);
		
		fcSingleton<fcQuestManager>.Instance.SetMonthlyQuestDataInfo(packet);
	}
	
	//========================================================================
	public override bool Update()
	{					
		return false;
	}
}
