// Stand-in for the Unity engine: Screen.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
		public static bool lockCursor;
	}
}
