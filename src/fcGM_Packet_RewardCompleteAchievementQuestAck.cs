/*
 * Handles the reply for a rewarded achievement quest by marking its reward_complete_key as
 * complete in the quest window's p_scr. If the quest window is null, the reply changes nothing,
 * and Update does no work.
 */
using UnityEngine;

public class fcGM_Packet_RewardCompleteAchievementQuestAck : fcGameMessage
{
    //========================================================================
    public fcGM_Packet_RewardCompleteAchievementQuestAck()
    {
    }

    //========================================================================
    public override void SetData(byte[] pData)
    {
        fcPacket_RewardCompleteAchievementQuestAck packet = new fcPacket_RewardCompleteAchievementQuestAck();
        packet.ByteToPacket(pData);

        if (fcSingleton<fcUIManager>.Instance.p_quest_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_quest_ui.p_scr.SetComplete(packet.reward_complete_key);
        }
    }

    //========================================================================
    public override bool Update()
    {
        return false;
    }
}
