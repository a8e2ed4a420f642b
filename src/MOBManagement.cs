/*
 * Returns the transform of the Animal-tagged object nearest the position, or null if there are
 * none; squared distances sort the same as distances, and on a tie the first one found is kept.
 */
using UnityEngine;

/// Finds creatures around a position.
public class MOBManagement : MonoBehaviour
{
	public Transform closestAnimalMob(Vector3 position)
	{
		Transform closest = null;
		float closestDistance = float.MaxValue;
		foreach (GameObject animal in GameObject.FindGameObjectsWithTag("Animal"))
		{
			float distance = (animal.transform.position - position).sqrMagnitude;
			if (distance < closestDistance)
			{
				closestDistance = distance;
				closest = animal.transform;
			}
		}
		return closest;
	}
}
