/*
 * Drives HUD cooldown icons looked up by name. AutoIndicator drains an icon from full to empty
 * over the given seconds in a coroutine, and UpdatableIndicator sets its fill directly.
 */
using System.Collections;
using UnityEngine;

/// HUD cooldown icons, found by name.
public class Cooldown : MonoBehaviour
{
	public UIFilledSprite[] icons;

	public void AutoIndicator(float seconds, string iconName)
	{
		StartCoroutine(RunDown(Icon(iconName), seconds));
	}

	public void UpdatableIndicator(float fill, string iconName)
	{
		Icon(iconName).fillAmount = fill;
	}

	UIFilledSprite Icon(string iconName)
	{
		foreach (UIFilledSprite icon in icons)
		{
			if (icon.name == iconName)
			{
				return icon;
			}
		}
		return null;
	}

	IEnumerator RunDown(UIFilledSprite icon, float seconds)
	{
		float left = seconds;
		while (left > 0)
		{
			// Over 2 seconds the fill is 0.75 after 0.5 s, and it always ends at exactly 0.
			icon.fillAmount = left / seconds;
			yield return null;
			left -= Time.deltaTime;
		}
		icon.fillAmount = 0;
	}
}
