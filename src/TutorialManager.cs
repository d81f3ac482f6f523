using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps watched tutorial ids as one comma-separated string in UserState and shows tutorial pages.
/// Created on the first GetInstance call.
/// </summary>
public class TutorialManager
{
	public const string TUTORIAL_UI = "UI/Tutorial/TutorialUI";

	private static TutorialManager mInstance;

	public static TutorialManager GetInstance()
	{
		if (mInstance == null)
		{
			mInstance = new TutorialManager();
		}
		return mInstance;
	}

	public bool GetTutorialWatched(string id)
	{
		// An exact string match, so "1" does not match "01".
		return WatchedIds().Contains(id);
	}

	public void SetTutorialWatched(string id, bool watched)
	{
		List<string> ids = WatchedIds();
		// Removing first keeps each id at most once; two calls with true leave one entry.
		ids.Remove(id);
		if (watched)
		{
			ids.Add(id);
		}
		// e.g. ids "01" and "12" are stored as "01,12".
		GameApp.GetInstance().GetUserState().SetWatchedTutorials(string.Join(",", ids));
	}

	// Starts the tutorial unless it was watched; true when it starts.
	public bool Trigger(string id)
	{
		if (GetTutorialWatched(id))
		{
			return false;
		}
		// Marked watched before the UI is built, so a second call returns false.
		SetTutorialWatched(id, true);
		Debug.Log("[Tutorial] " + id);
		// A new TutorialUI is instantiated on every call and only the child named by the id is
		// shown. If no child has that name, the UI is still created and the id stays watched.
		Transform page = (UnityEngine.Object.Instantiate(Resources.Load(TUTORIAL_UI)) as GameObject).transform.Find(id);
		if (page != null)
		{
			page.gameObject.SetActive(true);
		}
		return true;
	}

	private List<string> WatchedIds()
	{
		string ids = GameApp.GetInstance().GetUserState().GetWatchedTutorials();
		// Empty entries from stray commas are dropped, e.g. "01,,12" gives two ids.
		return new List<string>(ids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
	}
}

/// <summary>
/// Trigger types of tutorial.
/// </summary>
public class TutorialTriggerType
{
    /// <summary>
    /// Tutorial on first start
    /// </summary>
    public static string GAME_STORY = "01";
    /// <summary>
    /// Press start game, used in the first mission
    /// </summary>
    public static string FIRST_MISSION = "02";    
    /// <summary>
    /// Attack assist controls
    /// </summary>
    public static string ATTACK_TUTORIAL = "03";
    /// <summary>
    /// Shop tab tutorial
    /// </summary>
    public static string SHOP_TUTORIAL = "04";
    /// <summary>
    /// Procedure of customizing the player
    /// </summary>
    public static string COSTUMIZE_TUTORIAL = "05";
    /// <summary>
    /// Press start game in mission mode
    /// </summary>
    public static string MISSION_TUTORIAL = "06";
    /// <summary>
    /// First boss
    /// </summary>
    public static string FIRST_BOSS = "07";
    /// <summary>
    /// Press start game in endless mode
    /// </summary>
    public static string ENDLESS_TUTORIAL = "08";
    /// <summary>
    /// Go to online mode
    /// </summary>
    public static string FIRST_ONLINE = "09";
    /// <summary>
    /// Go to Cooperation mode
    /// </summary>
    public static string FIRST_COOPERATION = "10";
    /// <summary>
    /// Go to combat mode
    /// </summary>
    public static string FIRST_COMBAT = "11";
    /// <summary>
    /// Go to registered process.
    /// </summary>
    public static string REGISTER_TUTORIAL = "12";
    /// <summary>
    /// Go to void gate
    /// </summary>
    public static string VOID_TUTORIAL = "13";
	/// <summary>
	/// Do void compose for the first time 
	/// </summary>
	public static string VOID_COMPOSE = "14";
    /// <summary>
    /// Watch free play tutorial
    /// </summary>
    public static string FREE_WATCH = "15";
	/// <summary>
	/// Boss instructions
	/// </summary>
	public static string BOSS_INSTRUCTION = "16";
	/// <summary>
	/// Heroic mission
	/// </summary>
	public static string HEROIC_MISSION = "17";
	/// <summary>
	/// Suit set tutorial
	/// </summary>
	public static string SUIT_SET_TUTORIAL = "18";
}

/// <summary>
/// Reports the first successful in-app purchase for this device and sets the UserState flag on
/// success. Timeouts and error replies do nothing, so the flag stays as it was.
/// </summary>
public class SwFirstIapSuccessRequest : SwLoginRequest 
{
	public SwFirstIapSuccessRequest()
	{
	}
	
	protected override string 	GetUrl()
	{
		string udid = GameApp.GetInstance().UUID;
		mSign = Hash(udid);
		
		string url =  "http://" + LOGIN_SERVER_ADDRESS + "/Sw2/SwFirstIapSuccess" +
			"?udid="+ 	ToBase64String(udid)+
			"&ver="+	ToBase64String("120")+
			"&platform=" + 	ToBase64String(((int)Platform).ToString()) +
			"&test="+	mSign;
		return url;
		
	}
	
	protected override void 	ReadData(BytesBuffer bb)
	{		
		mReceiveErrorCode = bb.ReadInt();
	}
	
	public override void ProcessLogic()
	{
		if(mReceiveErrorCode == SwErrorCode.SUCCESS)
		{
			GameApp.GetInstance().GetUserState().SetFirstIapSuccess(true);
		}
	}
	
	public override void OnTimeOut()
	{
	}
	
	public override void OnResponseError()
	{
	}
}
