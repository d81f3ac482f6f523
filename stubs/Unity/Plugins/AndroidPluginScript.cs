// Stands in for the Android plugin bridge (ad networks, install tracking, store pages); no such services here.
using UnityEngine;

public static class AndroidPluginScript
{
	public static void initNativeX()
	{
	}

	public static void initAdColony()
	{
	}

	public static void initChartboost()
	{
	}

	public static void initAppsFlyer()
	{
	}

	public static void appsflyertackRegistration()
	{
	}

	public static void ShowAppUrl(int store)
	{
		Debug.Log("Store page asked for (" + (store == 0 ? "Google Play" : "Kindle") + "); no store here.");
	}
}
