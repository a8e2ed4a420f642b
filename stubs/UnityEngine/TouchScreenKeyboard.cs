// Stand-in for the Unity engine: the on-screen keyboard, whose text and done the host sets.
namespace UnityEngine
{
	public sealed class TouchScreenKeyboard
	{
		public string text;
		public bool done;
		public bool active = true;

		public static TouchScreenKeyboard Open(string text)
		{
			TouchScreenKeyboard keyboard = new TouchScreenKeyboard();
			keyboard.text = text;
			return keyboard;
		}
	}
}
