// Stand-in for the Unity engine: what Physics.Raycast hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
		public float distance;

		public Transform transform
		{
			get { return collider.transform; }
		}
	}
}
