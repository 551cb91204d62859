using UnityEngine;

/// <summary>
/// Once-a-day lobby popup for a new player (prefab "UIM_NewAttendancePopup"): the attendance count and a way to the new-player attendance page.
/// </summary>
public class fcUIM_MainNewAttendancePopup : MonoBehaviour
{
	const string _btn_close = "Btn_Close";
	const string _btn_go = "Btn_Go";

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_close, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_go, fcE_SOUND_TYPE.Button);
	}

	void Event_Click(string strName)
	{
		if (strName == _btn_close)
		{
			Close();
		}
		else if (strName == _btn_go)
		{
			Close();
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, (int)fcE_UI_PART.AttendanceNew);
			if (fcSingleton<fcUIManager>.Instance.p_reward_ui != null)
			{
				fcSingleton<fcUIManager>.Instance.p_reward_ui.Init();
			}
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Count_Label", fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._new_attendance_count.ToString(), false);
	}

	/// <summary>
	/// Destroys the popup: the lobby treats a live instance as open.
	/// </summary>
	public void Close()
	{
		Destroy(gameObject);
	}
}
