// Stand-in for the MOGA controller SDK: its buttons read the stand-in Input's keys.
using UnityEngine;

public static class MogaInput
{
	public static bool GetKey(KeyCode key) { return Input.GetKey(key); }
	public static bool GetKeyDown(KeyCode key) { return Input.GetKeyDown(key); }
	public static bool GetKeyUp(KeyCode key) { return Input.GetKeyUp(key); }
}
