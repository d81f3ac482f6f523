using UnityEngine;

public class AdsScript : MonoBehaviour
{
	public static AdsScript mInstance;

	void Awake()
	{
		// mInstance holds whichever instance woke most recently.
		mInstance = this;
	}

	void OnDestroy()
	{
		mInstance = null;
	}

	public void InitAds()
	{
		Debug.Log("[Ads] no ad service here: no ad ready");
	}

	public void TrackAppFlyer()
	{
		Debug.Log("[Ads] AppsFlyer tracking not sent");
	}
}
