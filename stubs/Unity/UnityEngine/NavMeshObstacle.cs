// Stands in for UnityEngine.NavMeshObstacle: an obstacle for path finding, holding its radius.
namespace UnityEngine
{
	public class NavMeshObstacle : Behaviour
	{
		private float mRadius = 0.5f;

		public float radius
		{
			get { return mRadius; }
			set { mRadius = value; }
		}
	}
}
