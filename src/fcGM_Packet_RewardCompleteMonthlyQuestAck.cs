/*
 * Marks the rewarded monthly quest's reward_complete_key complete in the quest window's p_scr;
 * when the quest window is null, the reply is ignored.
 */
using UnityEngine;

public class fcGM_Packet_RewardCompleteMonthlyQuestAck : fcGameMessage
{
    public fcGM_Packet_RewardCompleteMonthlyQuestAck()
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RewardCompleteMonthlyQuestAck packet = new fcPacket_RewardCompleteMonthlyQuestAck();
        packet.ByteToPacket(pData);

        if (fcSingleton<fcUIManager>.Instance.p_quest_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_quest_ui.p_scr.SetComplete(packet.reward_complete_key);
        }
    }

    public override bool Update()
    {
        return false;
    }
}
