// Stand-in for the Unity engine: the handheld device; it counts the vibrations asked for.
namespace UnityEngine
{
	public static class Handheld
	{
		public static int vibrations;

		public static void Vibrate()
		{
			vibrations++;
		}
	}
}
