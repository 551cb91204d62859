// Stand-in for UnityEngine's PlayerPrefs (the engine is not rebuilt): string keys kept in <persistentDataPath>/PlayerPrefs.json, saved on every change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> _prefs;
		static string _prefs_path;

		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (_prefs == null || _prefs_path != FilePath)
				{
					_prefs_path = FilePath;
					_prefs = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				}
				return _prefs;
			}
		}

		public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out string s) ? s : defaultValue;

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
			// Each set rewrites the whole file at once, unlike Unity, which writes prefs to disk
			// only on Save or at quit.
			Save();
		}

		public static bool HasKey(string key) => Prefs.ContainsKey(key);

		public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
	}
}
