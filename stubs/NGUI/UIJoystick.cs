// Stand-in for NGUI's joystick: it keeps whether it is pressed.
using UnityEngine;

public class UIJoystick : MonoBehaviour
{
	public bool pressed;

	public void OnPress(bool isPressed)
	{
		pressed = isPressed;
	}
}
