/*
 * Keeps the current character's numbers in memory and stores them as key=value lines in
 * character.txt under Application.persistentDataPath. Current returns one shared instance and
 * reloads it when the data path changes. Set calls change only memory; nothing reaches disk until
 * Save rewrites the whole file.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// The current character's saved values, kept as key=value lines in character.txt.
public class CharPrefs
{
	static CharPrefs current;

	string folder;
	Dictionary<string, string> values = new Dictionary<string, string>();

	public static CharPrefs Current()
	{
		if (current == null || current.folder != Application.persistentDataPath)
		{
			current = new CharPrefs(Application.persistentDataPath);
		}
		return current;
	}

	CharPrefs(string folder)
	{
		this.folder = folder;
		if (File.Exists(FilePath()))
		{
			foreach (string line in File.ReadAllLines(FilePath()))
			{
				// The line splits at the first '=', so values may contain '='. Lines with no '='
				// or starting with one are skipped, and a repeated key keeps its last value.
				int split = line.IndexOf('=');
				if (split > 0)
				{
					values[line.Substring(0, split)] = line.Substring(split + 1);
				}
			}
		}
	}

	string FilePath()
	{
		return Path.Combine(folder, "character.txt");
	}

	public int GetInt(string key, int def)
	{
		string value;
		return values.TryGetValue(key, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : def;
	}

	public void SetInt(string key, int value)
	{
		values[key] = value.ToString(CultureInfo.InvariantCulture);
	}

	public float GetFloat(string key, float def)
	{
		string value;
		return values.TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : def;
	}

	public void SetFloat(string key, float value)
	{
		// The "R" format round-trips the float, so a saved value reads back unchanged.
		values[key] = value.ToString("R", CultureInfo.InvariantCulture);
	}

	public void Save()
	{
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, string> pair in values)
		{
			lines.Add(pair.Key + "=" + pair.Value);
		}
		File.WriteAllLines(FilePath(), lines.ToArray());
	}
}
