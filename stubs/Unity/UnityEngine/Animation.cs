// Stands in for UnityEngine.Animation: holds AnimationStates by clip name and which of them play; clips nobody added are made on first use with a length of 1 s.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour, IEnumerable
	{
		private List<AnimationState> mStates = new List<AnimationState>();

		public AnimationClip clip { get; set; }

		public WrapMode wrapMode { get; set; }

		/// <summary>
		/// Unity's indexer gives null for an unknown name, but this one adds a state for it.
		/// </summary>
		public AnimationState this[string name]
		{
			get { return GetState(name); }
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState state in mStates)
				{
					if (state.enabled)
					{
						return true;
					}
				}
				return false;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			mStates.RemoveAll(s => s.name == newName);
			mStates.Add(new AnimationState(clip, newName, wrapMode));
		}

		public IEnumerator GetEnumerator()
		{
			return mStates.GetEnumerator();
		}

		public int GetClipCount()
		{
			return mStates.Count;
		}

		public bool Play()
		{
			if (clip == null)
			{
				return false;
			}
			if (FindState(clip.name) == null)
			{
				AddClip(clip, clip.name);
			}
			return Play(clip.name);
		}

		public bool Play(string animation)
		{
			return Play(animation, PlayMode.StopSameLayer);
		}

		/// <summary>
		/// The mode is ignored here, so all other states stop, and an unknown name is added and
		/// played, where Unity returns false.
		/// </summary>
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState target = GetState(animation);
			foreach (AnimationState state in mStates)
			{
				if (state != target)
				{
					state.Stop();
				}
			}
			target.Start();
			return true;
		}

		public void CrossFade(string animation)
		{
			Play(animation, PlayMode.StopSameLayer);
		}

		/// <summary>
		/// Unlike Unity, nothing fades here: the clip starts at once.
		/// </summary>
		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation, PlayMode.StopSameLayer);
		}

		public void CrossFade(string animation, float fadeLength, PlayMode mode)
		{
			Play(animation, mode);
		}

		public void Stop()
		{
			foreach (AnimationState state in mStates)
			{
				state.Stop();
			}
		}

		public void Stop(string name)
		{
			AnimationState state = FindState(name);
			if (state != null)
			{
				state.Stop();
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = FindState(name);
			return state != null && state.enabled;
		}

		private AnimationState FindState(string name)
		{
			foreach (AnimationState state in mStates)
			{
				if (state.name == name)
				{
					return state;
				}
			}
			return null;
		}

		private AnimationState GetState(string name)
		{
			AnimationState found = FindState(name);
			if (found != null)
			{
				return found;
			}
			AnimationClip made = new AnimationClip();
			made.name = name;
			AnimationState added = new AnimationState(made, name, wrapMode);
			mStates.Add(added);
			return added;
		}
	}
}
