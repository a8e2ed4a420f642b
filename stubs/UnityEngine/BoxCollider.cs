// Stand-in for the Unity engine: BoxCollider, a box scaled by its transform (rotation is ignored).
namespace UnityEngine
{
	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void GetBounds(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 half = new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) / 2;
			Vector3 c = transform.TransformPoint(center);
			min = c - half;
			max = c + half;
		}
	}
}
