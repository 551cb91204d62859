/*
 * Handles the reply to posting an evaluation. SetData decodes the packet and branches on its
 * result code: on success it builds an Evaluation for the player's own post and stores it in
 * fcBoardManager, while known failures and any other code each show a message box.
 */
using UnityEngine;

public class fcGM_AddEvaluationAck : fcGameMessage
{
    //========================================================
    public fcGM_AddEvaluationAck()
    {
    }
    
    //========================================================
    public override void SetData(byte[] pData)
    {
        fcPacket_AddEvaluationAck packet = new fcPacket_AddEvaluationAck();
        packet.ByteToPacket(pData);

        if(packet.result == (int)fcE_UPLOAD_ARTICLE_RESULT.SUCCESS)
        {
            // The packet key is looked up as a skill of the player's hero; if the hero lacks that
            // skill, the reply ends here with no post stored and no message shown.
            fcSkill pSkill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(packet.key);
            if(pSkill == null)    return;

            // The post combines the player's number, name and current skill level with the
            // packet's article number and contents; the final argument is a fixed 0.
            Evaluation myBoard = new Evaluation(packet.article_no,
                                                (long)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no, 
                                                fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name,
                                                (short)pSkill.p_skill_level,
                                                fcNetManager.ConvertString(packet.contents),
                                                0
                                               );

            fcSingleton<fcBoardManager>.Instance.p_my_board = myBoard;
            fcSingleton<fcBoardManager>.Instance.UpdateMyPost(true);
        }
        else if(packet.result == (int)fcE_UPLOAD_ARTICLE_RESULT.FAIL_ALREADY_POST)
        {
            //이미 게시물을 올렸습니다.
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Board_Already_Post", fcE_MESSAGE_BOX_TYPE.OK);
        }
        else if(packet.result == (int)fcE_UPLOAD_ARTICLE_RESULT.FAIL_FILTER_POST)
        {
            //게시물 등록 실패 : 욕설 포함
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Board_Filter_Post", fcE_MESSAGE_BOX_TYPE.OK);
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Unknown_Error", fcE_MESSAGE_BOX_TYPE.OK);
        }
    }

    //========================================================
    public override bool Update()
    {
        return false;
    }
}
