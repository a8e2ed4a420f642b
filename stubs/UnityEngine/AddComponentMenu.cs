// Stand-in for the Unity engine: names a script in the editor's component menu.
namespace UnityEngine
{
	public sealed class AddComponentMenu : System.Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
