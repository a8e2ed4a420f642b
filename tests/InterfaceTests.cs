/*
 * Tests of the user interface. They cover panels that close one another, the Exit key, control
 * modes and tilt calibration, typed text fields, a field saved across runs, language switching and
 * the on-screen joystick.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class InterfaceTests : Play
{
	[Fact]
	public void ButtonsOpenOnePanelAtATime()
	{
		Do("press Inventory");
		Assert.True(Get("InventoryPanel").active);
		// An open panel frees the cursor.
		Assert.False(Screen.lockCursor);
		// A second press closes the inventory. Each later button opens its own panel and closes
		// the one before.
		Do("press Inventory", "press Settings");
		Assert.False(Get("InventoryPanel").active);
		Assert.True(Get("SettingsCamera").active);
		Do("press Quests");
		Assert.True(Get("QuestPanel").active);
		Assert.False(Get("SettingsCamera").active);
		Do("press Skill Points");
		Assert.True(Get("StatsPanel").active);
		Assert.False(Get("QuestPanel").active);
		// Holding joystick button 5 in controller mode shows QuickAccess. Releasing it and opening
		// the bed list leaves only the bed list.
		Do("controller on", "hold JoystickButton5");
		Assert.True(Get("QuickAccess").active);
		Do("release JoystickButton5", "send InventoryScript ShowBedList");
		Assert.False(Get("QuickAccess").active);
		Assert.True(Get("BedList").active);
	}

	[Fact]
	public void ExitClosesAPanelOrOpensSettingsButNotWhileDead()
	{
		// Exit first closes the open panel and locks the cursor. With nothing open, it opens
		// settings. After the death panel, neither Exit nor Quests opens anything.
		Do("press Quests", "press Exit");
		Assert.False(Get("QuestPanel").active);
		Assert.True(Screen.lockCursor);
		Do("press Exit");
		Assert.True(Get("SettingsCamera").active);
		Do("send InventoryScript DiePanel", "press Exit", "press Quests");
		Assert.False(Get("SettingsCamera").active);
		Assert.False(Get("QuestPanel").active);
	}

	[Fact]
	public void ControlModesAndTheTiltDot()
	{
		TouchControl control = Get<TouchControl>("Player");
		// Tilt turns TouchLook off, joystick clears tilt, and drag turns TouchLook back on.
		Do("send InventoryScript TiltControl");
		Assert.True(control.tiltRotation);
		Assert.False(Get<TouchLook>("Main Camera").enabled);
		Do("send InventoryScript JoyControl");
		Assert.True(control.joyRotation);
		Assert.False(control.tiltRotation);
		Do("send InventoryScript DragControl");
		Assert.True(Get<TouchLook>("Main Camera").enabled);
		// Calibrating at (400, 300) on the stub's 800 x 600 screen gives (400 / 800, 300 / 600) =
		// (0.5, 0.5). A later 60-pixel move right puts the dot 7.5 to the right.
		Do("mouse 400 300", "send InventoryScript CalibrateTilt", "on ControlPage", "mouse 460 300");
		Assert.Equal(new Vector3(0.5f, 0.5f, 0), control.tilt.calibrate);
		// Assert.Equal on Vector3 goes through the stub's Equals, which accepts a squared distance
		// below 1e-10.
		Assert.Equal(new Vector3(7.5f, 0, 0), Get("TiltDot").transform.localPosition);
	}

	[Fact]
	public void TypingIntoTheNameField()
	{
		UILabel label = Get<UILabel>("NameInput");
		// The escapes are doubled, so the command receives backslash-b and backslash-n. The b
		// removes the last letter and the n ends input, leaving Hell and the field unselected.
		Do("select NameInput", "type Hello\\b\\n");
		Assert.Equal("Hell", label.text);
		Assert.False(Get<KeyboardInput>("NameInput").selected);
		// Erasing all four letters and submitting brings back "Your name".
		Do("select NameInput", "type \\b\\b\\b\\b\\n");
		Assert.Equal("Your name", label.text);
		Get<KeyboardInput>("NameInput").maxChars = 3;
		Get<KeyboardInput>("NameInput").isPassword = true;
		Do("select NameInput");
		Assert.True(label.password);
		// maxChars 3 keeps only abc, and the label shows it as Abc.
		Do("type abcdef\\n");
		Assert.Equal("Abc", label.text);
		// Three backspaces followed by a gives A.
		Do("select NameInput", "type \\b\\b\\ba\\n");
		Assert.Equal("A", label.text);
	}

	[Fact]
	public void TheSavedFieldKeepsItsText()
	{
		// The text comes back when the object is turned on again and after a new Commands on the
		// same folder. Typing then appends to it.
		Do("select PlayerName", "type Bob\\n", "off PlayerName");
		Get<UILabel>("PlayerName").text = "";
		Do("on PlayerName");
		Assert.Equal("Bob", Get<UILabel>("PlayerName").text);
		game = new Commands(folder);
		Assert.Equal("Bob", Get<UILabel>("PlayerName").text);
		Do("select PlayerName", "type !\\n");
		Assert.Equal("Bob!", Get<UILabel>("PlayerName").text);
	}

	[Fact]
	public void SwitchingLanguageRelabels()
	{
		// The UI culture is set to en-US before the switch to N, so this check runs under that
		// culture.
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		Do("off Hand", "on Bow", "send InventoryScript SetLanguage DE", "wait 1");
		Assert.Equal("Pfeil: [00FF00]10", Get<UILabel>("ArrowCount").text);
		Do("send InventoryScript SetLanguage N", "wait 1");
		Assert.Equal("Arrow: [00FF00]10", Get<UILabel>("ArrowCount").text);
	}

	[Fact]
	public void LanguageFallsBackToEnglishAndToTheKey()
	{
		// An unknown language code still finds the English text. A key with no entry comes back as
		// itself.
		Language.SwitchLanguage("XX");
		Assert.Equal("Assign arrows", Language.Get("Assign_Arrows"));
		Assert.Equal("No_Such_Key", Language.Get("No_Such_Key"));
	}

	[Fact]
	public void TheJoystickKnobJumpsUnderTheTouch()
	{
		// A touch at (200, 150) puts the knob at (-2/3, 99.5, 0) in world space and marks the
		// joystick pressed.
		Do("touch Joystick 200 150");
		Vector3 knob = Get("Knob").transform.position;
		Assert.Equal(new Vector3(-2 / 3f, 99.5f, 0), knob);
		Assert.True(Get<UIJoystick>("Joystick").pressed);
	}
}
