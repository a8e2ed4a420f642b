// Stand-in for the Unity engine: a coroutine waits until this frame's updates are done.
namespace UnityEngine
{
	public sealed class WaitForEndOfFrame
	{
	}
}
