// Stands in for the plugin bridge to the running Android activity.
using UnityEngine;

public class CurrentActivity
{
	static CurrentActivity mInstance;

	AndroidJavaObject mJavaObject = new AndroidJavaObject("com.unity3d.player.UnityPlayer");

	public static CurrentActivity getInstance()
	{
		if (mInstance == null)
		{
			mInstance = new CurrentActivity();
		}
		return mInstance;
	}

	public AndroidJavaObject JavaObject
	{
		get { return mJavaObject; }
	}
}
