// Stand-in for the Unity engine: a sound asset (it holds no sound).
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
	}
}
