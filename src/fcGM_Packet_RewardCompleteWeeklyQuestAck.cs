/*
 * Marks the rewarded weekly quest's reward_complete_key complete in the quest window's p_scr; when
 * the quest window is null, the reply is ignored.
 */
using UnityEngine;

public class fcGM_Packet_RewardCompleteWeeklyQuestAck : fcGameMessage
{
    public fcGM_Packet_RewardCompleteWeeklyQuestAck()
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RewardCompleteWeeklyQuestAck packet = new fcPacket_RewardCompleteWeeklyQuestAck();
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
