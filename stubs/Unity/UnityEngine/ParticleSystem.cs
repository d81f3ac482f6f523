// Stands in for UnityEngine.ParticleSystem: holds whether it plays; no particles exist.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		private bool mPlaying = true;

		public bool isPlaying
		{
			get { return mPlaying; }
		}

		public void Play()
		{
			mPlaying = true;
		}

		public void Stop()
		{
			mPlaying = false;
		}

		public void Clear()
		{
		}
	}
}
