/*
 * Decodes the rewarded weekly quest list and passes the whole packet to
 * fcQuestManager.SetWeeklyQuestRewardList; Update does nothing.
 */
using UnityEngine;

public class fcGM_Packet_RewardedCompleteWeeklyQuestListAck : fcGameMessage
{
    public fcGM_Packet_RewardedCompleteWeeklyQuestListAck()
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RewardedCompleteWeeklyQuestListAck packet = new fcPacket_RewardedCompleteWeeklyQuestListAck();
        packet.ByteToPacket(pData);

        fcSingleton<fcQuestManager>.Instance.SetWeeklyQuestRewardList(packet);
    }

    public override bool Update()
    {
        return false;
    }
}
