using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//--------------------------------------------------
//--------------------------------------------------
//결과 표시 UI
public class fcUIB_Result : MonoBehaviour
{
    /// <summary>
    /// Created on first access through p_ui, under this object's transform; every forwarding method
    /// below goes through that property.
    /// </summary>
    private fcUIB_Result_UI _ui;

    /// <summary>
    /// Counts pending Show calls; c_Show bails out while a newer call is queued behind it, so only
    /// the last one reaches the reward UI.
    /// </summary>
    private int run_count = 0;

    private fcE_BATTLEROOM_STATE _result_type = fcE_BATTLEROOM_STATE.GameOver;

    public fcUIB_Result_UI p_ui
    {
        get
        {
            if (_ui == null)
                _ui = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIB_Result_UI>(base.gameObject.transform, "UIB_RewardUI", true);

            return _ui;
        }
    }

    /// <summary>
    /// Tutorial missions skip the whole result flow and only fade out, leaving the object's active
    /// state and run_count untouched.
    /// </summary>
    public void Show(bool show, fcE_BATTLEROOM_STATE result_type = fcE_BATTLEROOM_STATE.GameClear)
    {
        //튜토리얼 미션인지..
        if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data != null && fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Tutorial)
        {
            //퍼즐 전투 수행 완료 했다...
            fcSingleton<fcUIManager>.Instance.p_fade.RunOut(0.5f, null);
            return;
        }

        fcSingleton<fcUIManager>.Instance.p_Notify.Clear();
        base.gameObject.SetActive(show);
        _result_type = result_type;
        // A hide call deactivates the object, which stops any running c_Show, so the count
        // restarts at zero.
        run_count = show ? run_count + 1 : 0;

        if (show == true)
        {
            fcSingleton<fcUIManager>.Instance.p_battle_ui.OnGameResultShow();

            StartCoroutine(c_Show());
        }
    }

    private void TutorialFinish()
    {
        //튜토리얼 수행 완료 패킷 보내주자..
        fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_FinishBattleReq(true);
    }

    /// <summary>
    /// Waits 1.5s, then plays the win or lose animation for Normal missions, picks how the drop
    /// panel is shown, and finally opens the reward UI.
    /// </summary>
    private IEnumerator c_Show()
    {
        yield return new WaitForSeconds(1.5f);

        // A second Show within the wait leaves run_count at 2; this run decrements to 1 and exits,
        // so the later coroutine passes and shows the result once.
        if (run_count > 1)  //전투 종료 후 팝업이 계속 올라오는 문제가 발견되어 추가
        {
            run_count--;
            yield break;
        }

		if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data!=null && fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type==fcE_MISSION_TYPE.Normal)
		{
            if (_result_type == fcE_BATTLEROOM_STATE.GameClear)
            {
                //승리
                fcSingleton<fcUIManager>.Instance.p_battle_ui.ShowGameResultAni(true, _result_type);
                yield return new WaitForSeconds(3.0f);
            }
            else
            {
                //패배
                //전투중 몬스터 처치 했으면...
                bool is_monster_kill = fcSingleton<fcPlayerInfo>.Instance.DropItem(true);
                if (is_monster_kill == true)
                    yield return new WaitForSeconds(1.5f);

                // Repeated after the optional 1.5s drop wait, because another Show may have
                // arrived during it.
                if (run_count > 1)  //전투 종료 후 팝업이 계속 올라오는 문제가 발견되어 추가
                {
                    run_count--;
                    yield break;
                }

                fcSingleton<fcUIManager>.Instance.p_battle_ui.ShowGameResultAni(true, _result_type);
                yield return new WaitForSeconds(3.0f);
            }

            // Checked again after the 3s animation for the same reason.
            if (run_count > 1)  //전투 종료 후 팝업이 계속 올라오는 문제가 발견되어 추가
            {
                run_count--;
                yield break;
            }

		    //결과창 닫어줘...
        	fcSingleton<fcUIManager>.Instance.p_battle_ui.ShowGameResultAni(false, _result_type);
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.p_chat.ShowMacroChat(false);
		}

        // Clear hides drops; TimeOver hides them only for guild battle zones; every other result
        // shows them.
        if(_result_type == fcE_BATTLEROOM_STATE.GameClear)
        {
            //승패 결과가 다른 경우도 있고(몬스터 잡고..) 몬스터 다잡고.. 클리어 해도, 파티에 전투원 없는데.. 보상 표시 하면 이상해서..
            fcSingleton<fcUIManager>.Instance.p_battle_ui.p_drop_item_info.Show(false, true);
        }
        else if (_result_type == fcE_BATTLEROOM_STATE.TimeOver)
        {
            //길드 미션 구역 전투인 경우는 결과창 표시만..
            if (fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone)
                fcSingleton<fcUIManager>.Instance.p_battle_ui.p_drop_item_info.Show(false, true);
            else
                fcSingleton<fcUIManager>.Instance.p_battle_ui.p_drop_item_info.Show(true, true);
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.p_battle_ui.p_drop_item_info.Show(true, true);
        }
       
        p_ui.Show(true , _result_type);
        // Reset so the next battle starts counting from zero.
        run_count = 0;
    }

    public void ResultUIShow()
    {
        p_ui.Show(true , _result_type);
    }

    public void InitHeroInfo()
    {
        p_ui.Init();
    }

    public void UpdateObserverButtonUI()
    {
        p_ui.UpdateObserverButtonUI();
    }

    public void DeadObserverPlayer(GameObject dead_observer)
    {
        p_ui.DeadObserverPlayer(dead_observer);
    }
}
