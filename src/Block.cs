/*
 * Holds a block's type; only None makes it not solid.
 */
namespace Syravia.Terrain.chunk
{
	public class Block
	{
		public BlockTypes type;

		public Block(BlockTypes type)
		{
			this.type = type;
		}

		public bool solid
		{
			get { return type != BlockTypes.None; }
		}
	}
}
