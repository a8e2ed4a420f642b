// Stand-in for the Unity engine: the keys the scripts read.
namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		JoystickButton0,
		JoystickButton1,
		JoystickButton2,
		JoystickButton3,
		JoystickButton4,
		JoystickButton5,
		JoystickButton6,
		JoystickButton7
	}
}
