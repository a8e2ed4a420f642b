using UnityEngine;

/// A creature's attack on its target, once per attack interval while in reach.
public class BehaviourController : MonoBehaviour
{
	public Transform target;
	public float attackDamage = 10;
	public float attackDistance = 2;
	public float attackInterval = 1;

	float nextAttack;

	void Update()
	{
		if (target == null || Time.time < nextAttack)
		{
			return;
		}
		if (Vector3.Distance(transform.position, target.position) <= attackDistance)
		{
			target.GetComponent<Health>().Attacked(-attackDamage, true);
			nextAttack = Time.time + attackInterval;
		}
	}
}
