/*
 * Two handlers for daily quest reward replies; each decodes its packet from the raw bytes in
 * SetData and acts at once, so Update has no work left. The list reply hands the whole decoded
 * packet to fcQuestManager, while the single reward reply marks one entry complete in the open
 * quest window.
 */
using UnityEngine;

//====================================================================================
// 일일 퀘스트 보상 받은 퀘스트 리스트 응답 패킷
//====================================================================================
public class fcGM_RewardedCompleteDailyQuestListAck : fcGameMessage
{
    //========================================================================
    public fcGM_RewardedCompleteDailyQuestListAck()
    {
    }

    //========================================================================
    public override void SetData(byte[] pData)
    {
        fcPacket_RewardedCompleteDailyQuestListAck packet = new fcPacket_RewardedCompleteDailyQuestListAck();
        packet.ByteToPacket(pData);

        // The manager receives the whole packet, so none of its fields are read in this handler.
        fcSingleton<fcQuestManager>.Instance.SetDailyQuestRewardList(packet);
    }

    //========================================================================
    public override bool Update()
    {
        return false;
    }
}

//====================================================================================
// 일일 퀘스트 보상 응답
//====================================================================================
public class fcGM_Packet_RewardCompleteDailyQuestAck : fcGameMessage
{
    //========================================================================
    public fcGM_Packet_RewardCompleteDailyQuestAck()
    {
    }
    
    //========================================================================
    public override void SetData(byte[] pData)
    {
        fcPacket_RewardCompleteDailyQuestAck packet = new fcPacket_RewardCompleteDailyQuestAck();
        packet.ByteToPacket(pData);

        // When the quest window is null the reply is dropped, and this handler changes no quest
        // state.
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
