// Stands in for UnityEngine.CharacterController: an upright capsule that Move shifts without collision response.
namespace UnityEngine
{
	public class CharacterController : Collider
	{
		private Vector3 mCenter = Vector3.zero;
		private float mRadius = 0.5f;
		private float mHeight = 2f;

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

		public float height
		{
			get { return mHeight; }
			set { mHeight = value; }
		}

		public CollisionFlags Move(Vector3 motion)
		{
			transform.position += motion;
			return CollisionFlags.None;
		}

		internal override Bounds WorldBounds()
		{
			return BoxBounds(mCenter, new Vector3(mRadius * 2f, Mathf.Max(mHeight, mRadius * 2f), mRadius * 2f));
		}
	}
}
