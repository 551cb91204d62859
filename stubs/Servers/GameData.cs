// Stand-in for the game's servers: the rows of one sheet of the game data the client downloads (data/web/GameData.txt), by key and column name.
using System;
using System.Collections.Generic;
using System.IO;

namespace Servers
{
	public static class GameData
	{
		static Dictionary<string, List<Dictionary<string, string>>> _sheets;
		// The data/ folder the sheets are read from (set once they are).
		public static string Dir;

		// The rows of that sheet (none if it is missing).
		public static List<Dictionary<string, string>> Rows(string sheet)
		{
			lock (typeof(GameData))
			{
				if (_sheets == null)
					_sheets = _Load();
			}
			List<Dictionary<string, string>> rows;
			return _sheets.TryGetValue(sheet, out rows) ? rows : new List<Dictionary<string, string>>();
		}

		// The row of that sheet with that key, or null.
		public static Dictionary<string, string> Row(string sheet, int key)
		{
			return Rows(sheet).Find(x => x["Key"] == key.ToString());
		}

		// data/ is found as the host finds it: the GAME_ROOT setting, else above the program.
		static Dictionary<string, List<Dictionary<string, string>>> _Load()
		{
			Dictionary<string, List<Dictionary<string, string>>> sheets = new Dictionary<string, List<Dictionary<string, string>>>();
			foreach (string start in new[] { Environment.GetEnvironmentVariable("GAME_ROOT"), AppContext.BaseDirectory })
			{
				for (string dir = start; dir != null; dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar)))
				{
					string file = Path.Combine(dir, "data", "web", "GameData.txt");
					if (!File.Exists(file))
						continue;
					Dir = Path.Combine(dir, "data");
					string[] lines = File.ReadAllLines(file);
					for (int i = 0; i < lines.Length; i++)
					{
						if (!lines[i].StartsWith("#") || i + 1 >= lines.Length)
							continue;
						List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
						sheets[lines[i].Substring(1).Trim()] = rows;
						string[] header = lines[++i].Split('\t');
						for (; i + 1 < lines.Length && !lines[i + 1].StartsWith("#"); i++)
						{
							string[] cells = lines[i + 1].Split('\t');
							Dictionary<string, string> row = new Dictionary<string, string>();
							for (int n = 0; n < header.Length && n < cells.Length; n++)
								row[header[n].Trim()] = cells[n].Trim();
							rows.Add(row);
						}
					}
					return sheets;
				}
			}
			return sheets;
		}
	}
}
