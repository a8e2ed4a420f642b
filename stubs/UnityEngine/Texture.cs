// Stand-in for the Unity engine: a texture asset.
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
