using UnityEngine;

/// Fade to a colour, hold, and fade back, served by FadeDie.
public static class Fade
{
	public static void DoFade(Color color, float fadeIn, float hold, float fadeOut)
	{
		FadeDie.DoFade(color, fadeIn);
		FadeDie.FadeBackAfter(fadeIn + hold, fadeOut);
	}
}
