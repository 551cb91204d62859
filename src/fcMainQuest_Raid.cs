/*
 * Raid variant of the main quest: it plays only the start dialogue in the main scene, with no
 * battle or end dialogue. Its start check needs only the Ready state and a stage of at least 100.
 */
using UnityEngine;

public class fcMainQuest_Raid : fcMainQuest
{
    public override void ChangeScene()
    {
        if (p_data == null)
        {
            return;
        }

        // 타운씬에서 시작전이면 대화창 보여줌.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene &&
            fcSingleton<fcUIManager>.Instance.m_iCurUIType == 46 && 
            CheckStart() == true)
        {
            _index = 0;
            MainTalkBox();
        }
    }

    public override bool CheckStart(fcE_MAIN_QUEST_STATE state = fcE_MAIN_QUEST_STATE.Ready)
    {
        bool Result = (p_state == fcE_MAIN_QUEST_STATE.Ready) && (_stage >= 100);

        return Result;
    }

    protected override void MainTalkBox()
    {
        if (_index < p_data._start_talk.Count)
        {
            fcGameText.SetText(p_data._start_talk[_index++]);

            // Each line is loaded into fcGameText, and its {name} token is replaced with the boss
            // name text for this stage; for example, stage 105 looks up GT_Stage_boss_105.
            string sShow = fcSingleton<fcGameText>.Instance.GetText("GT_Stage_boss_" + _stage);
            fcGameText.Replace("{name}", sShow);

            fcSingleton<fcUIManager>.Instance.p_talk_box.SetData(fcGameText.p_temp_text, new Callback(MainTalkBox), false, false, 0);
        }
        else
        {
            p_state = fcE_MAIN_QUEST_STATE.Ready_Battle;
            fcSingleton<fcMainQuestManager>.Instance.p_go_main = false;
            ChangeStateReq();
        }
    }
}
