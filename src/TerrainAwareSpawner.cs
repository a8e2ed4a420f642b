/*
 * Saves the player's position to the current character's prefs. Respawn returns there, or to the
 * starting position if nothing was saved, sets the height onto the block surface and zeroes the
 * motor's velocity.
 */
using UnityEngine;

/// Keeps the player's last position and puts the player back there, on the ground.
public class TerrainAwareSpawner : MonoBehaviour
{
	Vector3 startPosition;
	TerrainLoader terrain;

	void Start()
	{
		startPosition = transform.position;
		terrain = GameObject.FindWithTag("Terrain").GetComponent<TerrainLoader>();
	}

	public void SaveLastPos()
	{
		CharPrefs prefs = CharPrefs.Current();
		prefs.SetFloat("Last Pos X", transform.position.x);
		prefs.SetFloat("Last Pos Y", transform.position.y);
		prefs.SetFloat("Last Pos Z", transform.position.z);
	}

	public void Respawn()
	{
		CharPrefs prefs = CharPrefs.Current();
		Vector3 pos = new Vector3(prefs.GetFloat("Last Pos X", startPosition.x), prefs.GetFloat("Last Pos Y", startPosition.y), prefs.GetFloat("Last Pos Z", startPosition.z));
		int y = Mathf.FloorToInt(pos.y);
		// Rises while the cell at y is solid, then falls while the cell below is air, ending on
		// the first air cell above ground; from y 3.7 in a solid cell 3 with air above, y becomes
		// 4.
		while (terrain.IsSolid(new Vector3(pos.x, y + 0.5f, pos.z)))
		{
			y++;
		}
		while (!terrain.IsSolid(new Vector3(pos.x, y - 0.5f, pos.z)))
		{
			y--;
		}
		pos.y = y;
		transform.position = pos;
		CharacterMotor motor = GetComponent<CharacterMotor>();
		if (motor != null)
		{
			motor.movement.velocity = Vector3.zero;
		}
	}
}
