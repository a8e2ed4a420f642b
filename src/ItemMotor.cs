using UnityEngine;

/// Moves a thrown item under gravity until it enters a solid block.
public class ItemMotor : MonoBehaviour
{
	public Vector3 velocity;
	public bool grounded;
	public float gravity = 10;

	TerrainLoader terrain;

	void Start()
	{
		terrain = GameObject.FindWithTag("Terrain").GetComponent<TerrainLoader>();
	}

	void Update()
	{
		if (grounded)
		{
			return;
		}
		velocity.y -= gravity * Time.deltaTime;
		transform.position += velocity * Time.deltaTime;
		if (terrain.IsSolid(transform.position))
		{
			grounded = true;
			velocity = Vector3.zero;
		}
	}
}
