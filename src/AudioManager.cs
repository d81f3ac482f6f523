using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	private static AudioManager mInstance;

	private AudioSource mSource;
	private Dictionary<string, AudioSource> mSingleSounds = new Dictionary<string, AudioSource>();

	public static AudioManager GetInstance()
	{
		return mInstance;
	}

	void Awake()
	{
		mInstance = this;
		mSource = gameObject.AddComponent<AudioSource>();
	}

	void OnDestroy()
	{
		// Clearing only when still this keeps an older manager's destruction from unsetting a
		// newer one.
		if (mInstance == this)
		{
			mInstance = null;
		}
	}

	public void PlaySound(string name)
	{
		mSource.PlayOneShot(Clip(name));
	}

	public void PlaySoundSingle(string name)
	{
		AudioSource source;
		if (!mSingleSounds.TryGetValue(name, out source))
		{
			source = gameObject.AddComponent<AudioSource>();
			source.clip = Clip(name);
			mSingleSounds[name] = source;
		}
		// A call while the sound is still playing does not restart it. The source is kept and
		// reused per name.
		if (!source.isPlaying)
		{
			source.Play();
		}
	}

	public void PlaySoundAt(string name, Vector3 position)
	{
		PlayAt(name, null, position, false);
	}

	public void PlaySoundAt(string name, GameObject owner, Vector3 position)
	{
		PlayAt(name, owner, position, false);
	}

	public void PlaySoundAt(string name, GameObject owner, Vector3 position, AudioRolloffMode rolloffMode, float maxDistance)
	{
		AudioSource source = PlayAt(name, owner, position, false);
		source.rolloffMode = rolloffMode;
		source.maxDistance = maxDistance;
	}

	public void PlaySoundSingleAt(string name, Vector3 position)
	{
		PlaySingleAt(name, null, position, false);
	}

	public void PlaySoundSingleAt(string name, GameObject owner, Vector3 position, AudioRolloffMode rolloffMode, float maxDistance)
	{
		AudioSource source = PlaySingleAt(name, owner, position, false);
		source.rolloffMode = rolloffMode;
		source.maxDistance = maxDistance;
	}

	public void PlaySoundSingleLoop(string name, GameObject owner, Transform at)
	{
		// Parenting makes the loop follow `at`. The loop lasts until StopSound with the same name
		// and owner.
		PlaySingleAt(name, owner, at.position, true).transform.parent = at;
	}

	public void StopSound(string name, GameObject owner)
	{
		string key = Key(name, owner);
		AudioSource source;
		if (mSingleSounds.TryGetValue(key, out source))
		{
			mSingleSounds.Remove(key);
			// A non-looping source destroys itself after its clip, so the stored entry can be an
			// already destroyed object.
			if (source != null)
			{
				Destroy(source.gameObject);
			}
		}
	}

	private AudioSource PlaySingleAt(string name, GameObject owner, Vector3 position, bool loop)
	{
		string key = Key(name, owner);
		AudioSource source;
		// A new source is made when none is stored, when the stored one was destroyed, or when it
		// has stopped. Otherwise the playing one is returned, and callers' rolloff settings
		// reapply to it.
		if (!mSingleSounds.TryGetValue(key, out source) || source == null || !source.isPlaying)
		{
			source = PlayAt(name, owner, position, loop);
			mSingleSounds[key] = source;
		}
		return source;
	}

	// A sound at a place plays from an object of its own there, removed when the sound ends.
	private AudioSource PlayAt(string name, GameObject owner, Vector3 position, bool loop)
	{
		// The object is named after the last path segment: "Audio/Shot" gives "Shot". Without a
		// slash, LastIndexOf gives -1, so the whole name is used.
		GameObject soundObject = new GameObject(name.Substring(name.LastIndexOf('/') + 1));
		soundObject.transform.position = position;
		if (owner != null)
		{
			// Parented to the owner, the sound moves with it and is destroyed with it.
			soundObject.transform.parent = owner.transform;
		}
		AudioSource source = soundObject.AddComponent<AudioSource>();
		source.clip = Clip(name);
		source.loop = loop;
		source.Play();
		if (!loop)
		{
			// Only non-looping sounds are removed after their clip length. Loops stay until
			// stopped or until their owner goes.
			Destroy(soundObject, source.clip.length);
		}
		return source;
	}

	private static AudioClip Clip(string name)
	{
		return Resources.Load(name, typeof(AudioClip)) as AudioClip;
	}

	private static string Key(string name, GameObject owner)
	{
		// The key is e.g. "Shot@0" with no owner. Since the owner's instance ID is part of the
		// key, the same sound on two owners plays separately.
		return name + "@" + (owner == null ? 0 : owner.GetInstanceID());
	}
}
