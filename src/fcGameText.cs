using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Texts of the current language plus text helpers. The text file (fcDataName.GetGameTextName) is
/// UTF-8 lines "key&lt;TAB&gt;text"; "\n" in a text is a line break. Until it is loaded, or for
/// a missing key, GetText returns the key (or "" when is_key is false).
/// The static temp text is a shared builder: SetText, Replace, Append, then p_temp_text.
/// </summary>
public class fcGameText : fcSingleton<fcGameText>
{
	public static StringBuilder _temp_text = new StringBuilder();
	Dictionary<string, string> _text_list = new Dictionary<string, string>();

	public static string p_temp_text
	{
		get { return _temp_text.ToString(); }
	}

	public static void SetText(string key)
	{
		_temp_text.Length = 0;
		_temp_text.Append(Instance.GetText(key));
	}

	public static void Replace(string old_value, string new_value)
	{
		_temp_text.Replace(old_value, new_value);
	}

	public static string Replace(string key, string old_value, string new_value)
	{
		SetText(key);
		Replace(old_value, new_value);
		return p_temp_text;
	}

	public static void Append(string text)
	{
		_temp_text.Append(text);
	}

	public static void Reset()
	{
		_temp_text.Length = 0;
	}

	public static string GetDeckName(fcE_DECK_TYPE deck_type)
	{
		return "GT_DECK_TYPE_" + deck_type.ToString();
	}

	public bool ReloadText(ref string error_text)
	{
		string file_name = fcDataName.GetGameTextName();
		string text = fcSingleton<fcResourceManager>.Instance.LoadText(file_name);
		if (text.Length == 0)
		{
			error_text = file_name;
			return false;
		}

		Dictionary<string, string> text_list = new Dictionary<string, string>();
		foreach (string line in text.Replace("\r", string.Empty).Split('\n'))
		{
			int pos = line.IndexOf('\t');
			if (pos > 0)
				text_list[line.Substring(0, pos)] = line.Substring(pos + 1).Replace("\\n", "\n");
		}
		_text_list = text_list;
		return true;
	}

	public string GetText(string key, bool is_key = true)
	{
		string text;
		if (_text_list.TryGetValue(key, out text))
			return text;
		return is_key ? key : string.Empty;
	}

	public bool IsHasText(string key)
	{
		return _text_list.ContainsKey(key);
	}

	/// <summary>
	/// True when the name holds a word of the comma-separated text GT_Filter_Name_List.
	/// </summary>
	public bool IsFilterName(string name)
	{
		foreach (string word in GetText("GT_Filter_Name_List", false).Split(','))
		{
			if (word.Trim().Length > 0 && name.IndexOf(word.Trim(), StringComparison.OrdinalIgnoreCase) >= 0)
				return true;
		}
		return false;
	}

	public string GetNumberComma(long number)
	{
		return number.ToString("#,0");
	}

	public string GetTransFileSize(long size)
	{
		if (size < 1024)
			return size + " B";
		if (size < 1024 * 1024)
			return (size / 1024.0).ToString("F1") + " KB";
		if (size < 1024L * 1024 * 1024)
			return (size / (1024.0 * 1024)).ToString("F1") + " MB";
		return (size / (1024.0 * 1024 * 1024)).ToString("F2") + " GB";
	}

	public int ChangeNegative(int value)
	{
		return value < 0 ? -value : value;
	}

	/// <summary>
	/// Seconds as "GT_Days GT_Hours GT_Minutes GT_Seconds" ({Value} each), leaving out zero parts and
	/// keeping at most max_part parts from the largest.
	/// </summary>
	string _GetTimeParts(double seconds, int max_part)
	{
		long total = (long)Math.Max(0, seconds);
		long[] values = { total / 86400, total / 3600 % 24, total / 60 % 60, total % 60 };
		string[] keys = { "GT_Days", "GT_Hours", "GT_Minutes", "GT_Seconds" };
		StringBuilder sb = new StringBuilder();
		int count = 0;
		for (int index = 0; index < values.Length && count < max_part; index++)
		{
			if (values[index] == 0)
				continue;
			if (sb.Length > 0)
				sb.Append(" ");
			sb.Append(GetText(keys[index]).Replace("{Value}", values[index].ToString()));
			count++;
		}
		if (sb.Length == 0)
			sb.Append(GetText("GT_Seconds").Replace("{Value}", "0"));
		return sb.ToString();
	}

