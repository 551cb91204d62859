/*
 * Handles the player's achievement quest data reply: SetData decodes the packet and hands it whole
 * to fcQuestManager.SetAchievementsQuestInfo, which reads its contents, and Update has no work.
 */
using UnityEngine;

public class fcGM_Packet_GetPlayerAchievementQuestAck : fcGameMessage
{
    //========================================================================
    public fcGM_Packet_GetPlayerAchievementQuestAck()
    {
    }

    //========================================================================
    public override void SetData(byte[] pData)
    {
        fcPacket_GetPlayerAchievementQuestAck packet = new fcPacket_GetPlayerAchievementQuestAck();
        packet.ByteToPacket(pData);

        fcSingleton<fcQuestManager>.Instance.SetAchievementsQuestInfo(packet);
    }

    //========================================================================
    public override bool Update()
    {
        return false;
    }
}
