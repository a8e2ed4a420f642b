// Stand-in for Standard Assets' CharacterMotor: gravity pulls it down while it is not grounded, it
// jumps when grounded and told to, and it moves its transform by its velocity.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public bool inputJump;
	public bool grounded = true;
	public float jumpSpeed = 8;
	public CharacterMotorMovement movement = new CharacterMotorMovement();

	void FixedUpdate()
	{
		if (grounded && inputJump)
		{
			movement.velocity.y = jumpSpeed;
			grounded = false;
		}
		if (!grounded)
		{
			movement.velocity.y = Mathf.Max(movement.velocity.y - movement.gravity * Time.deltaTime, -movement.maxFallSpeed);
		}
		transform.position += movement.velocity * Time.deltaTime;
	}
}
