/*
 * Window for one match map: SetData fills it and plays the "BG" tween forward, and Close plays it
 * back and deactivates the window when it ends. The request button sends a cancel when the guild's
 * _continent_key already equals this map's number and a request otherwise; a request carries the
 * time slot picked last.
 */
using UnityEngine;

/// <summary>
/// Request window of one guild match map: requests the match at the chosen time, or cancels the
/// guild's request when it is for this map.
/// </summary>
public class fcUIM_GuildMatch_EnterWindow : MonoBehaviour
{
	const string _btn_request = "Btn_Request",
				_btn_exit = "Btn_back",
				_bg = "BlackBG",
				_time_prefix = "Btn_Time_";
	const int _time_count = 4;

	protected fcUITween _ts;
	int _no;
	int _time_key = 0;

	void Awake()
	{
		_ts = fcGameObject.FindComponent(gameObject, "BG", ref _ts, true);
		fcUIEventButton.EventClick(gameObject, _btn_request);
		fcUIEventButton.EventClick(gameObject, _btn_exit);
		fcUIEventButton.EventClick(gameObject, _bg);
		for (int i = 1; i <= _time_count; ++i)
		{
			fcUIEventButton.EventClick(gameObject, _time_prefix + i);
		}
	}

	public void SetData(int no, int guild_point)
	{
		_no = no;
		// The picked slot resets to 0 on each open, so a request with no time tapped sends 0.
		_time_key = 0;
		bool requested = fcPlayerInfo.Instance.p_guild_info._continent_key == no;

		fcOtherData.fcGuildMatchMapInfo map_info = null;
		fcDataInfoMission mission = null;
		if (fcDataManager.Instance._other_data.p_guildmatch_map_info.TryGetValue(no, out map_info))
		{
			mission = fcDataManager.Instance.GetDataInfo<fcDataInfoMission>(map_info._guildmatch_key, fcE_DATAINFO_TYPE.Mission);
		}
		// Without a map entry or mission the title shows the map number.
		fcUIManager.Instance.SetUILabel(gameObject, "Title_Label", mission != null ? mission._name : no.ToString(), false);
		fcUIManager.Instance.SetUILabel(gameObject, "GuildPoint_Label", fcGameText.Instance.GetNumberComma(guild_point), false);
		fcUIManager.Instance.SetUILabelButton(gameObject, _btn_request, requested ? "GT_Cancel" : "GT_GuildMatch_Request", true);
		for (int i = 1; i <= _time_count; ++i)
		{
			int hour = fcDataManager.Instance._other_data.GetGuildMatchTime(fcPlayerInfo.Instance.p_world_no, i);
			// Each slot button shows the hour for the player's world, e.g. 9 as "09:00".
			fcUIManager.Instance.SetUILabelButton(gameObject, _time_prefix + i, hour.ToString("00") + ":00", false);
		}

		if (_ts != null)
		{
			_ts.Forward();
		}
	}

	void Event_Click(string strName)
	{
		if (strName == _btn_request)
		{
			// Checked again at click time, so the choice follows the guild's current request, not
			// the state at SetData.
			if (fcPlayerInfo.Instance.p_guild_info._continent_key == _no)
			{
				fcNetManager.Instance.m_packetHandler_GuildMatch.Packet_CancelGuildWarReq();
			}
			else
			{
				fcNetManager.Instance.m_packetHandler_GuildMatch.Packet_RequestGuildWarReq(_no, _time_key);
			}
			Close();
		}
		else if (strName.StartsWith(_time_prefix))
		{
			// The slot number is the button name's suffix, e.g. "Btn_Time_3" gives 3.
			_time_key = int.Parse(strName.Substring(_time_prefix.Length));
		}
		else if (strName == _btn_exit || strName == _bg)
		{
			Close();
		}
	}

	public void Close()
	{
		_ts.Reverse(() =>
		{
			gameObject.SetActive(false);
		});
	}
}
