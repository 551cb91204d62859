/*
 * Drives one main-quest entry through its dialogue and state changes. SetData copies stage,
 * mission index and mission type from the mission table entry named by the quest data. ChangeScene
 * is then the entry point: it dispatches to MainUpdate in the main scene or to BattleUpdate in the
 * battle scene, depending on the current UI type. Each update checks its gate, resets the shared
 * _index, and starts a talk-box chain. The chain shows one line per call and, once the lines run
 * out, advances p_state and reports it through ChangeStateReq.
 */
using UnityEngine;
using System;

public class fcMainQuest
{
    /// <summary>
    /// Position in whichever talk list is being shown; the three chains share it, so every caller
    /// sets it to 0 before starting one.
    /// </summary>
    protected int _index = 0;

    private fcDataInfoMainQuest _data = null;
    private string _desc = string.Empty;
    private fcE_MAIN_QUEST_STATE _state = fcE_MAIN_QUEST_STATE.Ready;

    public int _stage;
    public int _mission_index;
    public fcE_MISSION_TYPE _mission_type;

    public fcDataInfoMainQuest p_data { get { return _data; } }
    public string p_desc { get { return _desc; } }
    public fcE_MAIN_QUEST_STATE p_state { get { return _state; } set { _state = value; } }

    public void SetData(fcDataInfoMainQuest data)
    {
        if (data == null)
        {
            return;
        }

        // If the data or its mission entry is missing, the method returns before any field is
        // written, so _data keeps its earlier value (null on a fresh object) and ChangeScene then
        // does nothing.
        fcDataInfoMission Mission = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(data._mission_key, fcE_DATAINFO_TYPE.Mission);
        if (Mission == null)
        {
            return;
        }

        _stage          = Mission._stage_level;
        _mission_index  = Mission._mission_index;
        _mission_type   = Mission._mission_type;

        _data           = data;
        p_state         = fcE_MAIN_QUEST_STATE.Ready;
    }

    public virtual void ChangeScene()
    {
        if (_data == null)
        {
            return;
        }
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && fcSingleton<fcUIManager>.Instance.m_iCurUIType == 46)
        {
            MainUpdate();
        }
        else if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.BattleScene && fcSingleton<fcUIManager>.Instance.m_iCurUIType == 58)
        {
            BattleUpdate();
        }
    }

    public virtual bool CheckStart(fcE_MAIN_QUEST_STATE state = fcE_MAIN_QUEST_STATE.Ready)
    {
        // All five conditions must hold, and this quest's stage and mission index must be at or
        // past the values fcBattleManager reports as enabled; for example, an enabled stage of 3
        // passes quests at stage 3 or later.
        bool Result = (p_state == fcE_MAIN_QUEST_STATE.Ready) &&
             fcSingleton<fcTutorialManager>.Instance.IsComplete(fcSingleton<fcDataManager>.Instance._other_data._end_tutorial_key_of_mainquest_start) &&
             fcSingleton<fcBattleManager>.Instance.GetEnableStage() <= _stage &&
             fcSingleton<fcBattleManager>.Instance.GetEnableMission(_stage) <= _mission_index &&
             fcSingleton<fcTutorialManager>.Instance.p_is_running == false;

        return Result;
    }

    public virtual bool CheckBattle()
    {
        // 전투 시작.
        if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data != null && 
            this._stage == fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._stage_level &&
            this._mission_index == fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_index &&
            fcSingleton<fcUIManager>.Instance.p_battle_ui != null && 
            fcSingleton<fcUIManager>.Instance.p_battle_ui.p_normal_play_time < 10f)
        {
            return true;
        }

        return false;
    }

    public bool CheckEnd()
    {
        // True for any state ordered at or after Running in the enum, so in MainUpdate the end
        // dialogue follows once BattleTalkBox has set Running.
        if (p_state >= fcE_MAIN_QUEST_STATE.Running)
        {
            return true;
        }

        return false;
    }

    private bool MainUpdate()
    {
        // 시작.
        if (CheckStart() == true)
        {
            _index = 0;
            MainTalkBox();
            return true;
        }
        // 끝.
        else if (CheckEnd() == true)
        {
            _index = 0;
            EndTalkBox();
            return true;
        }

        return false;
    }

    private bool BattleUpdate()
    {
        // 전투 시작.
        if (CheckBattle() == true)
        {
            _index = 0;

            // 배틀시 멈춤 ON을 위해서 캐릭터 멈추고 애니메이션도 멈춤.
            fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_SetBattleSpeedReq(fcE_BATTLE_SPEED_TYPE.Stop);

            // 전투 시작시 날라가는 화면(?) 애니 정지
            if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_battle_ui.StopStartUI();
            }

            BattleTalkBox();
            return true;
        }

        return false;
    }

    protected virtual void MainTalkBox()
    {
        if (_index < _data._start_talk.Count)
        {
            // Passing this method as the callback makes the talk box call back for the next line.
            // With three start lines, the calls show indices 0, 1 and 2, and the fourth call finds
            // _index equal to Count and ends the chain.
            fcSingleton<fcUIManager>.Instance.p_talk_box.SetData(_data._start_talk[_index++], new Callback(MainTalkBox), true, false, 20);
        }
        else
        {
            p_state = fcE_MAIN_QUEST_STATE.Ready_Battle;
            fcSingleton<fcMainQuestManager>.Instance.p_go_main = false;
            ChangeStateReq();
        }
    }

    protected void BattleTalkBox()
    {
        if (_index < _data._battle_talk.Count)
        {
            fcSingleton<fcUIManager>.Instance.p_talk_box.SetData(_data._battle_talk[_index++], new Callback(BattleTalkBox), true, false, 20);
        }
        else
        {
            // The state is reported before the battle speed is restored and the start animation
            // resumes.
            p_state = fcE_MAIN_QUEST_STATE.Running;
            ChangeStateReq();

            // 대화창 화면이 넘어갔으면 다시 풀어줌.
            fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_SetBattleSpeedReq(fcE_BATTLE_SPEED_TYPE.Init);

            // 관련 퀘스트 진행시 날라가는 화면(?) 애니 살림.
            if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_battle_ui.PlayStartUI();
            }
        }
    }
    
    private void EndTalkBox()
    {
        if (_index < _data._end_talk.Count)
        {
            fcSingleton<fcUIManager>.Instance.p_talk_box.SetData(_data._end_talk[_index++], new Callback(EndTalkBox), true, false, 20);
        }
        else
        {
            p_state = fcE_MAIN_QUEST_STATE.Complete;
            ChangeStateReq();
        }
    }

    protected void ChangeStateReq()
    {
        // Sends the quest key and the state as an int. It then saves the key and the current day
        // of the month (1 to 31, not a full date) under keys prefixed with the player's save
        // option key.
        fcSingleton<fcMainQuestManager>.Instance.CompleteQuest(p_data._key, (int)p_state);

        System.DateTime Day = System.DateTime.Now;
        fcGameConfig.Set(fcSingleton<fcPlayerInfo>.Instance.p_save_option_key + "SaveMainQuest", _data._key);
        fcGameConfig.Set(fcSingleton<fcPlayerInfo>.Instance.p_save_option_key + "SaveMainQuestTime", Day.Day);
    }
}
