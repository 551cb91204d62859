/*
 * Completes a main quest step in fcMainQuestManager, either from a decoded packet in SetData or at
 * construction time from a key and step. Both paths act immediately, so the completion never waits
 * for Update, which does nothing.
 */
using UnityEngine;

//========================================================================
public class fcGM_Packet_MainQuestCompleteAck : fcGameMessage
{
	//========================================================================
	public fcGM_Packet_MainQuestCompleteAck()
	{

	}

	//========================================================================
	public fcGM_Packet_MainQuestCompleteAck(int key, int step)
	{
		fcSingleton<fcMainQuestManager>.Instance.CompleteQuest(key, step);
	}

	//========================================================================
	public override void SetData(byte[] pData)
	{
		fcPacket_MainQuestCompleteAck packet = new fcPacket_MainQuestCompleteAck();
		packet.ByteToPacket(pData);
		
		fcSingleton<fcMainQuestManager>.Instance.CompleteQuest(packet.key, packet.step);
	}
		
	//========================================================================
	public override bool Update()
	{		
		return false;
	}
}
