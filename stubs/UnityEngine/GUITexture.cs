// Stand-in for the Unity engine: a texture drawn over the screen in a colour (nothing is drawn).
namespace UnityEngine
{
	public sealed class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.white;
	}
}
