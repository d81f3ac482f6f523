// Stands in for UnityEngine.BoxCollider: a box given by its center and size in local space.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		private Vector3 mCenter = Vector3.zero;
		private Vector3 mSize = Vector3.one;

		public Vector3 center
		{
			get { return mCenter; }
			set { mCenter = value; }
		}

		public Vector3 size
		{
			get { return mSize; }
			set { mSize = value; }
		}

		internal override Bounds WorldBounds()
		{
			return BoxBounds(mCenter, mSize);
		}
	}
}
