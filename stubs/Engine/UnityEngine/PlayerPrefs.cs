// Stand-in for UnityEngine's PlayerPrefs (the engine is not rebuilt): keys kept in <persistentDataPath>/PlayerPrefs.json, saved on every change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> _prefs;
		static string _prefs_path;

		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (_prefs == null || _prefs_path != FilePath)
				{
					_prefs = new Dictionary<string, object>();
					_prefs_path = FilePath;
					if (File.Exists(FilePath))
					{
						foreach (var kv in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)))
						{
							_prefs[kv.Key] = kv.Value.ValueKind == JsonValueKind.String ? kv.Value.GetString() : kv.Value.TryGetInt32(out int i) ? i : kv.Value.GetSingle();
						}
					}
				}
				return _prefs;
			}
		}

		static void Set(string key, object value)
		{
			Prefs[key] = value;
			Save();
		}

		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

		public static float GetFloat(string key, float defaultValue = 0f) => Prefs.TryGetValue(key, out object v) && (v is float || v is int) ? Convert.ToSingle(v) : defaultValue;

		public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

		public static void SetInt(string key, int value) => Set(key, value);

		public static void SetFloat(string key, float value) => Set(key, value);

		public static void SetString(string key, string value) => Set(key, value);

		public static bool HasKey(string key) => Prefs.ContainsKey(key);

		public static void DeleteKey(string key)
		{
			Prefs.Remove(key);
			Save();
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}

		public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
	}
}
