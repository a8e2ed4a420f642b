// Stand-in for the Unity engine: a level that loads over a few frames.
namespace UnityEngine
{
	public sealed class AsyncOperation
	{
		internal string level;
		public float progress;
		public bool isDone;
	}
}
