// Stands in for UnityEngine.Physics: raycasts and overlaps against the world-space boxes of active colliders.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (Collider collider in ActiveColliders(layerMask))
			{
				// Each collider is tested only as its world-space axis-aligned bounds box in this
				// stub, so a sphere, capsule or mesh collider is struck at its box and FaceNormal
				// gives a box face as the normal, unlike Unity, which tests the collider's real
				// shape.
				Bounds box = collider.bounds;
				float distance;
				if (box.IntersectRay(ray, out distance) && distance <= maxDistance && (!hit || distance < hitInfo.distance))
				{
					hit = true;
					hitInfo.collider = collider;
					hitInfo.distance = distance;
					hitInfo.point = ray.GetPoint(distance);
					hitInfo.normal = FaceNormal(box, hitInfo.point);
				}
			}
			return hit;
		}

		public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit hitInfo;
			return Raycast(ray, out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit hitInfo;
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider collider in ActiveColliders(layerMask))
			{
				Bounds box = collider.bounds;
				Vector3 lo = box.min;
				Vector3 hi = box.max;
				Vector3 closest = new Vector3(Mathf.Clamp(position.x, lo.x, hi.x), Mathf.Clamp(position.y, lo.y, hi.y), Mathf.Clamp(position.z, lo.z, hi.z));
				if ((closest - position).sqrMagnitude <= radius * radius)
				{
					found.Add(collider);
				}
			}
			return found.ToArray();
		}

		internal static List<Collider> ActiveColliders(int layerMask)
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject go in StandInScene.Objects())
			{
				if ((layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component component in go.mComponents)
				{
					Collider collider = component as Collider;
					if (collider != null && collider.enabled && !collider.mDestroyed)
					{
						found.Add(collider);
					}
				}
			}
			return found;
		}

		private static Vector3 FaceNormal(Bounds box, Vector3 point)
		{
			Vector3 offset = point - box.center;
			Vector3 extents = box.extents;
			Vector3 normal = Vector3.zero;
			float best = -1f;
			for (int i = 0; i < 3; i++)
			{
				float closeness = extents[i] > 0f ? Mathf.Abs(offset[i]) / extents[i] : 1f;
				if (closeness > best)
				{
					best = closeness;
					normal = Vector3.zero;
					normal[i] = offset[i] < 0f ? -1f : 1f;
				}
			}
			return normal;
		}
	}
}
