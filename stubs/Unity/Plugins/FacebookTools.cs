// Stands in for the Facebook helper (sign-in and profile pictures); no social service here, so nothing is fetched.
using System;
using System.Collections;
using UnityEngine;

public class FacebookTools
{
	static FacebookTools mInstance = new FacebookTools();

	public static FacebookTools instance
	{
		get { return mInstance; }
	}

	public static void Init()
	{
		Debug.Log("Facebook: not available.");
	}

	public IEnumerator fetchImageAtUrl(string url, Action<Texture2D> callback)
	{
		yield break;
	}
}