	public string GetTimeString(double seconds)
	{
		return _GetTimeParts(seconds, 4);
	}

	public string GetOnePartTimeString(double seconds)
	{
		return _GetTimeParts(seconds, 1);
	}

	public string GetTwoPartTimeString(double seconds)
	{
		return _GetTimeParts(seconds, 2);
	}

	/// <summary>
	/// Seconds as "H:MM:SS".
	/// </summary>
	public string GetTimeShortString(double seconds)
	{
		long total = (long)Math.Max(0, seconds);
		return string.Format("{0}:{1:00}:{2:00}", total / 3600, total / 60 % 60, total % 60);
	}

	/// <summary>
	/// The date as yyyyMMdd, or yyyyMMddHH with the hour.
	/// </summary>
	public int GetTimeInt(DateTime date, bool with_hour = true)
	{
		int day = date.Year * 10000 + date.Month * 100 + date.Day;
		return with_hour ? day * 100 + date.Hour : day;
	}

	public string GetDateYMDW(DateTime date, bool show_week = true, bool show_year = true)
	{
		string text = date.ToString(show_year ? "yyyy.MM.dd" : "MM.dd");
		if (show_week)
			text += " (" + GetWeek((short)date.DayOfWeek) + ")";
		return text;
	}

	/// <summary>
	/// Day of the week, 0 = Sunday.
	/// </summary>
	public string GetWeek(short day)
	{
		return GetText("GT_Week_" + day);
	}

	/// <summary>
	/// The reset period with its hour, from GT_Reset_Time_Day/Week/Month ({Value} = hour); "" for None.
	/// </summary>
	public string GetResetTime(fcE_TIME_TYPE time_type, int hour)
	{
		if (time_type == fcE_TIME_TYPE.None || time_type == fcE_TIME_TYPE.Count)
			return string.Empty;
		return GetText("GT_Reset_Time_" + time_type.ToString()).Replace("{Value}", hour.ToString());
	}

	public DateTime ConvertRemainTime(ulong seconds)
	{
		return DateTime.Now.AddSeconds(seconds);
	}

	public string GetBlockReason(float seconds, int reason)
	{
		return GetText("GT_Block_Reason_" + reason) + "\n" + GetText("GT_Remain_Time").Replace("{Time}", GetTimeString(seconds));
	}

	public string GetAngelStoneNameCount(fcDataInfoSkill data_skill, bool show_reinforce = true, fcSkill skill = null)
	{
		if (show_reinforce && skill != null && skill.p_reinforce_level > 0)
			return data_skill._name + " +" + skill.p_reinforce_level;
		return data_skill._name;
	}

	public string GetItemRateString(float rate)
	{
		return fcSingleton<fcDataManager>.Instance.GetItemRateString(rate, true);
	}

	public string GetItemRateContentsString()
	{
		return fcSingleton<fcDataManager>.Instance.GetItemRateContentsString();
	}

	public string GetEquipItemString(byte equip_type)
	{
		return GetText("GT_ITEM_EQUIP_DESC_" + ((fcE_ITEM_EQUIP_TYPE)equip_type).ToString(), false);
	}

	public string GetEquipType(int value)
	{
		return GetText("GT_ITEM_EQUIP_TYPE_" + ((fcE_ITEM_EQUIP_TYPE)value).ToString());
	}

	public string GetAngelstoneType(int value)
	{
		return GetText("GT_SKILL_TYPE_" + ((fcE_SKILL_TYPE)value).ToString());
	}

	public string GetEventMission(int value)
	{
		return GetText("GT_MISSION_TYPE_" + ((fcE_MISSION_TYPE)value).ToString());
	}

	public string GetRandomshopRewardType(int value)
	{
		return GetText("GT_RANDOMSHOP_REWARD_TYPE_" + value);
	}
}
