/*
 * Builds the attendance lists from the attendance table entry for a key. It turns that entry's
 * time-to-reward map into AttendanceData rows sorted by time. The monthly (Nomal) type creates
 * fixed-position grid items in _items. The New, PlayTime and Event types create scroll rows in
 * _items2, with rows still to claim placed before claimed ones. UpdateTime refreshes the overlays
 * of every row.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// One time key and its rewards. SetData adds exactly one reward per entry.
/// </summary>
public class AttendanceData
{	
	public int _time;
	public List<fcRewardData> _rewards = new List<fcRewardData>();
}


public class fcUIM_Attendance_ScrollView : fcUIScrollView 
{
	List<fcUIM_Attendance_Item> _items = new List<fcUIM_Attendance_Item>();
	List<fcUIM_Attendance_Item2> _items2 = new List<fcUIM_Attendance_Item2>();


	public void SetData( int key,fcE_ATTENDANCE_STATE_TYPE type )
	{
		// Once monthly items exist, later calls return at once. Rows in _items2 do not trigger
		// this guard.
		if( _items.Count > 0)
		{
			return;
		}

		DeleteItemAll();

		Dictionary<int, fcRewardData> list = new Dictionary<int, fcRewardData>();
		if (!fcSingleton<fcDataManager>.Instance._other_data.p_attendance_list.TryGetValue(key, out list))
		{
			return;
		}

		GameObject scrRoot = fcGameObject.FindChild(gameObject,"Items");

		List<AttendanceData> temp_list = new List<AttendanceData>();

		foreach( int time_key in list.Keys )
		{
			AttendanceData table = new AttendanceData();
			table._time = time_key;
			table._rewards.Add(list[time_key]);
			temp_list.Add(table);
		}

		// Sorts in ascending time order. CreateItem keeps this order inside each of its two
		// groups.
		temp_list.Sort(delegate(AttendanceData x, AttendanceData y) {
			if(x._time < y._time) return -1;
			else if(x._time > y._time) return 1;
			else return 0;
		});

		
		if( type == fcE_ATTENDANCE_STATE_TYPE.Nomal )
		{
			for( int i = 0; i < temp_list.Count; ++i)
			{
				AttendanceData table = temp_list[i];
				if( table._rewards.Count <= 0)
				{
					continue;
				}

				fcUIM_Attendance_Item item = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Attendance_Item>(scrRoot.transform, "UIM_Attendance_Item", true);
				item.SetData( table._time, table._rewards );
				
				_items.Add( item );
			}

			// The grid lays items left to right 260 apart and starts a new row 170 lower once x
			// reaches 1100. That puts items at x = 0, 260, 520, 780 and 1040, so five fit per row.
			int x = 0;
			int y = 0;
			for( int i = 0; i < _items.Count; ++i )
			{
				if( x >= 1100 )
				{
					x = 0;
					y -= 170;
				}
				_items[i].transform.localPosition = new Vector3( x,y,0 );
				x += 260;
			}
		}
		else if( type == fcE_ATTENDANCE_STATE_TYPE.New )
		{
			CreateItem( temp_list, fcE_ATTENDANCE_STATE_TYPE.New );
			// The new-user panel also receives the full sorted list, including rows that
			// CreateItem places.
			fcSingleton<fcUIManager>.Instance.p_reward_ui.part_attendance_new.UpdateSlot( temp_list );

		}
		else if( type == fcE_ATTENDANCE_STATE_TYPE.PlayTime )
		{
			CreateItem( temp_list );
		}
		else if( type == fcE_ATTENDANCE_STATE_TYPE.Event )
		{
			CreateItem( temp_list, fcE_ATTENDANCE_STATE_TYPE.Event );
		}

		// Only calls AfterDo while the object is active.
		if (gameObject.activeSelf)
		{
			AfterDo(UIWidget.Pivot.Top);
		}
	}


	void CreateItem(List<AttendanceData> temp_list, fcE_ATTENDANCE_STATE_TYPE type)
	{
		// Types other than New and Event keep day 0 and unclaimed. This puts every row with a
		// positive time into the front group.
		int day = 0;
		bool is_attendance = false;

		if (type == fcE_ATTENDANCE_STATE_TYPE.New)
		{
			day = fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_attendance_count;
			is_attendance = fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_is_attendance;
			// Unclaimed New attendance counts today as the next day, matching
			// fcUIM_Attendance_Item2.UpdateUI. For example, count 3 unclaimed gives day 4, and
			// times 1 to 7 come out as 4, 5, 6, 7, then 1, 2, 3. Event uses its count as it is.
			if (!fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_is_attendance)
			{
				day += 1;
			}
		}
		else if (type == fcE_ATTENDANCE_STATE_TYPE.Event)
		{
			day = fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._event_attendance_count;
			is_attendance = fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._event_is_attendance;
		}

		List<AttendanceData> attendance = new List<AttendanceData>();
		List<AttendanceData> nomal = new List<AttendanceData>();
		for (int i = 0; i < temp_list.Count; ++i)
		{
			AttendanceData table = temp_list[i];
			if (table._rewards.Count <= 0)
			{
				continue;
			}
			if (day == table._time) //당일이면
			{
				if (is_attendance) //보상을 받았다면 뒤로 보낸다
				{
					attendance.Add(table);
				}
				else //아니면 앞으로
				{
					nomal.Add(table);
				}
			}
			else if (day < table._time) // 오늘 꺼보다 더 클때는...
			{
				nomal.Add(table);
			}
			else //오늘것보다 작으면
			{
				attendance.Add(table);
			}
		}


		for (int i = 0; i < nomal.Count; ++i)
		{
			AttendanceData table = nomal[i];
			fcUIM_Attendance_Item2 item = AddItem<fcUIM_Attendance_Item2>("UIM_Attendance_Item2");
			item.SetData( type, table._time, table._rewards);
			_items2.Add(item);
		}

		for (int i = 0; i < attendance.Count; ++i)
		{
			AttendanceData table = attendance[i];
			fcUIM_Attendance_Item2 item = AddItem<fcUIM_Attendance_Item2>("UIM_Attendance_Item2");
			item.SetData(type, table._time, table._rewards);
			_items2.Add(item);
		}
	}

	void CreateItem(List<AttendanceData> temp_list)
	{
		List<AttendanceData> attendance = new List<AttendanceData>();
		List<AttendanceData> nomal = new List<AttendanceData>();

		for (int i = 0; i < temp_list.Count; ++i)
		{
			AttendanceData table = temp_list[i];
			if (table._rewards.Count <= 0)
			{
				continue;
			}

			// Uses the same rule as the play-time branch of fcUIM_Attendance_Item2.UpdateUI.
			// Thresholds below the received time, or equal to it when the received and receivable
			// times match, go to the back.
			if (fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_receive_time > table._time)
			{
				attendance.Add(table);
			}
			else if (fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_receive_time == table._time)
			{
				//서버 다운으로 인해 시간은 누적되나, 출석체크 보상이 추가되지 않은 버그 수정.
				if (fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_received_time == fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._playtime_receive_time)
				{
					attendance.Add(table);
				}
				else
				{
					nomal.Add(table);
				}
			}
			else
			{
				nomal.Add(table);
			}
		}


		for (int i = 0; i < nomal.Count; ++i)
		{
			AttendanceData table = nomal[i];
			fcUIM_Attendance_Item2 item = AddItem<fcUIM_Attendance_Item2>("UIM_Attendance_Item2");
			item.SetData(fcE_ATTENDANCE_STATE_TYPE.PlayTime, table._time, table._rewards);
			_items2.Add(item);
		}

		for (int i = 0; i < attendance.Count; ++i)
		{
			AttendanceData table = attendance[i];
			fcUIM_Attendance_Item2 item = AddItem<fcUIM_Attendance_Item2>("UIM_Attendance_Item2");
			item.SetData(fcE_ATTENDANCE_STATE_TYPE.PlayTime, table._time, table._rewards);
			_items2.Add(item);
		}
	}

	/// <summary>
	/// Re-applies the overlay rules of every scroll row without rebuilding them. Monthly grid items
	/// are not included.
	/// </summary>
	public void UpdateTime()
	{
		foreach( fcUIM_Attendance_Item2 item in _items2 )
		{
			item.UpdateUI();
		}
	}
}
