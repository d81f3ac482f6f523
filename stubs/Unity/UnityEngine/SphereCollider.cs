// Stands in for UnityEngine.SphereCollider: a sphere given by its center and radius in local space.
namespace UnityEngine
{
	public class SphereCollider : Collider
	{
		private Vector3 mCenter = Vector3.zero;
		private float mRadius = 0.5f;

		public Vector3 center
		{
			get { return mCenter; }
			set { mCenter = value; }
		}

		public float radius
		{
			get { return mRadius; }
			set { mRadius = value; }
		}

		internal override Bounds WorldBounds()
		{
			Vector3 scale = transform.lossyScale;
			float worldRadius = mRadius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Max(Mathf.Abs(scale.y), Mathf.Abs(scale.z)));
			return new Bounds(transform.TransformPoint(mCenter), Vector3.one * (worldRadius * 2f));
		}
	}
}
