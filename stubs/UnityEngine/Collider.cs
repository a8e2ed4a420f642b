// Stand-in for the Unity engine: Collider, here always an axis-aligned box.
namespace UnityEngine
{
	public abstract class Collider : Component
	{
		/// <summary>
		/// A plain field here; in Unity, disabling a collider stops it colliding.
		/// </summary>
		public bool enabled = true;
		public bool isTrigger;

		internal abstract void GetBounds(out Vector3 min, out Vector3 max);

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = t.GetComponent<Rigidbody>();
					if (body != null)
					{
						return body;
					}
				}
				return null;
			}
		}

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			Vector3 min, max;
			GetBounds(out min, out max);
			return new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
		}
	}
}
