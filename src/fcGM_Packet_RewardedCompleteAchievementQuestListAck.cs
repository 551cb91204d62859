/*
 * Handles the rewarded achievement quest list reply: SetData decodes the packet and passes it
 * whole to fcQuestManager.SetAchievementQuestRewardList, and Update does no further work.
 */
using UnityEngine;

public class fcGM_Packet_RewardedCompleteAchievementQuestListAck : fcGameMessage
{
    //========================================================================
    public fcGM_Packet_RewardedCompleteAchievementQuestListAck()
    {
    }

    //========================================================================
    public override void SetData(byte[] pData)
    {
        fcPacket_RewardedCompleteAchievementQuestListAck packet = new fcPacket_RewardedCompleteAchievementQuestListAck();
        packet.ByteToPacket(pData);

        fcSingleton<fcQuestManager>.Instance.SetAchievementQuestRewardList(packet);
    }

    //========================================================================
    public override bool Update()
    {
        return false;
    }
}
