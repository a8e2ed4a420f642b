using UnityEngine;

namespace Blocksters.Terrain.collider
{
	/// Where a character touched the terrain.
	public class TerrainColliderHit
	{
		public Vector3 point;

		public TerrainColliderHit(Vector3 point)
		{
			this.point = point;
		}
	}
}
