/*
 * Resolves display names: a name carrying the "#@" marker plus a positive number picks an entry
 * from a list loaded from a text resource, other names pass through, and empty or unusable input
 * gives the GT_Name_AI text.
 */
using System;
using System.Linq;
using System.Collections.Generic;

public class fcDummyNameManager : fcSingleton<fcDummyNameManager>
{
	private List<string> _dummy_name_list = new List<string>();

	public string GetDummyName(string name)
	{
		if (name.Length > 0)
		{
			if (name.Contains("#@"))
			{
				name = name.Replace("#@", string.Empty);
				int number = 0;
				try
				{
					number = Convert.ToInt32(name);
				}
				catch
				{
					return fcSingleton<fcGameText>.Instance.GetText("GT_Name_AI", true);
				}
				if (number > 0)
				{
					// 1-based wrap: with 5 names, 7 gives 7 % 5 = 2, so index 1; 5 gives 0, so the
					// last index 4. The list must be non-empty, so Load must run first.
					int index = number % this._dummy_name_list.Count;
					if (index == 0)
					{
						index = this._dummy_name_list.Count - 1;
					}
					else
					{
						index--;
					}
					return this._dummy_name_list[index];
				}
			}
			else
			{
				return name;
			}
		}
		return fcSingleton<fcGameText>.Instance.GetText("GT_Name_AI", true);
	}

	public bool Load()
	{
		string file_name = "DummyNameList.txt";
		string text = fcSingleton<fcResourceManager>.Instance.LoadText(file_name);
		if (text.Length == 0)
		{
			return false;
		}
		this._dummy_name_list = string_Expension.GetSplitStringList(text);
		return true;
	}
}
