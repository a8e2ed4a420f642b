/*
 * Start loads level, experience, the experience cap and skill points from the current character's
 * prefs, and the inspector values serve as defaults.
 */
using UnityEngine;

/// The player's level and experience, loaded from CharPrefs.
public class Experience : MonoBehaviour
{
	public int curLvl;
	public int curExp;
	public int maxExp = 100;
	public int skillPoints;

	void Start()
	{
		CharPrefs prefs = CharPrefs.Current();
		curLvl = prefs.GetInt("Current Level", curLvl);
		curExp = prefs.GetInt("Current Experience", curExp);
		maxExp = prefs.GetInt("Max Experience", maxExp);
		skillPoints = prefs.GetInt("Skill Points", skillPoints);
	}

	public void LostExp()
	{
		// The 5% loss is truncated toward zero: 30 experience loses 1, while 19 loses nothing.
		curExp -= (int)(curExp * 0.05f);
	}
}
