/*
 * Lists block kinds; Block treats only None as not solid.
 */
namespace Syravia.Terrain.chunk
{
	public enum BlockTypes
	{
		None,
		Stone,
		Dirt,
		Grass
	}
}
