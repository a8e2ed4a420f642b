// Stand-in for the Unity engine: a running coroutine and what it waits for.
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;
		internal bool endOfFrame;
		internal int frame;
		internal double resumeAt;
	}
}
