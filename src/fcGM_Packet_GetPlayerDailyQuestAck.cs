/*
 * Handles the player's daily quest data reply by decoding the packet and passing it whole to
 * fcQuestManager.SetDailyQuestDataInfo; all work happens in SetData, and Update does nothing.
 */
using UnityEngine;

public class fcGM_Packet_GetPlayerDailyQuestAck : fcGameMessage
{
	
	//========================================================================
	public fcGM_Packet_GetPlayerDailyQuestAck()
	{		
	}
		
	//========================================================================
	public override void SetData(byte[] pData)
	{
		fcPacket_GetPlayerDailyQuestAck packet = new fcPacket_GetPlayerDailyQuestAck();
		packet.ByteToPacket(pData);
		
		fcSingleton<fcQuestManager>.Instance.SetDailyQuestDataInfo(packet);
	}

	//========================================================================
	public override bool Update()
	{					
		return false;
	}
}
