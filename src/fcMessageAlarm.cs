using System.Collections.Generic;

/// <summary>
/// Local push alarms. The device that would show them isn't here, so the set alarms are only kept.
/// </summary>
public static class fcMessageAlarm
{
	public class AlarmInfo
	{
		public int _second;
		public bool _repeat;
		public string _message;
		public string _title;
		public string _ticker;
	}

	public static List<AlarmInfo> p_alarm_list = new List<AlarmInfo>();

	public static void ClearAlarm()
	{
		p_alarm_list.Clear();
	}

	public static void SetAlarm(int second, string message, string title, string ticker)
	{
		p_alarm_list.Add(new AlarmInfo { _second = second, _message = message, _title = title, _ticker = ticker });
	}

	public static void SetAlarm_Repeat(int second, string message, string title, string ticker)
	{
		p_alarm_list.Add(new AlarmInfo { _second = second, _repeat = true, _message = message, _title = title, _ticker = ticker });
	}
}
