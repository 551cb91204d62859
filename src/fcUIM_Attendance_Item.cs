/*
 * Shows one day of the monthly attendance grid and marks it as past, today or future from the
 * player's attendance count. SetData builds a private copy of the day's first reward, swaps a
 * random-group key for a concrete reward key, and fills the icon and labels. A click on the "BG"
 * child opens the reward's contents. GetItemUI turns on the claimed look, either from SetData or
 * from outside.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_Attendance_Item : MonoBehaviour
{
	const string _info = "BG";
	
	UILabel _count = null;
	fcRewardData _reward = null;
	public fcRewardData p_reward { get { return _reward; } set { _reward = value; } }

	/// <summary>
	/// Starts with all three markers hidden, so only SetData decides which ones appear.
	/// </summary>
	void Awake()
	{
		fcUIEventButton.EventClick( gameObject,_info,fcE_SOUND_TYPE.Button );
		fcGameObject.FindChild(gameObject, "FullBG").SetActive(false);
		fcGameObject.FindChild(gameObject, "Check").SetActive(false);
		fcGameObject.FindChild(gameObject, "TodayBG").SetActive(false);
		fcGameObject.FindComponent<UILabel>(gameObject, "Count_Label", ref _count, false);
	}


	void Event_Click(string strName)
	{
		if( strName == _info )
		{
			if( _reward == null )
			{
				return;
			}

			_reward.ShowContents();
		}
	}

	/// <summary>
	/// Data must hold at least one entry, and only Data[0] is used. It is copied so that changing
	/// value below leaves the shared table entry as it was.
	/// </summary>
	public void SetData(int count, List<fcRewardData> Data)
	{
		_reward = new fcRewardData( Data[0].type, Data[0].value, Data[0].count );

		if (_reward.type == fcE_REWARD_TYPE.AngelStone || _reward.type == fcE_REWARD_TYPE.Item)
		{
			fcDataRandomGroup randomGroup = fcSingleton<fcDataManager>.Instance._other_data.GetRandomGroupData(_reward.value);
			List<fcDataInfoRandomGroup> randomValue = new List<fcDataInfoRandomGroup>();
			// With no matching random group the method returns here, before any icon, label or
			// marker is set.
			if (randomGroup == null) 
			{
				return;
			}
			randomGroup.GetDataInfoRandomGroupList(ref randomValue);

			fcE_RANDOM_GROUP_TYPE type = fcDataType.GetRandomGroupType( _reward.type.ToString() );
			fcE_CHARACTER_TYPE character = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type;

			//개별보상 종류 선정
			foreach (fcDataInfoRandomGroup group in randomValue)
			{
				if (group._type != type)
				{
					continue;
				}
				_reward.value = group._value_key;
				break;
			}
		}

		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Value_Label", fcSingleton<fcUIManager>.Instance.SetRewardItemUI(_reward, fcGameObject.FindChild(gameObject, "Reward")) );
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Count_Label", count.ToString());


		// playCount is the number of days completed before today. For example, attendance count 5
		// with today already claimed gives 4, so day 4 gets the today marker plus the check and
		// days 1 to 3 get the check. If today is unclaimed, playCount is 5, day 5 gets only the
		// today marker and days 1 to 4 get the check.
		int playCount = fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._attendance_count;
		if (fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._is_attendance)
		{
			playCount -= 1;
		}

		if (playCount >= count)
		{
			if (playCount == count)
			{
				fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Count_Label", count.ToString());
				_count.color = Color.yellow;
				_count.depth = 25;
				fcGameObject.FindChild(gameObject, "TodayBG").SetActive(true);
				// Records this entry as the monthly panel's current day.
				fcSingleton<fcUIManager>.Instance.p_reward_ui.part_attendance_monthly.p_select_item = this;
				if (fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._is_attendance)
				{
					GetItemUI();
				}
			}
			else
			{
				GetItemUI();
			}
		}
	}

	public void GetItemUI()
	{
		fcGameObject.FindChild(gameObject, "FullBG").SetActive(true);
		fcGameObject.FindChild(gameObject, "Check").SetActive(true);
	}
}
