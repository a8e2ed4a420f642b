/*
 * A flat world: a block with no stored change is stone below y 0 and air from 0 up, and changes
 * loaded from persistence override that. Modify overwrites the changes position by position, and
 * Save writes the whole change map back.
 */
using System.Collections.Generic;
using Syravia.MathLib;

namespace Syravia.Terrain.chunk
{
	/// Flat ground: stone below y = 0, air above, plus the modified blocks.
	public class World : IWorld
	{
		static readonly Block Stone = new Block(BlockTypes.Stone);
		static readonly Block Air = new Block(BlockTypes.None);

		WorldPersistence store;
		Dictionary<Vector3i, Block> modified;

		public World(WorldPersistence persistence)
		{
			store = persistence;
			// The loaded map uses Vector3iEqualityComparer, so positions match by value.
			modified = persistence.LoadBlocks();
		}

		public WorldPersistence persistence
		{
			get { return store; }
		}

		public void Modify(Dictionary<Vector3i, Block> blocks)
		{
			foreach (KeyValuePair<Vector3i, Block> pair in blocks)
			{
				modified[pair.Key] = pair.Value;
			}
		}

		public Block GetBlock(Vector3i pos)
		{
			Block block;
			if (modified.TryGetValue(pos, out block))
			{
				return block;
			}
			return pos.y < 0 ? Stone : Air;
		}

		public void Save()
		{
			store.SaveBlocks(modified);
		}
	}
}
