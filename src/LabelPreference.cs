/*
 * Adds saving to the basic input field: the text is loaded from the PlayerPrefs key
 * playerPrefsField on Start and on enable, and written back on disable and on quit.
 */
using UnityEngine;

[AddComponentMenu("NGUI/UI/Input (Saved)")]
public class LabelPreference : KeyboardInput
{
	public string playerPrefsField;

	void Start()
	{
		Init();

		// With no saved value, the label keeps the default text captured by Init.
		if (!string.IsNullOrEmpty(playerPrefsField) && PlayerPrefs.HasKey(playerPrefsField))
			text = PlayerPrefs.GetString(playerPrefsField);
	}

	void OnEnable()
	{
		Init();

		if (!string.IsNullOrEmpty(playerPrefsField) && PlayerPrefs.HasKey(playerPrefsField))
			text = PlayerPrefs.GetString(playerPrefsField);
	}

	void OnApplicationQuit()
	{
		if (!string.IsNullOrEmpty(playerPrefsField))
			PlayerPrefs.SetString(playerPrefsField, text);
	}

	void OnDisable()
	{
		if (!string.IsNullOrEmpty(playerPrefsField))
			PlayerPrefs.SetString(playerPrefsField, text);
	}
}
