// Stand-in for UnityEngine.PlayerPrefs: typed values kept in a JSON file (Engine.PlayerPrefsPath), written on each change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					Load();
				}
				return values;
			}
		}

		internal static void Load()
		{
			values = File.Exists(Engine.PlayerPrefsPath)
				? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Engine.PlayerPrefsPath))
				: new Dictionary<string, string>();
		}

		public static void Save() { File.WriteAllText(Engine.PlayerPrefsPath, JsonSerializer.Serialize(Values)); }

		static void Set(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		static string Get(string key, char kind)
		{
			string tmp;
			return Values.TryGetValue(key, out tmp) && tmp.Length > 0 && tmp[0] == kind ? tmp.Substring(1) : null;
		}

		public static void SetInt(string key, int value) { Set(key, "i" + value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "s" + value); }

		public static int GetInt(string key) { string tmp = Get(key, 'i'); return tmp == null ? 0 : int.Parse(tmp, CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return Get(key, 's') ?? ""; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
	}
}
