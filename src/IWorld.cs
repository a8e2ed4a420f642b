/*
 * Block world contract: read one block, apply a batch of changes, reach storage.
 */
using System.Collections.Generic;
using Syravia.MathLib;

namespace Syravia.Terrain.chunk
{
	public interface IWorld
	{
		void Modify(Dictionary<Vector3i, Block> blocks);
		Block GetBlock(Vector3i pos);
		WorldPersistence persistence { get; }
	}
}
