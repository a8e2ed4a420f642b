/*
 * A creature's health starts at its maximum on Awake; each adjustment is clamped to 0..maxHealth,
 * and reaching 0 destroys the game object.
 */
using UnityEngine;

/// A creature's health; it dies at zero.
public class Health : MonoBehaviour
{
	public float maxHealth = 100;
	public float curHealth;
	public bool angry;

	void Awake()
	{
		curHealth = maxHealth;
	}

	public void Attacked(float adj, bool mob)
	{
		angry = true;
		AddjustCurrentHealth(adj);
	}

	public void AddjustCurrentHealth(float adj)
	{
		curHealth = Mathf.Clamp(curHealth + adj, 0, maxHealth);
		if (curHealth == 0)
		{
			Destroy(gameObject);
		}
	}
}
