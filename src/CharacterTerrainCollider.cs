/*
 * Snaps the object's feet onto the top of a solid block found just below them, but only while the
 * motor is not rising. It then zeroes vertical speed and marks the motor grounded; otherwise it
 * marks it airborne.
 */
using UnityEngine;

namespace Blocksters.Terrain.collider
{
	/// Keeps the character motor standing on solid blocks and reports each landing.
	public class CharacterTerrainCollider : MonoBehaviour
	{
		public CharacterMotor motor;

		TerrainLoader terrain;

		void Start()
		{
			terrain = GameObject.FindWithTag("Terrain").GetComponent<TerrainLoader>();
		}

		void Update()
		{
			Vector3 feet = transform.position;
			Vector3 below = new Vector3(feet.x, feet.y - 0.05f, feet.z);
			if (terrain.IsSolid(below) && motor.movement.velocity.y <= 0)
			{
				// Feet at 3.02 probe 2.97, which floors to 2, so they land at 3, the block's top.
				// OnTerrainColliderHit is sent only on the frame of landing.
				feet.y = Mathf.FloorToInt(below.y) + 1;
				if (!motor.grounded)
				{
					SendMessage("OnTerrainColliderHit", new TerrainColliderHit(feet));
				}
				transform.position = feet;
				Vector3 velocity = motor.movement.velocity;
				velocity.y = 0;
				motor.movement.velocity = velocity;
				motor.grounded = true;
			}
			else
			{
				motor.grounded = false;
			}
		}
	}
}
