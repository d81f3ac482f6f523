// Stands in for UnityEngine.CharacterController: an upright capsule that Move shifts and stands on the highest solid collider under it within a step, without other collision response.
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
			Vector3 position = transform.position + motion;
			Ray down = new Ray(position + mCenter, Vector3.down);
			float best = Mathf.Infinity;
			foreach (Collider collider in Physics.ActiveColliders(-1))
			{
				float distance;
				if (!collider.isTrigger && !(collider is CharacterController) && collider.bounds.IntersectRay(down, out distance) && distance <= mHeight && distance < best)
				{
					best = distance;
				}
			}
			if (best < Mathf.Infinity)
			{
				position.y += mHeight * 0.5f - best;
			}
			transform.position = position;
			// This stub returns only Below or None, while Unity's Move also reports Sides and
			// Above contacts.
			return best < Mathf.Infinity ? CollisionFlags.Below : CollisionFlags.None;
		}

		internal override Bounds WorldBounds()
		{
			return BoxBounds(mCenter, new Vector3(mRadius * 2f, Mathf.Max(mHeight, mRadius * 2f), mRadius * 2f));
		}
	}
}
