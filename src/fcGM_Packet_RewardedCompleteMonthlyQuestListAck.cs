/*
 * Decodes the rewarded monthly quest list and passes the whole packet to
 * fcQuestManager.SetMonthlyQuestRewardList; Update does nothing.
 */
using UnityEngine;

public class fcGM_Packet_RewardedCompleteMonthlyQuestListAck : fcGameMessage
{
    public fcGM_Packet_RewardedCompleteMonthlyQuestListAck()
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RewardedCompleteMonthlyQuestListAck packet = new fcPacket_RewardedCompleteMonthlyQuestListAck();
        packet.ByteToPacket(pData);

        fcSingleton<fcQuestManager>.Instance.SetMonthlyQuestRewardList(packet);
    }

    public override bool Update()
    {
        return false;
    }
}
