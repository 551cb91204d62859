using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads AI files ("&lt;name&gt;.bytes" text assets) once and keeps them by name.
/// </summary>
public class fcAIFileManager : fcSingleton<fcAIFileManager>
{
	Dictionary<string, fcAIFileInfo> _ai_file_list = new Dictionary<string, fcAIFileInfo>();

	// Null when the file is missing or does not parse.
	public fcAIFileInfo Load(string ai_file)
	{
		fcAIFileInfo info = null;
		if (_ai_file_list.TryGetValue(ai_file, out info))
		{
			return info;
		}

		TextAsset text = fcSingleton<fcResourceManager>.Instance.Load(ai_file + ".bytes") as TextAsset;
		if (text != null)
		{
			info = new fcAIFileInfo();
			if (!info.Load(text.text))
			{
				info = null;
			}
		}
		_ai_file_list[ai_file] = info;
		return info;
	}
}
