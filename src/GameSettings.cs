/*
 * Switches movement between joystick and cross buttons; SetMove sets the TouchControl flag and
 * activates exactly one of the two control objects, so they stay in step.
 */
using UnityEngine;

/// Game options; switches between joystick and cross-button movement.
public class GameSettings : MonoBehaviour
{
	public bool enableSound = true;
	public static bool SplitTouchControls;
	public TouchControl control;
	public GameObject joystick;
	public GameObject crossButtons;

	public void JoyMove()
	{
		SetMove(true);
	}

	public void CrossMove()
	{
		SetMove(false);
	}

	void SetMove(bool joy)
	{
		control.joyMove = joy;
		joystick.SetActiveRecursively(joy);
		crossButtons.SetActiveRecursively(!joy);
	}
}
