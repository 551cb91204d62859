/*
 * Decodes a completed monthly quest reply and passes only its key to
 * fcQuestManager.CompleteMonthlyQuest; Update does nothing.
 */
using UnityEngine;

public class fcGM_Packet_SetCompleteMonthlyQuestAck : fcGameMessage
{
    public fcGM_Packet_SetCompleteMonthlyQuestAck()
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_SetCompleteMonthlyQuestAck packet = new fcPacket_SetCompleteMonthlyQuestAck();
        packet.ByteToPacket(pData);

        fcSingleton<fcQuestManager>.Instance.CompleteMonthlyQuest(packet.key);
    }

    public override bool Update()
    {
        return false;
    }
}
