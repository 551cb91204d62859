/*
 * Decodes a completed weekly quest reply and passes only its key to
 * fcQuestManager.CompleteWeeklyQuest; Update does nothing.
 */
using UnityEngine;

public class fcGM_Packet_SetCompleteWeeklyQuestAck : fcGameMessage
{
    public fcGM_Packet_SetCompleteWeeklyQuestAck()
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_SetCompleteWeeklyQuestAck packet = new fcPacket_SetCompleteWeeklyQuestAck();
        packet.ByteToPacket(pData);

        fcSingleton<fcQuestManager>.Instance.CompleteWeeklyQuest(packet.key);
    }

    public override bool Update()
    {
        return false;
    }
}
