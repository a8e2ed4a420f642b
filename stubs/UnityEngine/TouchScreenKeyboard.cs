// Stand-in for the Unity engine: the on-screen keyboard; the host types into the last one opened.
namespace UnityEngine
{
	public sealed class TouchScreenKeyboard
	{
		public static TouchScreenKeyboard last;
		public string text;
		public bool done;
		public bool active = true;

		public static TouchScreenKeyboard Open(string text)
		{
			last = new TouchScreenKeyboard();
			last.text = text;
			return last;
		}
	}
}
