// Stands in for UnityEngine.AudioClip: a sound with a length in seconds; no samples.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		internal float mLength = 1f;

		public float length
		{
			get { return mLength; }
		}
	}
}
