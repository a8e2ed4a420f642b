/*
 * Fades the screen by ramping the alpha of this object's GUITexture in coroutines, reached
 * statically through the instance that woke last. DoFade starts from the texture's present alpha,
 * so an interrupted fade carries on without a jump, stops every running coroutine (a pending
 * fade-back too) and ramps to opaque. FadeBackAfter waits, then FadeBack ramps the current colour
 * to transparent.
 */
using System.Collections;
using UnityEngine;

/// Fades the screen through the GUITexture on this object.
public class FadeDie : MonoBehaviour
{
	static FadeDie instance;

	void Awake()
	{
		instance = this;
	}

	public static void DoFade(Color color, float seconds)
	{
		color.a = instance.guiTexture.color.a;
		instance.StopAllCoroutines();
		instance.StartCoroutine(instance.FadeTo(color, 1, seconds));
	}

	public static void FadeBackAfter(float delay, float seconds)
	{
		instance.StartCoroutine(instance.DelayedFadeBack(delay, seconds));
	}

	public void FadeBack(float seconds)
	{
		StopAllCoroutines();
		StartCoroutine(FadeTo(guiTexture.color, 0, seconds));
	}

	IEnumerator DelayedFadeBack(float delay, float seconds)
	{
		yield return new WaitForSeconds(delay);
		FadeBack(seconds);
	}

	IEnumerator FadeTo(Color col, float alpha, float seconds)
	{
		float start = col.a;
		float time = 0;
		while (time < seconds)
		{
			time += Time.deltaTime;
			// Alpha is linear in elapsed time: with seconds 2 and time 0.5, it is a quarter of the
			// way.
			col.a = Mathf.Lerp(start, alpha, time / seconds);
			guiTexture.color = col;
			yield return 0;
		}
		// When seconds is 0 or less the loop never runs and the target alpha is set at once.
		col.a = alpha;
		guiTexture.color = col;
	}
}
