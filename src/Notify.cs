/*
 * Shows HUD notices through the instance that woke last. Each notice is logged and then put on the
 * label with its colour for showSeconds; a new notice restarts the timer. With no instance, a
 * notice is only logged.
 */
using System.Collections;
using UnityEngine;

/// HUD notices: the text shows on the label for showSeconds.
public class Notify : MonoBehaviour
{
	public UILabel label;
	public float showSeconds = 3;

	static Notify instance;

	void Awake()
	{
		instance = this;
	}

	public static void Notification(string text, Color color)
	{
		Debug.Log("Notify: " + text);
		if (instance != null)
		{
			instance.Show(text, color);
		}
	}

	void Show(string text, Color color)
	{
		label.text = text;
		label.color = color;
		label.gameObject.active = true;
		StopAllCoroutines();
		StartCoroutine(Hide());
	}

	IEnumerator Hide()
	{
		yield return new WaitForSeconds(showSeconds);
		label.gameObject.active = false;
	}
}
