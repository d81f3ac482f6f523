// Stands in for UnityEngine.AnimationClip: a clip with a length in seconds; no curves.
namespace UnityEngine
{
	public class AnimationClip : Object
	{
		internal float mLength = 1f;

		public float length
		{
			get { return mLength; }
		}
	}
}
