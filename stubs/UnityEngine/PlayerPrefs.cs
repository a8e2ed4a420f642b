// Stand-in for the Unity engine: PlayerPrefs, kept in a file under persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file;

		static Dictionary<string, string> Values()
		{
			string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
			if (path != file)
			{
				file = path;
				values = new Dictionary<string, string>();
				if (File.Exists(path))
				{
					foreach (string line in File.ReadAllLines(path))
					{
						int split = line.IndexOf('=');
						values[line.Substring(0, split)] = line.Substring(split + 1);
					}
				}
			}
			return values;
		}

		static void Set(string key, string value)
		{
			// Each set writes the whole file at once; Unity keeps changes in memory until Save is
			// called or the player quits.
			Values()[key] = value;
			Save();
		}

		static string Get(string key, string defaultValue)
		{
			string value;
			return Values().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values())
			{
				lines.Add(pair.Key + "=" + pair.Value);
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(file, lines.ToArray());
		}

		public static bool HasKey(string key) { return Values().ContainsKey(key); }
		/// <summary>
		/// Line breaks become spaces so the value fits one line of the file; Unity stores them
		/// unchanged.
		/// </summary>
		public static void SetString(string key, string value) { Set(key, value.Replace("\n", " ")); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static int GetInt(string key, int defaultValue) { return int.Parse(Get(key, defaultValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static float GetFloat(string key, float defaultValue) { return float.Parse(Get(key, defaultValue.ToString("R", CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture); }

		public static void DeleteAll()
		{
			Values().Clear();
			Save();
		}
	}
}
