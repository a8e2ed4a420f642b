// Stand-in for the Unity engine: Rigidbody, moved by its velocity; drag slows it.
namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1;
		public float drag;
		public Vector3 velocity;

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			velocity += force * (Time.deltaTime / mass);
		}
	}
}
