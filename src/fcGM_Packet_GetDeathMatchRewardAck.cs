/*
 * Handles the response to a death-match reward claim. SetData copies the result code and the
 * reward figures out of the packet. Update then either passes those figures to the stage UI's
 * death-match panel or shows a message box chosen by the result.
 */
using UnityEngine;

public class fcGM_Packet_GetDeathMatchRewardAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Field
    //////////////////////////////////////////////////////////////////////////

    int _point;
    int _key;
    int _count;
    int _carat;
    int _rank;
    int _participant;
    /// <summary>
    /// Cast from the packet's raw result so that Update can compare it against named result_type
    /// values.
    /// </summary>
    fcPacket_GetDeathMatchRewardAck.result_type _result;

    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_GetDeathMatchRewardAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_GetDeathMatchRewardAck packet = new fcPacket_GetDeathMatchRewardAck();
        packet.ByteToPacket(pData);
        _result = (fcPacket_GetDeathMatchRewardAck.result_type)(packet.result);
        _point = packet.death_match_point;
        _key = packet.artifact_key;
        _count = packet.artifact_count;
        _carat = packet.carat;
        _rank = packet.ranking;
        _participant = packet.total_join_count;
    }

    public override bool Update()
    {
        // Only the success branch uses the stored reward values; the other branches ignore them.
        if (_result == fcPacket_GetDeathMatchRewardAck.result_type.success) 
        {
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_deathmatch.SetReward(_point, _key, _count, _carat, _rank, _participant);
        }
        // 이미 받은 경우
        else if (_result == fcPacket_GetDeathMatchRewardAck.result_type.already_rewarded)
        {
            // fcGameText.SetText fills p_temp_text, which the next line reads, so these two calls
            // must stay in this order.
            fcGameText.SetText("GT_DeathMatch_Reward_Already_Get");
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);
        }
        // 시즌이 종료 된 경우
        else if(_result == fcPacket_GetDeathMatchRewardAck.result_type.processing_season_off)
        {
            fcGameText.SetText("GT_Not_Get_Message");
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);
        }
        // 최소 3판 미만
        else if (_result == fcPacket_GetDeathMatchRewardAck.result_type.placement_match_not_enough)
        {
            fcGameText.SetText("GT_DeathMatch_Reward_Not_Enough_Match_Count");
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);
        }
        // 에러
        else
        {
            fcGameText.SetText("GT_Unknown_Error");
            // Any result not matched above shows the unknown-error text with the result in
            // parentheses. For a value outside the enum, ToString yields its number.
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text + "(" + _result.ToString() + ")", fcE_MESSAGE_BOX_TYPE.OK);
        }

        return false;
    }
};
