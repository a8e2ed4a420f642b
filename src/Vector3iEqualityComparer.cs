/*
 * Positions are equal when all three coordinates match; the hash XORs each coordinate times a
 * fixed multiplier, and the products wrap on overflow.
 */
using System.Collections.Generic;

namespace Syravia.MathLib
{
	public class Vector3iEqualityComparer : IEqualityComparer<Vector3i>
	{
		public bool Equals(Vector3i a, Vector3i b)
		{
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}

		public int GetHashCode(Vector3i v)
		{
			return (v.x * 73856093) ^ (v.y * 19349663) ^ (v.z * 83492791);
		}
	}
}
