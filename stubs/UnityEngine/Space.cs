// Stand-in for the Unity engine: world or local axes.
namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}
}
