/*
 * String and StringBuilder extension helpers for token and comma-list parsing, tab-comma
 * splitting, NGUI color markup and a 32-bit string hash.
 */
using System;
using System.Text;
using System.Collections.Generic;


public static class string_Expension
{	
	//-------------------------------------------------------------------
	//	설명 : 문자열 param 리턴
	//-------------------------------------------------------------------
	static public string GetStrParam(this string strOrg, int iIndex)
	{		
		int iCount = 0;
		bool bIs = false;
		string strDest = string.Empty;
		
		// Tokens are separated by spaces and tabs outside double quotes, and the quote marks are
		// dropped, so `a "b c" d` with index 1 gives `b c`. Every separator counts, so two spaces
		// in a row make an empty token, and an index past the end gives an empty string.
		for (int i=0; i<strOrg.Length && iCount <= iIndex; i++) 
		{
			if( strOrg[i] == '"' )
				bIs = (bIs) ? false : true;
			else if( !bIs && ( strOrg[i] == ' ' || strOrg[i] == '\t' ) )
				iCount++;
			else if( iCount == iIndex )
				strDest += strOrg[i];
		}
		
		return strDest;
	}
	
	/// <summary>
	/// strString is not read; the result is strParam up to its first NUL, so {'a','b','\0','x'}
	/// gives "ab".
	/// </summary>
	static public string ConvertString(this string strString, char[] strParam)
	{
		string strTemp = new string(strParam);
		
		return strTemp.Split('\0')[0];
	}

	//-------------------------------------------------------------------
	//	설명 : "," 로 구분된 숫자 스트링을 숫자리스트로 리턴
	//-------------------------------------------------------------------
	static public List<int> GetSplitIntList(this string strString, fcDataInfoBase data_base = null)
	{
		List<int> int_list = new List<int>();
		
		try 
		{
			string[] strList = strString.Split(',');
			if (strList.Length > 0) 
			{
				foreach (string str in strList) 
				{
                    int value = Convert.ToInt32(str);
                    if(value > 0)
                    {
                        int_list.Add(value);
                    }

                }
			}
		}
		catch
		{
			if(data_base != null)
			{
				data_base.PrintError("Convert error - " + strString, true);
			}
		}
		return int_list;
	}

    //-------------------------------------------------------------------------
    // 설명 : int형 list에 중복된값이 있는지 체크
    //-------------------------------------------------------------------------
    public static bool IsDuplicateValue(this List<int> list_value)
    {
        for (int i = 0; i < list_value.Count; i++)
        {
            for (int r = i + 1; r < list_value.Count; r++)
            {
                if (list_value[i] == list_value[r])
                {
                    return true;
                }
            }
        }
        return false;
    }

	/// <summary>
	/// An empty input yields a list holding one empty string.
	/// </summary>
	static public List<string> GetSplitStringList(this string strString)
	{
		List<string> string_list = new List<string>();

		string[] strList = strString.Split(',');
		if (strList.Length > 0) 
		{
			foreach (string str in strList) 
			{
				string_list.Add(str);
			}
		}
		return string_list;
	}

	/// <summary>
	/// Splits on each tab-comma pair, removes the remaining tabs from every piece and appends the
	/// pieces to strList without clearing it, so "a\t,b\t\t,c" adds "a", "b" and "c".
	/// </summary>
	static public void ReadSubStringByTab(this string strString, ref List<string> strList)
	{
		StringBuilder builder = new StringBuilder();
		int index = 0;

		while(true)
		{
			index = strString.IndexOf("\t,");
			builder.Remove(0, builder.Length);

			if(index == -1)
				builder.Append(strString);
			else
				builder.Append(strString.Substring(0, index));

			builder.Replace("\t", string.Empty);
			strList.Add(builder.ToString());

			if(index == -1)
				break;

			strString = strString.Substring(index + 2);
		}
	}

	static public void Reset(this StringBuilder strString)
	{
		strString.Remove(0, strString.Length);
	}

	/// <summary>
	/// Writes color exactly as given, then add_string, then "[-]", which closes a color in NGUI
	/// markup.
	/// </summary>
	static public void AppendColor(this StringBuilder strString, string color, string add_string)
	{
		strString.Append(color);
		strString.Append(add_string);
		strString.Append("[-]");
	}

	static public void Set(this StringBuilder strString, string add_string)
	{
		strString.Remove(0, strString.Length);
		strString.Append(add_string);
	}

	/// <summary>
	/// Adds each character and mixes the total with shifts and xors, then applies final shifts. The
	/// uint arithmetic wraps on overflow, and an empty string hashes to 0.
	/// </summary>
	static public uint Hash(this string this_string)
	{
		uint hash = 0;

		for (int i = 0; i < this_string.Length; i++)
		{
			hash += this_string[i];
			hash += hash << 10;
			hash ^= hash >> 6;
		}

		hash += hash << 3;
		hash ^= hash >> 11;
		hash += hash << 15;

		return hash;
	}
}
