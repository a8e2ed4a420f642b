// Stand-in for NGUI's UIFont: a font whose characters are each one unit wide.
using System.Collections.Generic;
using UnityEngine;

public class UIFont : MonoBehaviour
{
	// Breaks each line of the text at maxWidth characters and keeps at most maxLineCount lines
	// (no limit where either is zero).
	public string WrapText(string text, float maxWidth, int maxLineCount, bool encoding)
	{
		int width = Mathf.FloorToInt(maxWidth);
		List<string> lines = new List<string>();
		foreach (string line in text.Split('\n'))
		{
			string rest = line;
			while (width > 0 && rest.Length > width)
			{
				lines.Add(rest.Substring(0, width));
				rest = rest.Substring(width);
			}
			lines.Add(rest);
		}
		if (maxLineCount > 0 && lines.Count > maxLineCount)
		{
			lines.RemoveRange(maxLineCount, lines.Count - maxLineCount);
		}
		return string.Join("\n", lines.ToArray());
	}
}
