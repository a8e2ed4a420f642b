using UnityEngine;

/// The player's touch control modes.
public class TouchControl : MonoBehaviour
{
	public bool tiltRotation;
	public bool joyRotation;
	public bool joyMove;
	public TouchTilt tilt = new TouchTilt();
}
