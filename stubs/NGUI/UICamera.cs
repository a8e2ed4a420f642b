// Stand-in for NGUI's UICamera: the touches it tracks, the selected object that receives the typed
// text each frame, and Press, by which the host presses an object as a finger would.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public GameObject pressed;
		public GameObject current;
	}

	public static GameObject fallThrough;
	public static Camera currentCamera;
	public static Vector2 lastTouchPosition;
	public static MouseOrTouch currentTouch;
	public static Dictionary<int, MouseOrTouch> touches = new Dictionary<int, MouseOrTouch>();
	static GameObject selected;

	public static GameObject selectedObject
	{
		get { return selected; }
		set
		{
			GameObject old = selected;
			if (old == value)
			{
				return;
			}
			selected = value;
			if (old != null)
			{
				old.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
			}
			if (value != null)
			{
				value.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public static MouseOrTouch TryGetTouch(int fingerId)
	{
		MouseOrTouch touch;
		touches.TryGetValue(fingerId, out touch);
		return touch;
	}

	void Awake()
	{
		currentCamera = GetComponent<Camera>();
	}

	void Update()
	{
		if (selected != null && Input.inputString.Length > 0)
		{
			selected.SendMessage("OnInput", Input.inputString, SendMessageOptions.DontRequireReceiver);
		}
	}

	public static void Press(GameObject go, Vector2 position)
	{
		lastTouchPosition = position;
		currentTouch = new MouseOrTouch();
		currentTouch.pressed = go;
		currentTouch.current = go;
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
	}
}
