// Stand-in for the Unity engine: Input, whose buttons, keys, pointer, touches and typed text the
// host sets (Hold, Release and the fields).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly HashSet<string> down = new HashSet<string>();
		static readonly HashSet<string> up = new HashSet<string>();
		public static List<Touch> touches = new List<Touch>();
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static bool multiTouchEnabled = true;
		public static string inputString = "";
		public static IMECompositionMode imeCompositionMode;
		public static string compositionString = "";
		public static Vector2 compositionCursorPos;

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return up.Contains(buttonName); }
		/// <summary>
		/// Keys and buttons share one set, read by KeyCode name, so holding a button named like a
		/// key makes GetKey true; Unity reads keys apart and throws for a button the Input Manager
		/// lacks.
		/// </summary>
		public static bool GetKey(KeyCode key) { return GetButton(key.ToString()); }
		public static bool GetKeyDown(KeyCode key) { return GetButtonDown(key.ToString()); }
		public static bool GetKeyUp(KeyCode key) { return GetButtonUp(key.ToString()); }

		// A button or key (by its KeyCode name) goes down.
		public static void Hold(string name)
		{
			if (held.Add(name))
			{
				down.Add(name);
			}
		}

		public static void Release(string name)
		{
			if (held.Remove(name))
			{
				up.Add(name);
			}
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			inputString = "";
		}

		internal static void Reset()
		{
			EndFrame();
			held.Clear();
			touches.Clear();
			mousePosition = Vector3.zero;
			acceleration = Vector3.zero;
		}
	}
}
