// Stand-in for the Unity engine: whether the input method composes text.
namespace UnityEngine
{
	public enum IMECompositionMode
	{
		Auto,
		On,
		Off
	}
}
