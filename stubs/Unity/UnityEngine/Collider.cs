// Stands in for UnityEngine.Collider: a volume whose world-space box is used for triggers, raycasts and overlaps.
namespace UnityEngine
{
	/// <summary>
	/// World bounds enclose a local box's eight transformed corners; a base Collider gives an empty
	/// box at its position.
	/// </summary>
	public class Collider : Component
	{
		private bool mEnabled = true;
		private bool mIsTrigger;

		public bool enabled
		{
			get { return mEnabled; }
			set { mEnabled = value; }
		}

		public bool isTrigger
		{
			get { return mIsTrigger; }
			set { mIsTrigger = value; }
		}

		public Bounds bounds
		{
			get { return WorldBounds(); }
		}

		internal virtual Bounds WorldBounds()
		{
			return new Bounds(transform.position, Vector3.zero);
		}

		internal Bounds BoxBounds(Vector3 center, Vector3 size)
		{
			Vector3 half = size * 0.5f;
			Bounds box = new Bounds(transform.TransformPoint(center - half), Vector3.zero);
			for (int i = 1; i < 8; i++)
			{
				Vector3 corner = new Vector3((i & 1) != 0 ? half.x : -half.x, (i & 2) != 0 ? half.y : -half.y, (i & 4) != 0 ? half.z : -half.z);
				box.Encapsulate(transform.TransformPoint(center + corner));
			}
			return box;
		}
	}
}
