/*
 * Texts for a language code come from a Resources text asset of key=value lines, with EN used when
 * that asset is missing; the first Get loads the system language, and unknown keys come back
 * unchanged.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// Texts of the current language, read from Resources/Languages/CODE (key=value lines).
public static class Language
{
	static Dictionary<string, string> texts;

	public static string Get(string key)
	{
		if (texts == null)
		{
			SwitchLanguage(GetSystemLanguage());
		}
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}

	public static string Get(string key, object context)
	{
		return Get(key);
	}

	public static void SwitchLanguage(string code)
	{
		TextAsset file = Resources.Load("Languages/" + code) as TextAsset;
		if (file == null)
		{
			file = Resources.Load("Languages/EN") as TextAsset;
		}
		texts = new Dictionary<string, string>();
		foreach (string line in file.text.Split('\n'))
		{
			// Lines without '=' or with an empty key are skipped; only the first '=' splits, so
			// a=b=c maps a to b=c.
			int split = line.IndexOf('=');
			if (split > 0)
			{
				// Removes the \r left at the end of each line by CRLF files.
				texts[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
			}
		}
	}

	public static string GetSystemLanguage()
	{
		string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpperInvariant();
		return Resources.Load("Languages/" + code) != null ? code : "EN";
	}
}
