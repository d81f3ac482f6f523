using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	private static AudioManager mInstance;

	private Dictionary<string, AudioSource> mSingleSounds = new Dictionary<string, AudioSource>();

	public static AudioManager GetInstance()
	{
		return mInstance;
	}

	void Awake()
	{
		mInstance = this;
	}

	void OnDestroy()
	{
		if (mInstance == this)
		{
			mInstance = null;
		}
	}

	public void PlaySound(string name)
	{
		Play(name, transform, transform.position, false);
	}

	public void PlaySoundSingle(string name)
	{
		PlaySingle(name, transform, transform.position);
	}

	public void PlaySoundAt(string name, Vector3 position)
	{
		Play(name, null, position, false);
	}

	public void PlaySoundAt(string name, GameObject owner, Vector3 position)
	{
		Play(name, OwnerTransform(owner), position, false);
	}

	public void PlaySoundAt(string name, GameObject owner, Vector3 position, AudioRolloffMode rolloffMode, float maxDistance)
	{
		AudioSource source = Play(name, OwnerTransform(owner), position, false);
		source.rolloffMode = rolloffMode;
		source.maxDistance = maxDistance;
	}

	public void PlaySoundSingleAt(string name, Vector3 position)
	{
		PlaySingle(name, null, position);
	}

	public void PlaySoundSingleAt(string name, GameObject owner, Vector3 position, AudioRolloffMode rolloffMode, float maxDistance)
	{
		AudioSource source = PlaySingle(name, OwnerTransform(owner), position);
		source.rolloffMode = rolloffMode;
		source.maxDistance = maxDistance;
	}

	public void PlaySoundSingleLoop(string name, GameObject owner, Transform at)
	{
		string key = Key(name, owner);
		AudioSource source;
		if (mSingleSounds.TryGetValue(key, out source) && source != null && source.isPlaying)
		{
			return;
		}
		mSingleSounds[key] = Play(name, at, at.position, true);
	}

	public void StopSound(string name, GameObject owner)
	{
		string key = Key(name, owner);
		AudioSource source;
		if (mSingleSounds.TryGetValue(key, out source))
		{
			mSingleSounds.Remove(key);
			if (source != null)
			{
				source.Stop();
				Destroy(source.gameObject);
			}
		}
	}

	private AudioSource PlaySingle(string name, Transform parent, Vector3 position)
	{
		string key = Key(name, parent == null ? null : parent.gameObject);
		AudioSource source;
		if (mSingleSounds.TryGetValue(key, out source) && source != null && source.isPlaying)
		{
			return source;
		}
		source = Play(name, parent, position, false);
		mSingleSounds[key] = source;
		return source;
	}

	private AudioSource Play(string name, Transform parent, Vector3 position, bool loop)
	{
		GameObject soundObject = new GameObject(name.Substring(name.LastIndexOf('/') + 1));
		soundObject.transform.position = position;
		if (parent != null)
		{
			soundObject.transform.parent = parent;
		}
		AudioSource source = soundObject.AddComponent<AudioSource>();
		source.clip = Resources.Load(name, typeof(AudioClip)) as AudioClip;
		source.loop = loop;
		source.Play();
		if (!loop)
		{
			Destroy(soundObject, source.clip.length);
		}
		return source;
	}

	private static Transform OwnerTransform(GameObject owner)
	{
		return owner == null ? null : owner.transform;
	}

	private static string Key(string name, GameObject owner)
	{
		return name + "@" + (owner == null ? 0 : owner.GetInstanceID());
	}
}
