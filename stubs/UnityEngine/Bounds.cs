// Stand-in for UnityEngine.Bounds: an axis-aligned box with Unity's ray test.
namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center;
		public Vector3 extents;

		public Bounds(Vector3 pCenter, Vector3 pSize) { center = pCenter; extents = pSize * 0.5f; }

		public Vector3 size { get { return extents * 2f; } }

		public bool IntersectRay(Ray ray)
		{
			float distance;
			return IntersectRay(ray, out distance);
		}

		public bool IntersectRay(Ray ray, out float distance)
		{
			float near, far;
			bool hit = Slabs(ray.origin - center, ray.direction, extents, out near, out far) && far >= 0f;
			distance = hit ? near : 0f;
			return hit;
		}

		// Slab test of the line p + t * d against the box of half size pHalf at the origin.
		internal static bool Slabs(Vector3 p, Vector3 d, Vector3 pHalf, out float near, out float far)
		{
			near = float.NegativeInfinity;
			far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float pi = i == 0 ? p.x : i == 1 ? p.y : p.z;
				float di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				float hi = i == 0 ? pHalf.x : i == 1 ? pHalf.y : pHalf.z;
				if (Mathf.Abs(di) < 1e-12f)
				{
					if (pi < -hi || pi > hi)
					{
						return false;
					}
					continue;
				}
				float t1 = (-hi - pi) / di, t2 = (hi - pi) / di;
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			return near <= far;
		}
	}
}
