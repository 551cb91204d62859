using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Reads tables into fcDataSheets, found by name.
/// Packed game data (LoadBinary), UTF-8 text:
///   line 1: version&lt;TAB&gt;N            (p_iDataVersion = N)
///   then per sheet: #SheetName, a tab-separated header row of column names, then tab-separated rows.
///   Empty lines are skipped.
/// Single table (LoadText, e.g. SoundList.txt): a tab-separated header row, then rows; the sheet is
/// named by the file name.
/// LoadBinary runs on a worker thread: it only takes bytes from the download cache or the local file.
/// </summary>
public class fcDataLoader
{
	Dictionary<string, fcDataSheet> _sheets = new Dictionary<string, fcDataSheet>();
	int _data_version = 0;

	public int p_iDataVersion
	{
		get { return _data_version; }
	}

	public bool LoadBinary(string file_name, ref float progress, float progress_end)
	{
		byte[] bytes = fcDownloadManager.Instance.GetDownloadBytes(file_name.ToUpper());
		if (bytes == null)
			bytes = fcSingleton<fcLocalFileManager>.Instance.LoadData(file_name);
		if (bytes == null || bytes.Length == 0)
			return false;

		string[] lines = _GetLines(Encoding.UTF8.GetString(bytes));
		string[] version = lines[0].Split('\t');
		if (version.Length < 2 || version[0].Trim() != "version" || int.TryParse(version[1].Trim(), out _data_version) == false)
			return false;

		float progress_start = progress;
		fcDataSheet sheet = null;
		for (int index = 1; index < lines.Length; index++)
		{
			string line = lines[index];
			if (line.Trim().Length == 0)
				continue;

			if (line[0] == '#')
			{
				index++;
				if (index >= lines.Length)
					return false;
				sheet = new fcDataSheet(line.Substring(1).Trim(), lines[index].Split('\t'));
				_sheets[sheet._name] = sheet;
			}
			else if (sheet != null)
			{
				sheet.AddRow(line.Split('\t'));
			}
			progress = progress_start + (progress_end - progress_start) * index / lines.Length;
		}
		progress = progress_end;
		return true;
	}

	public bool LoadText(string file_name)
	{
		string[] lines = _GetLines(fcSingleton<fcResourceManager>.Instance.LoadText(file_name));
		if (lines[0].Trim().Length == 0)
			return false;

		fcDataSheet sheet = new fcDataSheet(file_name, lines[0].Split('\t'));
		for (int index = 1; index < lines.Length; index++)
		{
			if (lines[index].Trim().Length > 0)
				sheet.AddRow(lines[index].Split('\t'));
		}
		_sheets[file_name] = sheet;
		return true;
	}

	public fcDataSheet FindSheet(string name)
	{
		fcDataSheet sheet;
		_sheets.TryGetValue(name, out sheet);
		return sheet;
	}

	string[] _GetLines(string text)
	{
		return text.TrimStart('\uFEFF').Replace("\r", string.Empty).Split('\n');
	}
}
