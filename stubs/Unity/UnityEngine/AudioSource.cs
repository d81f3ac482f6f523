// Stands in for UnityEngine.AudioSource: holds what would be playing and for how long, following Time.time; nothing is heard.
namespace UnityEngine
{
	/// <summary>
	/// Tracks play time from Time.time times pitch, looping or stopping at the clip end;
	/// PlayOneShot does nothing here, whereas Unity plays the clip once alongside.
	/// </summary>
	public class AudioSource : Behaviour
	{
		private bool mPlaying;
		private float mTime;
		private float mStamp;

		public AudioClip clip { get; set; }

		public float volume { get; set; } = 1f;

		public float pitch { get; set; } = 1f;

		public bool loop { get; set; }

		public bool mute { get; set; }

		public bool playOnAwake { get; set; } = true;

		public AudioRolloffMode rolloffMode { get; set; }

		public float minDistance { get; set; } = 1f;

		public float maxDistance { get; set; } = 500f;

		public bool isPlaying
		{
			get
			{
				Advance();
				return mPlaying;
			}
		}

		public float time
		{
			get
			{
				Advance();
				return mTime;
			}
			set
			{
				Advance();
				mTime = value;
			}
		}

		public void Play()
		{
			Advance();
			mTime = 0f;
			mPlaying = clip != null;
		}

		public void Stop()
		{
			Advance();
			mPlaying = false;
			mTime = 0f;
		}

		public void Pause()
		{
			Advance();
			mPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}

		private void Advance()
		{
			float now = Time.time;
			if (mPlaying)
			{
				mTime += (now - mStamp) * pitch;
				if (mTime >= clip.length)
				{
					if (loop)
					{
						mTime %= clip.length;
					}
					else
					{
						mPlaying = false;
						mTime = 0f;
					}
				}
			}
			mStamp = now;
		}
	}
}
