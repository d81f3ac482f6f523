using UnityEngine;
using System.Runtime.InteropServices;

public class TellarenPlugin
{

	#region Native Fuction
	[DllImport ("__Internal", EntryPoint = "_PlayFlurryVideo")]
	protected static extern void _PlayFlurryVideo();

	[DllImport ("__Internal", EntryPoint = "_ShowFlurryAds")]
	protected static extern void _ShowFlurryAds();
	
	[DllImport ("__Internal", EntryPoint = "_ShowTapjoy")]
	protected static extern void _ShowTapjoy();
	
	[DllImport ("__Internal", EntryPoint = "_MoreGame")]
	protected static extern void _MoreGame();
	
	[DllImport ("__Internal", EntryPoint = "_ShowChartBoost")]
	protected static extern void _ShowChartBoost();
	
	[DllImport ("__Internal", EntryPoint = "_ShowAdcolony")]
	protected static extern void _ShowAdcolony();
	
	[DllImport ("__Internal", EntryPoint = "_ShowFyber")]
	protected static extern void _ShowFyber();
	
	[DllImport ("__Internal", EntryPoint = "_ShowNativeX")]
	protected static extern void _ShowNativeX();
	
	[DllImport ("__Internal", EntryPoint = "_InitAds")]
	protected static extern void _InitAds();
	
	[DllImport ("__Internal", EntryPoint = "_InitFyber")]
	protected static extern void _InitFyber();
	
	[DllImport ("__Internal", EntryPoint = "_InitNativeX")]
	protected static extern void _InitNativeX();
	
	[DllImport ("__Internal", EntryPoint ="_InitAdColony")]
	protected static extern void _InitAdColony();
	
	[DllImport ("__Internal", EntryPoint ="_InitChartboost")]
	protected static extern void _InitChartboost();
	
	[DllImport ("__Internal", EntryPoint ="_InitAppsFlyer")]
	protected static extern void _InitAppsFlyer();
	
	[DllImport ("__Internal", EntryPoint ="_InitTapjoy")]
	protected static extern void _InitTapjoy();
	
	
	[DllImport ("__Internal", EntryPoint ="_InitFlurry")]
	protected static extern void _InitFlurry();
	
	
	[DllImport ("__Internal", EntryPoint ="_InitYouMiVedio")]
	protected static extern void _InitYouMiVedio();
	
	[DllImport ("__Internal", EntryPoint ="_trackFiksuuploadCustomEvent")]
	protected static extern void _trackFiksuuploadCustomEvent();
	
	[DllImport ("__Internal", EntryPoint ="_appsflyerSetuserID")]
	protected static extern void _appsflyerSetuserID(string userID);
	
	[DllImport ("__Internal", EntryPoint ="_appsflyertackRegistration")]
	protected static extern void _appsflyertackRegistration();
	
	
	[DllImport ("__Internal", EntryPoint ="_appsflyertackpurchase")]
	protected static extern void _appsflyertackpurchase(double amount, string userID);
	
	
	[DllImport ("__Internal", EntryPoint ="_appsflyerReportLv")]
	protected static extern void _appsflyerReportLv(int lv, string userID);
	
	[DllImport ("__Internal", EntryPoint ="_AppsFlyerTracker")]
	protected static extern void _AppsFlyerTracker();
	
	
	#endregion

	private static GCType iVirtualCursor = GCType.GC_Unknow;

	public static void PlayFlurryVideo() {
	}
	public static void ShowFlurryAds(){
	}
	public static void ShowTapjoy(){
	}
	
	
	
	public static void MoreGame(){
	}
	
	public static void ShowChartBoost(){
	}
	
	public static void ShowAdcolony(){
	}
	
	public static void ShowFyber(){
	}
	
	public static void ShowNativeX(){
	}
	
	public static void InitAds(){
	}
	
	
	public static void InitFyber(){
	}
	
	public static void InitNativeX(){
		#if !UNITY_IPHONE || UNITY_EDITOR
		AndroidPluginScript.initNativeX();
		#endif
	}
	
	public static void InitAdColony(){
		#if !UNITY_IPHONE || UNITY_EDITOR
		AndroidPluginScript.initAdColony();
		#endif
	}
	
	
	public static void InitChartboost(){
		#if !UNITY_IPHONE || UNITY_EDITOR
		AndroidPluginScript.initChartboost();
		#endif
	}
	
	public static void InitAppsFlyer(){
		#if !UNITY_IPHONE || UNITY_EDITOR
		AndroidPluginScript.initAppsFlyer();
		#endif
	}
	
	public static void InitTapjoy(){
	}
	
	
	public static void InitFlurry(){
	}
	
	public static void InitYouMiVedio(){
	}
	
	public static void trackFiksuuploadCustomEvent(){
	}
	
	public static void appsflyerSetuserID(string userID){
	}
	
	public static void appsflyertackRegistration(){
	}
	
	
	public static void appsflyertackpurchase(double amount, string userID){
	}

	
	public static void appsflyerReportLv(int lv, string userID){
	}
	
	public static void AppsFlyerTracker(){
	}

	public static void InitSponsorPay(){
	}

	public static GCType CanUseVirtualCursor()
	{
#if !UNITY_IPHONE || UNITY_EDITOR
		if(GCType.GC_Unknow == iVirtualCursor)
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				iVirtualCursor = (GCType)CurrentActivity.getInstance().JavaObject.Call<int>("GetVirtualCursorStatus");
			}
			else
			{
				iVirtualCursor = GCType.GC_None;
			}
		}
#endif // UNITY_PLATFORM_DEFINE
		return iVirtualCursor;
	}
}
