/*
 * Decodes a completed achievement quest reply and passes only its key to
 * fcQuestManager.CompleteAchievementsQuest; Update does nothing.
 */
using UnityEngine;

public class fcGM_Packet_SetCompleteAchievementQuestAck : fcGameMessage
{
	public fcGM_Packet_SetCompleteAchievementQuestAck()
	{
		
	}
		
	public override void SetData(byte[] pData)
	{
		fcPacket_SetCompleteAchievementQuestAck packet = new fcPacket_SetCompleteAchievementQuestAck();
		packet.ByteToPacket(pData);
		
		fcSingleton<fcQuestManager>.Instance.CompleteAchievementsQuest(packet.key);
	}
	
	public override bool Update()
	{		
		return false;
	}
}
