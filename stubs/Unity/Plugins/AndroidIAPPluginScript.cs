// Stands in for the Android in-app purchase plugin bridge; the stand-in store has no purchases to restore.
using UnityEngine;

public static class AndroidIAPPluginScript
{
	public static void GetRestorePurchse()
	{
		Debug.Log("Restore purchases: nothing to restore.");
	}
}
