// Stands in for the Android in-app purchase plugin bridge: a store where nothing was bought, so a restore finds nothing. The native store reports each restored purchase by calling RestoreIAPContent on the object named CALLBACK_OBJECT.
using UnityEngine;

public static class AndroidIAPPluginScript
{
	public const string CALLBACK_OBJECT = "IAPRestore";

	public static void GetRestorePurchse()
	{
		Debug.Log("Restore purchases: nothing to restore.");
	}

	// Stand-in only, for a test's own call: the store reports one restored purchase, as the native store would.
	public static void ReportRestored(string productId)
	{
		GameObject.Find(CALLBACK_OBJECT).SendMessage("RestoreIAPContent", productId);
	}
}
