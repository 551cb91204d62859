/*
 * Shows one row of the new-user, play-time or event attendance lists, with up to three reward
 * slots and a claim button. SetData stores the row's type and threshold (a day or a play time),
 * fills the title and slots, and then calls UpdateUI. UpdateUI compares the threshold with the
 * player's attendance info to toggle the "Disable" and "Completed" overlays, and the scroll view
 * calls it again through UpdateTime. The claim button checks stamina capacity and then sends a
 * receive request for the row's type. The slot buttons show a reward's contents.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_Attendance_Item2 : MonoBehaviour
{
	const string _btn_get = "BTN_Get";
	const string _btn_slot_1 = "Slot1";
	const string _btn_slot_2 = "Slot2";
	const string _btn_slot_3 = "Slot3";

	GameObject _go_complete = null;
	GameObject _go_disable = null;

	/// <summary>
	/// Type and threshold stay fixed after SetData. UpdateUI reads both on every refresh.
	/// </summary>
	fcE_ATTENDANCE_STATE_TYPE _type = fcE_ATTENDANCE_STATE_TYPE.None;
	int _time = 0;
	public int p_time { get { return _time; } }

	/// <summary>
	/// Has one entry per slot button and holds null where the row has fewer than three rewards.
	/// </summary>
	fcRewardData[] _slot = new fcRewardData[3];

	void Awake()
	{
		_go_complete = fcGameObject.FindChild( gameObject, "Completed" );
		_go_disable = fcGameObject.FindChild( gameObject, "Disable" );
		fcUIEventButton.EventClick( gameObject,_btn_get,fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject,_btn_slot_1,fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject,_btn_slot_2,fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject,_btn_slot_3,fcE_SOUND_TYPE.Button );
	}
	
	public void SetData(fcE_ATTENDANCE_STATE_TYPE type,int time, List<fcRewardData> Data )
	{
		_type = type;
		_time = time;

		// Each row starts as disabled and not completed. UpdateUI only changes this when a branch
		// matches.
		_go_complete.SetActive( false );
		_go_disable.SetActive( true );

		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _btn_get, "GT_Attendance_Button", true );
		string titleText = string.Empty;
		if( type != fcE_ATTENDANCE_STATE_TYPE.PlayTime )
		{
			fcGameText.SetText( "GT_Days" );
			fcGameText.Replace( "{Value}",time.ToString() );
			titleText = fcGameText.p_temp_text;
		}
		else
		{
			// Play-time rows pass the threshold multiplied by 60 to the time formatter. Other
			// types fill the "GT_Days" text with the day number.
			titleText = fcSingleton<fcGameText>.Instance.GetTimeString( time * 60 );
		}

		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Title_Label",titleText );

		for( int i = 0; i < 3;++i )
		{
			fcRewardData data = null;
			// A row with two rewards fills Slot1 and Slot2, and Slot3 gets null. SetRewardUI then
			// hides that slot's icon and clears its label.
			if( i + 1 <= Data.Count )
			{
				data = Data[i];
			}
			_slot[i] = data;
			SetRewardUI( fcGameObject.FindChild( gameObject, "Slot" + (i+1) ),data );
		}

		UpdateUI();
	}



	public void UpdateUI()
	{
		//신규 출첵
		if (_type == fcE_ATTENDANCE_STATE_TYPE.New)
		{
			// The current day is the new-user count, plus one if today is not yet claimed. For
			// example, count 3 unclaimed gives day 4: the row for 4 becomes claimable, rows 1 to 3
			// are completed, and rows above 4 stay disabled. Once today is claimed, count 4 marks
			// rows 1 to 4 completed.
			int day = fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_attendance_count;
			if (!fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_is_attendance)
			{
				day++;
				if (day == _time)
				{
					_go_disable.SetActive(false);
					_go_complete.SetActive(false);
				}
				else if (day > _time)
				{
					_go_disable.SetActive(true);
					_go_complete.SetActive(true);
				}
			}
			else
			{
				if (day >= _time)
				{
					_go_disable.SetActive(true);
					_go_complete.SetActive(true);
				}
			}
		}
		else if (_type == fcE_ATTENDANCE_STATE_TYPE.PlayTime)
		{
			if (_go_disable == null)
			{
				return;
			}

			// Disabled is the default. The row completes when the received threshold is past it,
			// or when it equals it and the received and receivable times match. It becomes
			// claimable when it equals the threshold, the times differ and no stacked time
			// remains.
			_go_disable.SetActive(true);

			if (fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_receive_time > _time)
			{
				_go_complete.SetActive(true);
			}
			else if (fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_receive_time == _time)
			{
				//서버 다운으로 인해 시간은 누적되나, 출석체크 보상이 추가되지 않은 버그 수정.
				if (fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_received_time == fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_receive_time)
				{
					_go_complete.SetActive(true);
				}
				else if (fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_stack_time <= 0)
				{
					_go_disable.SetActive(false);
				}
			}
		}
		else if (_type == fcE_ATTENDANCE_STATE_TYPE.Event)
		{
			// On the current event day, both overlays follow whether today is claimed. Later days
			// stay as SetData left them, and earlier days are completed.
			if (fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._event_attendance_count == _time)
			{
				_go_disable.SetActive(fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._event_is_attendance);
				_go_complete.SetActive(fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._event_is_attendance);
			}
			else if (fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._event_attendance_count < _time)
			{
			}
			else
			{
				_go_complete.SetActive(true);
				_go_disable.SetActive(true);
			}
		}
	}

	void SetRewardUI(GameObject root, fcRewardData data )
	{
		GameObject go = fcGameObject.FindChild(root,"Reward");
		if( data == null )
		{
			go.SetActive(false);
			fcSingleton<fcUIManager>.Instance.SetUILabel( root, "Value_Label",string.Empty );
			return;
		}

		// For these types value holds a random-group key. It is replaced in place by the first
		// entry whose type matches. Because data is the same object stored in _slot and in the
		// caller's list, both see the resolved key.
		if (data.type == fcE_REWARD_TYPE.AngelStone || data.type == fcE_REWARD_TYPE.Item)
		{
			fcDataRandomGroup randomGroup = fcSingleton<fcDataManager>.Instance._other_data.GetRandomGroupData(data.value);
			if (randomGroup != null)
			{
				List<fcDataInfoRandomGroup> randomValue = new List<fcDataInfoRandomGroup>();
				randomGroup.GetDataInfoRandomGroupList(ref randomValue);

				fcE_RANDOM_GROUP_TYPE type = fcDataType.GetRandomGroupType( data.type.ToString() );
				fcE_CHARACTER_TYPE character = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type;

				//개별보상 종류 선정
				foreach (fcDataInfoRandomGroup group in randomValue)
				{
					if (group._type != type)
					{
						continue;
					}
					data.value = group._value_key;
					break;
				}
			}
		}

		fcSingleton<fcUIManager>.Instance.SetUILabel( root, "Value_Label", fcSingleton<fcUIManager>.Instance.SetRewardItemUI(data, go) );
	}


	void Event_Click(string strName)
	{
		if( strName == _btn_get )
		{
			foreach( fcRewardData data in _slot )
			{
				if (data == null)
				{
					continue;
				}

				// For stamina rewards, value is used as the index into the player's stamina array.
				// If any slot would push that count above the maximum, an error box appears and no
				// request is sent.
				if (data.type == fcE_REWARD_TYPE.Stamina)
				{
					int nowstamina = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[data.value] + data.count;
					if (fcSingleton<fcDataManager>.Instance._other_data._max_stamina_count < nowstamina)
					{
						fcGameText.SetText("GT_MaxStamina_Error");
						fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcDataManager>.Instance._other_data._max_stamina_count));
						fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);
						return;
					}
				}
			}

			// Only sends the request. This row does not change its overlays here.
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_AttendanceReceiveReq(_type);
		}
		else if( strName == _btn_slot_1 )
		{
			_ShowMessage( _slot[0] );
		}
		else if( strName == _btn_slot_2 )
		{
			_ShowMessage( _slot[1] );
		}
		else if( strName == _btn_slot_3 )
		{
			_ShowMessage( _slot[2] );
		}
	}


	void _ShowMessage( fcRewardData data)
	{
		if( data == null )
		{
			return;
		}

		data.ShowContents();
	}


}
