/*
 * Drives a fired arrow. While ItemMotor reports it airborne, it turns to face its velocity; once
 * grounded, it stops for good. Until it lands, entering the trigger of an object tagged Enemy,
 * NPC, Animal or Pet damages that object, spawns the hit effect and destroys the arrow.
 */
using UnityEngine;

/// A regular arrow: flies along its velocity, sticks in the ground, hurts the creature it hits.
public class Arrow : MonoBehaviour
{
	public float damage;
	public GameObject hitEffect;

	protected ItemMotor motor;
	protected bool touchedGround;
	protected GameSettings settings;
	protected SkillsModifier skills;

	private void Awake()
	{
		motor = GetComponent<ItemMotor>();
		settings = GameObject.Find("InventoryScript").GetComponent<GameSettings>();
		skills = GameObject.FindWithTag("Tools").GetComponent<SkillsModifier>();
	}

	protected virtual void Update()
	{
		if (touchedGround)
		{
			return;
		}
		if (motor.grounded)
		{
			touchedGround = true;
		}
		else
		{
			transform.rotation = Quaternion.LookRotation(motor.velocity);
		}
	}

	protected virtual void OnTriggerEnter(Collider other)
	{
		GameObject hitObject = other.gameObject;
		if (!touchedGround && (hitObject.CompareTag("Enemy") || hitObject.CompareTag("NPC") || hitObject.CompareTag("Animal") || hitObject.CompareTag("Pet")))
		{
			// The damage is negated with the bow skill added: 10 + 2 gives Attacked(-12, true).
			hitObject.GetComponent<Health>().Attacked(-(damage + skills.bowDamage), true);
			Instantiate(hitEffect, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
