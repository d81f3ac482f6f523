// Stands in for UnityEngine.AnimationState: one clip's playback state; its time follows Time.time while it plays, worked out when read.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Advances time from Time.time whenever enabled, time or speed is touched; past either end,
	/// wrap modes other than Loop, PingPong and ClampForever stop the state and zero its time.
	/// </summary>
	[Serializable]
	public sealed class AnimationState
	{
		private bool mEnabled;
		private float mTime;
		private float mSpeed = 1f;
		private float mStamp;

		internal AnimationState(AnimationClip clip, string name, WrapMode wrapMode)
		{
			this.clip = clip;
			this.name = name;
			this.wrapMode = wrapMode;
		}

		public AnimationClip clip { get; private set; }

		public string name { get; set; }

		public WrapMode wrapMode { get; set; }

		public float weight { get; set; }

		public float length
		{
			get { return clip.length; }
		}

		public bool enabled
		{
			get
			{
				Advance();
				return mEnabled;
			}
			set
			{
				Advance();
				mEnabled = value;
			}
		}

		public float speed
		{
			get { return mSpeed; }
			set
			{
				Advance();
				mSpeed = value;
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

		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}

		internal void Start()
		{
			if (!enabled)
			{
				mTime = 0f;
				mEnabled = true;
			}
			weight = 1f;
		}

		internal void Stop()
		{
			Advance();
			mEnabled = false;
			mTime = 0f;
			weight = 0f;
		}

		private void Advance()
		{
			float now = Time.time;
			if (mEnabled)
			{
				mTime += (now - mStamp) * mSpeed;
				if (wrapMode == WrapMode.ClampForever)
				{
					mTime = Mathf.Clamp(mTime, 0f, length);
				}
				else if (wrapMode != WrapMode.Loop && wrapMode != WrapMode.PingPong && (mTime > length || mTime < 0f))
				{
					mEnabled = false;
					mTime = 0f;
					weight = 0f;
				}
			}
			mStamp = now;
		}
	}
}
