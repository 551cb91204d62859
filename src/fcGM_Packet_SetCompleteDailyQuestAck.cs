/*
 * Decodes a completed daily quest reply and passes only its key to
 * fcQuestManager.CompleteDailyQuest.
 */
using UnityEngine;

public class fcGM_Packet_SetCompleteDailyQuestAck : fcGameMessage
{
	public fcGM_Packet_SetCompleteDailyQuestAck()
	{
		
	}
		
	public override void SetData(byte[] pData)
	{
		fcPacket_SetCompleteDailyQuestAck packet = new fcPacket_SetCompleteDailyQuestAck();
		packet.ByteToPacket(pData);

		fcSingleton<fcQuestManager>.Instance.CompleteDailyQuest(packet.key);
	}

	public override bool Update()
	{		
		return false;
	}
}
