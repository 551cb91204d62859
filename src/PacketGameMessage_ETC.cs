/*
 * Turns ranking-match and deathmatch acknowledgement packets into client state and UI updates.
 * Each class decodes the raw bytes in SetData with the matching packet type's ByteToPacket, and
 * then either acts at once or stores values for its Update override, so SetData has to run before
 * Update. The classes share state only through the fcSingleton instances of the player info, game
 * manager, UI manager and party manager. Many UI calls are guarded by checks on the current scene,
 * UI type and part, so they only touch screens that are open.
 */
using UnityEngine;

public class fcGM_Packet_GetRankingMatchInfoAck : fcGameMessage
{
    public fcGM_Packet_GetRankingMatchInfoAck()
    {
    }

    /// <summary>
    /// Stores the rewarded flag on the player info in every scene. Only in the main scene does it
    /// then touch the UI: it passes the whole packet to the ranking match panel when the stage UI
    /// is on part 12 and that panel exists, and it refreshes quick notices when the main UI is
    /// current.
    /// </summary>
    public override void SetData(byte[] pData)
    {
        fcPacket_GetRankingMatchInfoAck packet = new fcPacket_GetRankingMatchInfoAck();
        packet.ByteToPacket(pData);
        fcSingleton<fcPlayerInfo>.Instance.p_rankingmatch_reward = packet.is_rewarded;

        if(fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Stage &&
                fcSingleton<fcUIManager>.Instance.m_iCurPart == 12 &&
                fcSingleton<fcUIManager>.Instance.p_stage_ui.p_ranking_match != null)
            {
                // p_stage_ui is dereferenced without a null check of its own, so it must be set
                // whenever the UI type is M_Stage and the part is 12.
                fcSingleton<fcUIManager>.Instance.p_stage_ui.p_ranking_match.SetEnemyInfo(packet);
            }

            if(fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main &&
                fcSingleton<fcUIManager>.Instance.p_main_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_main_ui.SetQuickNotice();
            }
        }
    }

    /// <summary>
    /// Does nothing more and returns false, because all the handling for this ack happens in
    /// SetData.
    /// </summary>
    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_UpdateRankingMatchDeckInfoAck : fcGameMessage
{
    /// <summary>
    /// Holds the decoded result between SetData and Update. It starts as 0 cast to the enum.
    /// </summary>
    private fcPacket_UpdateRankingMatchDeckInfoAck.result_type result = 0;
    public fcGM_Packet_UpdateRankingMatchDeckInfoAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_UpdateRankingMatchDeckInfoAck packet = new fcPacket_UpdateRankingMatchDeckInfoAck();
        packet.ByteToPacket(pData);

        // The packet's raw result is cast to the ack's result_type enum so that Update can compare
        // it with success.
        this.result = (fcPacket_UpdateRankingMatchDeckInfoAck.result_type)packet.result;
    }

    public override bool Update()
    {
        // Only success has any effect. It shows the save message and, when the main scene's stage
        // UI is on part 12, closes the equip UI of p_select_skill. Any other result is dropped
        // without a message.
        if (this.result == fcPacket_UpdateRankingMatchDeckInfoAck.result_type.success)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Deck_Save_Success", fcE_MESSAGE_BOX_TYPE.OK, null);
            if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
            {
                if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Stage &&
                    fcSingleton<fcUIManager>.Instance.m_iCurPart == 12)
                {
                    fcSingleton<fcUIManager>.Instance.p_select_skill.p_equip_ui.OnCloseCallback();
                }
            }
        }

        return false;
    }
}

public class fcGM_Packet_GetRankingMatchHistoryAck : fcGameMessage
{
    public fcGM_Packet_GetRankingMatchHistoryAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_GetRankingMatchHistoryAck packet = new fcPacket_GetRankingMatchHistoryAck();
        packet.ByteToPacket(pData);


        if(fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Stage &&
                fcSingleton<fcUIManager>.Instance.m_iCurPart == 12 &&
                fcSingleton<fcUIManager>.Instance.p_stage_ui.p_ranking_match != null &&
                fcSingleton<fcUIManager>.Instance.p_stage_ui.p_ranking_match.p_history_window != null)
            {
                // The history is handed over only when both the ranking match panel and its
                // history window exist in the main-scene stage UI on part 12. Otherwise the
                // decoded data is discarded.
                fcSingleton<fcUIManager>.Instance.p_stage_ui.p_ranking_match.p_history_window.SetData(packet);
            }
        }
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_RemoveRankingMatchCooltimeAck : fcGameMessage
{
    public fcGM_Packet_RemoveRankingMatchCooltimeAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RemoveRankingMatchCooltimeAck packet = new fcPacket_RemoveRankingMatchCooltimeAck();
        packet.ByteToPacket(pData);

        // Any nonzero result shows the cooldown-removal error. A zero result has no visible effect
        // here.
        if(packet.result != 0)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_RankingMatch_Remove_CoolTime_Error", fcE_MESSAGE_BOX_TYPE.OK, null);
        }
    }

    public override bool Update()
    {
        return false;
    }
}
#region deathmatch
public class fcGM_Packet_RankingMatchCharacterListAck : fcGameMessage
{
    public fcGM_Packet_RankingMatchCharacterListAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RankingMatchCharacterListAck packet = new fcPacket_RankingMatchCharacterListAck();
        packet.ByteToPacket(pData);
        // The list is cleared first, so the loading info holds exactly this packet's players in
        // packet order, with nothing left over from an earlier call. An empty players collection
        // leaves the list empty.
        fcSingleton<fcPartyManager>.Instance.p_ranking_match_loading_info.Clear();
        foreach(var data in packet.players) {
            fcSingleton<fcPartyManager>.Instance.p_ranking_match_loading_info.Add(data);
        }
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_RankingMatchResultAck : fcGameMessage
{
    private fcPacket_RankingMatchResultAck _ack;
    public fcGM_Packet_RankingMatchResultAck()
    {
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_RankingMatchResultAck packet = new fcPacket_RankingMatchResultAck();
        packet.ByteToPacket(pData);

        // Sets the inherited _delay_time to 1.0 and keeps the decoded packet so that Update can
        // show it later.
        _delay_time = 1.0f;
        _ack = packet;
    }

    public override bool Update()
    {
        // Outside the battle scene the result is not shown. Update returns false in both cases.
        if(fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }
        fcSingleton<fcUIManager>.Instance.p_battle_ui.p_deathmatch_result.Show(_ack);
        return false;
    }
}
#endregion deathmatch
