/*
 * Holds the player's attendance state in four groups (regular, new player, playtime and event),
 * each with its own table key, and works out from the attendance tables whether new-player
 * attendance is still running.
 */
using System.Collections.Generic;

using UnityEngine;

public class fcPlayerAttendanceInfo {
	/// <summary>
	/// Reads the player singleton's attendance info, not this instance; true only when a positive
	/// new-player key has a reward table and fewer days are attended than it has rewards, e.g. 3 of
	/// 7 gives true.
	/// </summary>
	public bool _is_new_player {
		get {
			int key = fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_table_key;
			if (key <= 0) {
				return false;
			}
			Dictionary<int, fcRewardData> reward_list = new Dictionary<int, fcRewardData>();
			if (fcSingleton<fcDataManager>.Instance._other_data.p_attendance_list.TryGetValue(key, out reward_list) == false) {
				return false;
			}
			if (fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_attendance_count >= reward_list.Count) {
				return false;
			}
			return true;
		}
	}
	public bool _get_reward_message;

	//일반
	public int _table_key;
	public bool _is_attendance;
	public int _attendance_count;

	//신규유저
	public int _new_table_key;
	public int _new_reward_time;
	public bool _new_is_attendance;
	public int _new_attendance_count;

	//플레이타임
	public int _playtime_table_key;
	public int _playtime_received_time; //가져온 플레이타임
	public int _playtime_receive_time;  //실제 그래프 시간
	public int _playtime_stack_time; //누적 플레이타임

	//이벤트
	public int _event_tabel_key;
	public bool _event_is_attendance;
	public int _event_attendance_count;

	/// <summary>
	/// Resets only the four table keys and the reward message flag; counts, times and attendance
	/// flags keep their values.
	/// </summary>
	public void Clear() {
		this._table_key = 0;
		this._new_table_key = 0;
		this._playtime_table_key = 0;
		this._event_tabel_key = 0;
		this._get_reward_message = false;
	}
}
