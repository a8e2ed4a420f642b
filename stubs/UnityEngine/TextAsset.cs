// Stand-in for the Unity engine: a text file among the resources.
namespace UnityEngine
{
	public sealed class TextAsset : Object
	{
		public string text;
	}
}
