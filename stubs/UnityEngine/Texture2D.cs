// Stand-in for the Unity engine: a texture of pixels.
namespace UnityEngine
{
	public sealed class Texture2D : Texture
	{
		readonly Color[] pixels;
		readonly int width;

		public Texture2D(int width, int height)
		{
			this.width = width;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color)
		{
			pixels[y * width + x] = color;
		}

		public void Apply()
		{
		}
	}
}
