/*
 * Formats numbers for display: grouped with separators, shortened with K, M, B, T and Q suffixes,
 * or as nickname codes and debug messages. The shortening methods format with the invariant
 * culture and split on commas, so each array element is one three-digit group and the number of
 * groups picks the suffix.
 */
using UnityEngine;
using System;
using System.Globalization;

public static class fcStringFormat 
{    
	/// <summary>
	/// The separator comes from the current culture; the splitters below format their own comma
	/// form.
	/// </summary>
	public static string NumberWithComma(int arg)
	{
		return string.Format("{0:#,##0}", arg);
	}

	public static string NumberWithComma(long arg)
	{
		return string.Format("{0:#,##0}", arg);
	}

    public static string NumberWithComma(ulong arg)
    {
        return string.Format("{0:#,##0}", arg);
    }

	/// <summary>
	/// Shows the top two groups with suffixes: 1,234,567 gives "1M 234K" and 5,000,123 gives "5M".
	/// 1,050,000 gives "1M 50K" because int.Parse drops leading zeros, and values below 1,000,000
	/// come back as the plain grouped number.
	/// </summary>
	public static string GetGoldString(long arg) 
	{
		string first_letter = string.Empty;
		string second_letter = string.Empty;
		
		string num_with_comma = string.Format(CultureInfo.InvariantCulture, "{0:#,##0}", arg);
		string[] num_comma_split = num_with_comma.Split(',');
		switch(num_comma_split.Length)
		{
		case 0: return string.Empty;
		case 1:
		case 2: return fcStringFormat.NumberWithComma(arg);
		case 3: // 0,000,000
			first_letter = "M";
			second_letter = "K";
			break;
		case 4: // 0,000,000,000
			first_letter = "B";
			second_letter = "M";
			break;
		case 5: // 0,000,000,000,000
			first_letter = "T";
			second_letter = "B";
			break;		
		case 6: // 0,000,000,000,000,000
			first_letter = "Q";
			second_letter = "T";
			break;		
		}
		
		// Seven or more groups means at least 10^18, which is shown as the fixed capped text.
		if(num_comma_split.Length >= 7)
		{
			return "+999Q 999T";
		}

		if(num_comma_split[1].Equals("000"))
			return string.Format ("{0}{1}", num_comma_split[0], first_letter);
		
		return string.Format("{0}{1} {2}{3}", num_comma_split[0], first_letter, int.Parse(num_comma_split[1]), second_letter);
	}

	/// <summary>
	/// Grouped text of at least 7 characters, which covers values from 100,000 up, is written as up
	/// to digit_count suffixed groups, each preceded by a space. For example, 1,234,567,890 gives "
	/// 1B 234M 567K" and 100,000 gives " 100K".
	/// </summary>
	public static string GetNumberForDigitToString(long arg, int digit_count = 3)
	{
		string num_with_comma = string.Format(CultureInfo.InvariantCulture, "{0:#,##0}", arg);
		string[] num_comma_split = num_with_comma.Split(',');
		
		if(num_comma_split.Length >= 7) 
		{
			return string.Format("{0}","+999Q 999T");
		}
		
		if(num_with_comma.Length >= 7) 
		{
			string[] append_string = new string[]{string.Empty, "K", "M", "B", "T", "Q"};
			// 0,000,000,000,000 -> 1 T 234 B
			string result_string = string.Empty;
			
			int check_empty_string = 0;
			
			for(int i = 0; i < num_comma_split.Length; i++)
			{
				// Strips leading zeros. An all-zero group becomes empty and is left out, but it
				// still counts toward digit_count.
				for(int r = 0, r_max = num_comma_split[i].Length; r < r_max; r++) 
				{
					if(num_comma_split[i][0].Equals('0')) 
					{
						num_comma_split[i] = num_comma_split[i].Remove(0,1);
					}
					else 
					{
						break;
					}
				}
				
				if(num_comma_split[i].Equals(string.Empty) == false) 
				{
					result_string = string.Format("{0} {1}{2}", result_string, num_comma_split[i], append_string[num_comma_split.Length-1 - i]);
				}
				
				check_empty_string ++;
				if(check_empty_string == digit_count) 
				{
					break;
				}
			}
			
			return result_string;
		}
		
		return num_with_comma;
	}

	/// <summary>
	/// Pads to four digits, so 42 gives "#0042"; longer codes are shown in full.
	/// </summary>
	public static string NickCodeToString(int nickCode)
	{
		return "#" + nickCode.ToString("0000");
	}

    public static string DebugString(string method_name, string error_type, object input_arg)
    {
        return string.Format("[{0}] : {1}, 입력값 : {2}"
                    , method_name
                    , error_type
                    , input_arg.ToString());
    }
}
