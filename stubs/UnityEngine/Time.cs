// Stand-in for the Unity engine: Time; a frame is 1/60 s of game time.
namespace UnityEngine
{
	public static class Time
	{
		public const float deltaTime = 1f / 60;

		public static float time
		{
			get { return (float)Host.now; }
		}
	}
}
