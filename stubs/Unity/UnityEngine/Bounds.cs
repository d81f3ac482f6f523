// Stands in for UnityEngine.Bounds: an axis-aligned box.
namespace UnityEngine
{
	/// <summary>
	/// Axis-aligned box kept as center and half-size; Encapsulate grows it through SetMinMax, and
	/// IntersectRay clips the ray against each axis slab, giving distance zero when the ray starts
	/// inside.
	/// </summary>
	public struct Bounds
	{
		private Vector3 mCenter;
		private Vector3 mExtents;

		public Bounds(Vector3 center, Vector3 size)
		{
			mCenter = center;
			mExtents = size * 0.5f;
		}

		public Vector3 center
		{
			get { return mCenter; }
			set { mCenter = value; }
		}

		public Vector3 size
		{
			get { return mExtents * 2f; }
			set { mExtents = value * 0.5f; }
		}

		public Vector3 extents
		{
			get { return mExtents; }
			set { mExtents = value; }
		}

		public Vector3 min
		{
			get { return mCenter - mExtents; }
		}

		public Vector3 max
		{
			get { return mCenter + mExtents; }
		}

		public void SetMinMax(Vector3 min, Vector3 max)
		{
			mExtents = (max - min) * 0.5f;
			mCenter = min + mExtents;
		}

		public void Encapsulate(Vector3 point)
		{
			SetMinMax(new Vector3(Mathf.Min(min.x, point.x), Mathf.Min(min.y, point.y), Mathf.Min(min.z, point.z)),
				new Vector3(Mathf.Max(max.x, point.x), Mathf.Max(max.y, point.y), Mathf.Max(max.z, point.z)));
		}

		public void Encapsulate(Bounds bounds)
		{
			Encapsulate(bounds.mCenter - bounds.mExtents);
			Encapsulate(bounds.mCenter + bounds.mExtents);
		}

		public bool Contains(Vector3 point)
		{
			Vector3 lo = min;
			Vector3 hi = max;
			return point.x >= lo.x && point.x <= hi.x && point.y >= lo.y && point.y <= hi.y && point.z >= lo.z && point.z <= hi.z;
		}

		public bool Intersects(Bounds bounds)
		{
			Vector3 lo = min;
			Vector3 hi = max;
			Vector3 otherLo = bounds.min;
			Vector3 otherHi = bounds.max;
			return lo.x <= otherHi.x && hi.x >= otherLo.x && lo.y <= otherHi.y && hi.y >= otherLo.y && lo.z <= otherHi.z && hi.z >= otherLo.z;
		}

		public bool IntersectRay(Ray ray, out float distance)
		{
			float tMin = float.NegativeInfinity;
			float tMax = float.PositiveInfinity;
			Vector3 lo = min;
			Vector3 hi = max;
			for (int i = 0; i < 3; i++)
			{
				float origin = ray.origin[i];
				float dir = ray.direction[i];
				if (Mathf.Abs(dir) < 1e-8f)
				{
					if (origin < lo[i] || origin > hi[i])
					{
						distance = 0f;
						return false;
					}
				}
				else
				{
					float t1 = (lo[i] - origin) / dir;
					float t2 = (hi[i] - origin) / dir;
					if (t1 > t2)
					{
						float swap = t1;
						t1 = t2;
						t2 = swap;
					}
					tMin = Mathf.Max(tMin, t1);
					tMax = Mathf.Min(tMax, t2);
					if (tMin > tMax)
					{
						distance = 0f;
						return false;
					}
				}
			}
			if (tMax < 0f)
			{
				distance = 0f;
				return false;
			}
			distance = tMin > 0f ? tMin : 0f;
			return true;
		}
	}
}
