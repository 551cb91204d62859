/*
 * Fills one row of the raid schedule: a countdown label and up to five mission steps. The
 * countdown starts from the time left until the next UTC midnight, using the server offset. It
 * adds open_index - 1 more days and writes the resulting day, hour and minute fields into the
 * GT_Time placeholders. Each non-zero mission key fills its Step panel with a boss icon and name,
 * and a key of 0 or less hides the panel.
 */
using UnityEngine;

public class fcUIM_Raid_Info_Item : MonoBehaviour 
{
	fcIntParams _param;

	void Awake()
	{
	}

	public void SetData(fcIntParams param, int open_index)
	{
		fcSingleton<fcUIManager>.Instance.SetSprite(gameObject, "NextRaid", open_index.ToString());

		// Server time is UTC now plus p_server_utc seconds. Only its time of day is kept, so
		// 18:30:00 gives 24:00:00 - 18:30:00 = 5:30:00 until midnight.
		System.DateTime currentTime = System.DateTime.Now.ToUniversalTime().AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_server_utc);
		System.TimeSpan TimeNow = new System.TimeSpan(currentTime.Hour, currentTime.Minute, currentTime.Second);

		System.TimeSpan NextDay = new System.TimeSpan(24, 00, 0);
		System.TimeSpan canculate = NextDay - TimeNow;
		System.DateTime AddData = System.DateTime.Now.Add(canculate);
		// Row numbering starts at 1, so the first row adds no extra days and each later row adds
		// one more day.
		AddData = AddData.AddDays(open_index - 1);

		System.Text.StringBuilder sb_time = new System.Text.StringBuilder();

		sb_time.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Time"));

		string time_day = string.Empty;
		string time_hour;
		string time_minute;

		// Days
		if (AddData.Day != 0)
		{
			time_day = fcSingleton<fcGameText>.Instance.GetText("GT_Days");
			time_day = time_day.Replace("{Value}", fcSingleton<fcGameText>.Instance.ChangeNegative(AddData.Day).ToString());
			sb_time.Replace("{Days}", time_day);
		}
		else
		{
			sb_time.Replace("{Days}", string.Empty);
		}

		// Hours
		time_hour = fcSingleton<fcGameText>.Instance.GetText("GT_Hour");
		// Days and minutes are blanked when zero, but hours are always written, as "0" when zero.
		// Seconds are always blanked.
		if (AddData.Hour != 0)
		{
			time_hour = time_hour.Replace("{Value}", fcSingleton<fcGameText>.Instance.ChangeNegative(AddData.Hour).ToString());
		}
		else
		{
			time_hour = time_hour.Replace("{Value}", "0");
		}
		sb_time.Replace("{Hours}", time_hour);

		// Minutes
		if (AddData.Minute != 0)
		{
			time_minute = fcSingleton<fcGameText>.Instance.GetText("GT_Minutes");
			time_minute = time_minute.Replace("{Value}", fcSingleton<fcGameText>.Instance.ChangeNegative(AddData.Minute).ToString());
			sb_time.Replace("{Minutes}", time_minute);
		}
		else
		{
			sb_time.Replace("{Minutes}", string.Empty);
		}

		sb_time.Replace("{Seconds}", string.Empty);

		fcGameText.Replace("GT_Open_Time", "{value}", sb_time.ToString());
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "TitleLabel", fcGameText.p_temp_text, false);
		
		_param = param;

		// Each of the five parameters is a mission key, shown in the Step panel with the matching
		// number, Step1 to Step5.
		SetMissionData(param._param1, 1);
		SetMissionData(param._param2, 2);
		SetMissionData(param._param3, 3);
		SetMissionData(param._param4, 4);
		SetMissionData(param._param5, 5);
	}

	private void SetMissionData(int key, int index)
	{
		UITexture icon = null;
		fcDataInfoMission mission = null;

		GameObject instant = fcGameObject.FindChild(gameObject, "Step"+index);
		// A key of 0 or less hides the step. A key with no mission data leaves the step as it was.
		if (key > 0)
		{
			mission = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(key, fcE_DATAINFO_TYPE.Mission);
			if (mission != null)
			{
				fcGameObject.FindComponent<UITexture>(instant, "Sprite", ref icon);
				if (icon != null)
				{
					// An empty boss icon name clears the texture instead of loading one.
					if (mission._boss_icon.Length > 0)
					{
						fcSingleton<fcUIManager>.Instance.CreateTexture(icon, mission._boss_icon, fcE_CREATE_TEXTRUE_OPETION.Transparant_With_Alpha_Texture);
					}
					else
					{
						icon.mainTexture = null;
					}
				}

				fcSingleton<fcUIManager>.Instance.SetUILabel(instant, "Label", mission._name, false);	
			}	
		}else
		{
			instant.SetActive(false);
		}
	}

	/// <summary>
	/// Hides the arrow that points to the next row; the scroll view calls this on the row it adds
	/// last.
	/// </summary>
	public void LastItemInit()
	{
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NextIcon", false);
	}
}
