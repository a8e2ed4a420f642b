using Syravia.MathLib;
using Syravia.Terrain.chunk;
using UnityEngine;

/// Holds the block world and answers solid-block questions about it.
public class TerrainLoader : MonoBehaviour
{
	public static bool Exploring;
	public IWorld world;

	void Awake()
	{
		world = new World(new WorldPersistence(Application.persistentDataPath));
	}

	public bool IsSolid(Vector3 point)
	{
		return world.GetBlock(new Vector3i(Mathf.FloorToInt(point.x), Mathf.FloorToInt(point.y), Mathf.FloorToInt(point.z))).solid;
	}

	/// True where a solid block lies on the segment, sampled every 0.1 unit up to (not including) to.
	public bool RayCastForSolid(Vector3 from, Vector3 to)
	{
		Vector3 direction = (to - from).normalized;
		float length = Vector3.Distance(from, to);
		for (float distance = 0; distance < length; distance += 0.1f)
		{
			if (IsSolid(from + direction * distance))
			{
				return true;
			}
		}
		return false;
	}

	public void Save()
	{
		((World)world).Save();
	}
}
