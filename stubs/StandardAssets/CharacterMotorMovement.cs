// Stand-in for Standard Assets' CharacterMotor movement settings.
using UnityEngine;

[System.Serializable]
public class CharacterMotorMovement
{
	public Vector3 velocity;
	public float gravity = 20;
	public float maxFallSpeed = 60;
}
