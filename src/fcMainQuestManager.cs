/*
 * Keeps the main quest chain as a list sorted by key and tracks one current quest. ResetQuest
 * rebuilds the list from the MainQuest data table through AddMainQuest, which picks a plain or
 * raid quest from the linked mission type, and Init then sorts it and takes the lowest key as
 * current. CompleteQuest drops quests below a given key and, on Complete, moves on to the next key
 * and calls ChangeScene. ChangeScene and CheckCurQuest skip the current quest when config records
 * it as already opened today.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class fcMainQuestManager : fcSingleton<fcMainQuestManager>
{
	private fcMainQuest _cur_main_quest = null;
	public fcMainQuest p_cur_main_quest { get { return _cur_main_quest; } }

	private bool _go_main = false;
	public bool p_go_main
	{
		get { return _go_main; }
		set { _go_main = value; }
	}

	private List<fcMainQuest> _main_quest_list = new List<fcMainQuest>();

	public void AddMainQuest(fcDataInfoMainQuest data)
	{
		fcMainQuest quest = _main_quest_list.Find(item => item.p_data._key == data._key);
		if (quest == null)
		{
			// A quest whose mission entry is missing is not added.
			fcDataInfoMission mission = fcDataManager.Instance.GetDataInfo<fcDataInfoMission>(data._mission_key, fcE_DATAINFO_TYPE.Mission);
			if (mission == null)
				return;

			if (mission._mission_type == fcE_MISSION_TYPE.Normal)
				quest = new fcMainQuest();

			else if (mission._mission_type == fcE_MISSION_TYPE.Raid)
				quest = new fcMainQuest_Raid();
		}
		quest.SetData(data);
		_main_quest_list.Add(quest);
	}

	public void Init()
	{
		// Sorts ascending by key, so list order and key order match for SetInitData and
		// CompleteQuest.
		_main_quest_list.Sort((x, y) => 
		{
			if (x.p_data._key > y.p_data._key)
				return 1;

			else if (x.p_data._key < y.p_data._key)
				return -1;

			return 0;
		});

		// An existing current quest is kept; ResetQuest clears it first so a rebuild starts from
		// the lowest key.
		if (_main_quest_list.Count > 0 && _cur_main_quest == null)
			_cur_main_quest = _main_quest_list[0];
	}

	public void SetInitData(bool update_record = false)
	{
		fcDataInfoMainQuest last_clear_data = null;
		// Stops at the first quest whose mission is not cleared: with keys 1,2,3 and only 1 and 2
		// cleared, key 2 goes to CompleteQuest.
		foreach (fcMainQuest quest in _main_quest_list)
		{
			if (fcBattleManager.Instance.IsMissionClear(quest.p_data._mission_key) == false)
				break;

			else
				last_clear_data = quest.p_data;
		}

		if (last_clear_data != null)
		{
			if (update_record == true)
				_go_main = true;

			CompleteQuest(last_clear_data._key, 0);
		}
	}

	public void ChangeScene()
	{
		if (!fcDataManager.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.MatchGameMode))
		{
			if (_cur_main_quest != null && IsOneOpenQuest() == false)
				_cur_main_quest.ChangeScene();
		}
	}

	public bool IsOneOpenQuest()
	{
		// Only answers true while the main UI is shown, and reads _cur_main_quest directly, so
		// callers check it for null first.
		if (fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main)
		{
			DateTime now = DateTime.Now;
			int save_day = 0;
			if (fcGameConfig.Get(fcPlayerInfo.Instance.p_save_option_key + "SaveMainQuestTime", ref save_day))
			{
				// Only the day of the month is stored and compared, so a record from the 5th
				// matches on any 5th.
				if (save_day == now.Day)
				{
					int mainquest_key = 0;
					if (fcGameConfig.Get(fcPlayerInfo.Instance.p_save_option_key + "SaveMainQuest", ref mainquest_key))
					{
						if (mainquest_key == _cur_main_quest.p_data._key)
							return true;
					}
				}
			}
		}

		return false;
	}

	public void CompleteQuest(int key, int step)
	{
		int next_key = 0;
		List<fcMainQuest> delete_list = new List<fcMainQuest>();
		// Example with keys 1,2,3,4 and CompleteQuest(2, Complete): 1 is dropped, 2 becomes
		// current, then 2 is dropped too and key 3 becomes current.
		foreach (fcMainQuest quest in _main_quest_list)
		{
			if (quest.p_data._key < key)
				delete_list.Add(quest);

			else if (quest.p_data._key == key && quest != _cur_main_quest)
				_cur_main_quest = quest;
		}
		
		fcE_MAIN_QUEST_STATE state = (fcE_MAIN_QUEST_STATE)step;
		if (state == fcE_MAIN_QUEST_STATE.Complete)
		{
			delete_list.Add(_cur_main_quest);
			// The next quest is found only if its key is exactly one higher; otherwise Find leaves
			// the current quest null.
			next_key = _cur_main_quest.p_data._key + 1;
			_cur_main_quest = null;
		}

		else if (_cur_main_quest != null && state != _cur_main_quest.p_state)
			_cur_main_quest.p_state = state;

		// Removal happens after the loop because a List cannot change while foreach enumerates it.
		foreach (fcMainQuest quest in delete_list)
			_main_quest_list.Remove(quest);

		if (_main_quest_list.Count > 0)
		{
			if (next_key > 0)
			{
				_cur_main_quest = _main_quest_list.Find(item => item.p_data._key == next_key);
				ChangeScene();
			}
		}

		else
			_cur_main_quest = null;
	}

	public bool CheckCurQuest()
	{
		if (_cur_main_quest == null)
			return false;

		// 오픈 퀘스트 체크
		if (IsOneOpenQuest())
			return false;

		if (fcGameManager.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene && fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main)
			return _cur_main_quest.CheckStart(fcE_MAIN_QUEST_STATE.Ready) || _cur_main_quest.CheckEnd();

		else if (fcGameManager.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.BattleScene && fcUIManager.Instance.m_iCurUIType == (int)fcE_UI_TYPE.B_Battle)
			return _cur_main_quest.CheckBattle();

		return false;
	}

	public void ResetQuest()
	{
		_cur_main_quest = null;
		_main_quest_list.Clear();

		Dictionary<int, fcDataInfoBase> list = fcDataManager.Instance._data_list[(int)fcE_DATAINFO_TYPE.MainQuest];
		foreach (fcDataInfoBase data in list.Values)
		{
			fcDataInfoMainQuest quest_data = data as fcDataInfoMainQuest;
			AddMainQuest(quest_data);
		}

		Init();
	}

	public void ChangeState(int key, fcE_MAIN_QUEST_STATE state)
	{
		fcMainQuest quest = _main_quest_list.Find(item => item.p_data._key == key);
		if (quest == null)
			return;

		quest.p_state = state;
	}

	// 전달받은 퀘스트의 상태를 확인
	public bool IsDone(int key, fcE_MAIN_QUEST_STATE state)
	{
		fcMainQuest quest = _main_quest_list.Find(item => item.p_data._key == key);
		if (quest == null)
			return true;

		// A key not in the list counts as done, since completed quests are removed; otherwise the
		// enum order decides, so any state at or past the asked one passes.
		if (quest.p_state == fcE_MAIN_QUEST_STATE.Complete || quest.p_state >= state)
			return true;

		return false;
	}
}
