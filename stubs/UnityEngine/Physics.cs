// Stand-in for the Unity engine: plain physics over box colliders: raycasts, overlaps, triggers
// and rigidbodies that move by their velocity.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		static readonly HashSet<int> ignoredLayers = new HashSet<int>();
		static HashSet<long> touching = new HashSet<long>();

		internal static void Reset()
		{
			ignoredLayers.Clear();
			touching.Clear();
		}

		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
			ignoredLayers.Add(System.Math.Min(layer1, layer2) * 32 + System.Math.Max(layer1, layer2));
		}

		static List<Collider> Colliders()
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject go in Host.Active())
			{
				foreach (Component c in go.components)
				{
					Collider collider = c as Collider;
					if (collider != null && collider.enabled)
					{
						found.Add(collider);
					}
				}
			}
			return found;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers);
		}

		// The nearest box the ray enters within distance; a box the ray starts in is not hit.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			hitInfo.distance = distance;
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
				{
					continue;
				}
				Vector3 min, max;
				c.GetBounds(out min, out max);
				float near = float.MinValue, far = float.MaxValue;
				int axis = 0;
				for (int i = 0; i < 3; i++)
				{
					float o = ray.origin[i], d = ray.direction[i];
					if (Mathf.Abs(d) < 1e-8f)
					{
						if (o < min[i] || o > max[i])
						{
							far = -1;
						}
						continue;
					}
					float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
					if (t1 > t2)
					{
						float swap = t1;
						t1 = t2;
						t2 = swap;
					}
					if (t1 > near)
					{
						near = t1;
						axis = i;
					}
					far = Mathf.Min(far, t2);
				}
				if (near >= 0 && near <= far && near <= hitInfo.distance)
				{
					hitInfo.collider = c;
					hitInfo.distance = near;
					hitInfo.point = ray.GetPoint(near);
					Vector3 normal = Vector3.zero;
					normal.x = axis == 0 ? -Mathf.Sign(ray.direction.x) : 0;
					normal.y = axis == 1 ? -Mathf.Sign(ray.direction.y) : 0;
					normal.z = axis == 2 ? -Mathf.Sign(ray.direction.z) : 0;
					hitInfo.normal = normal;
				}
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Colliders())
			{
				if (Vector3.Distance(c.ClosestPointOnBounds(position), position) <= radius)
				{
					found.Add(c);
				}
			}
			return found.ToArray();
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 aMin, aMax, bMin, bMax;
			a.GetBounds(out aMin, out aMax);
			b.GetBounds(out bMin, out bMax);
			return aMin.x <= bMax.x && bMin.x <= aMax.x && aMin.y <= bMax.y && bMin.y <= aMax.y && aMin.z <= bMax.z && bMin.z <= aMax.z;
		}

		// Moves the rigidbodies, then sends OnTriggerEnter to both objects of each trigger pair
		// whose boxes began to overlap this frame.
		internal static void Step()
		{
			// Bodies get no gravity and pass through each other and through colliders; Unity
			// applies gravity by default and resolves collisions.
			foreach (GameObject go in Host.Active())
			{
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body != null && !body.isKinematic)
				{
					go.transform.position += body.velocity * Time.deltaTime;
					body.velocity *= Mathf.Clamp01(1 - body.drag * Time.deltaTime);
				}
			}
			List<Collider> colliders = Colliders();
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					int la = a.gameObject.layer, lb = b.gameObject.layer;
					// A trigger pair fires here with no Rigidbody on either object, and only
					// OnTriggerEnter is sent, never Stay or Exit nor any collision message; Unity
					// needs a Rigidbody on one side for trigger messages.
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || ignoredLayers.Contains(System.Math.Min(la, lb) * 32 + System.Math.Max(la, lb)) || !Overlap(a, b))
					{
						continue;
					}
					long pair = (long)a.id << 32 | (uint)b.id;
					now.Add(pair);
					if (!touching.Contains(pair))
					{
						Host.Send(a.gameObject, "OnTriggerEnter", b, true);
						Host.Send(b.gameObject, "OnTriggerEnter", a, true);
					}
				}
			}
			touching = now;
		}
	}
}
