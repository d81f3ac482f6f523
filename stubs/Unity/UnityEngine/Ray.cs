// Stands in for UnityEngine.Ray: an origin and a normalized direction.
namespace UnityEngine
{
	public struct Ray
	{
		private Vector3 mOrigin;
		private Vector3 mDirection;

		public Ray(Vector3 origin, Vector3 direction)
		{
			mOrigin = origin;
			mDirection = direction.normalized;
		}

		public Vector3 origin
		{
			get { return mOrigin; }
		}

		public Vector3 direction
		{
			get { return mDirection; }
		}

		public Vector3 GetPoint(float distance)
		{
			return mOrigin + mDirection * distance;
		}
	}
}
