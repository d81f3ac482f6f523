/*
 * Runs the main menu scene and routes the player from it into campaign loading, the online
 * multiplayer login and data-sync flow, or the option and achievement screens. Awake wires the
 * buttons. Start loads the save once, builds the shared UI, audio and effect objects, and shows
 * startup prompts. Update then polls network packets, drives click-delay timers, login timeouts
 * and the Escape quit toggle. Network replies and message-box buttons reach the class through its
 * public methods and OnMsgButtonClick. These all share the click, connection and server-record
 * fields, and mInstance gives other classes access to the live menu.
 */
using UnityEngine;
using System.IO;
using Jid.Client;
using System;
using System.Collections.Generic;
using P31RestKit;

public class MainMenu2DScript : MonoBehaviour, UIMsgListener
{
	/// <summary>
	/// Set by CorrectLogin; while true, Update pumps TimeManager.Loop each frame, and it drops back
	/// to false as soon as the network manager or its connection is gone.
	/// </summary>
	public bool bConnection { get; set; }
	/// <summary>
	/// Result of GameApp.Load from InitUserState: any nonzero value makes the user state
	/// reinitialise, and 1 also makes Start offer the save-crash email message.
	/// </summary>
	public byte loadResult {  get; set; }
	/// <summary>
	/// Selects the registration branch in the login timeout message and is passed to
	/// UploadDataRequest and CompareRecordUI; when true, UpdateOrDownloadDataOver does not leave
	/// for MultiMenu.
	/// </summary>
	public bool bIsRegist { get; set; }
    /// <summary>
    /// Together with a non-null server record, makes UploadDataLogic show the record comparison
    /// screen instead of uploading.
    /// </summary>
    public bool bSendDownloadData { get; set; }
    /// <summary>
    /// Passed to CompareRecordUI.ShowUseLocalButton when the comparison screen opens.
    /// </summary>
    public bool bCanUploadData { get; set; }
    /// <summary>
    /// Handed to UserState.CheckNeedResetFriendTime both before an upload and after a server record
    /// is applied.
    /// </summary>
    public bool bNeedResetFriendTime { get; set; }
    
	/// <summary>
	/// Static handle to the live menu, assigned in Awake and cleared in OnDestroy, so it is null
	/// whenever no main menu exists.
	/// </summary>
	public static MainMenu2DScript mInstance;
	
	
	public Material AtlasMaterial;
	public Material AtlasMaterial_Runtime;
	public GameObject SingleButton;
	public GameObject MultiplayButton;
	public GameObject OptionButton;
	public GameObject GameCenterButton;
	public GameObject CreditsButton;
	public GameObject OptionHighlight;
	public GameObject GameCenterHighlight;
	public GameObject CreditsHighlight;
	public GameObject EffectRoot;
    public UILabel VersionLabel;

    public NetworkManager networkMgr;
	
	/// <summary>
	/// Seconds between a campaign or multiplayer click and the first step of that flow; it starts
	/// at zero here.
	/// </summary>
	private float mWaitToLoadDelay;
	private float mStartConnectToGameServerTime;
		
	private float mClickTime;
	/// <summary>
	/// Extra seconds after the first campaign step before the next level is loaded.
	/// </summary>
	private float mWaitToLoadTime = 1f;
	
	/// <summary>
	/// While either click flag is set, OnButtonClick ignores all buttons, so only one transition
	/// can be in progress at a time.
	/// </summary>
	private bool mCampaignClicked;
	private bool mMultiplayClicked;
	private string mLoadLevelName = string.Empty;
	
	/// <summary>
	/// Marks that the first delay after a click has elapsed, so OpenCampaign or OpenMulti and Login
	/// run only once per click.
	/// </summary>
	private bool mDelayPassed;
	
	/// <summary>
	/// Arms the game-server login timeout checked in Update; it is cleared by upload completion, by
	/// showing the comparison screen, or by OnLoginFail.
	/// </summary>
	private bool mStartConnectToGameServer;
    
    /// <summary>
    /// Record received from the server; UploadDataLogic uses it to choose between comparing and
    /// uploading, and it is dropped after an upload or when the sync ends.
    /// </summary>
    private IRecordset mRecordFromServer;
    
    private GameObject Achievement;
    
    /// <summary>
    /// Built when the achievement screen is requested; once Update finds it Ready, it is paused and
    /// the hidden screen is shown.
    /// </summary>
    private Timer AchievementLoadTimer;
    
    /// <summary>
    /// Set when a mithril message is shown before leaving for MultiMenu, so that pressing OK on
    /// that message performs the scene change.
    /// </summary>
    private bool isGoingToMultiMenu;
    
    /// <summary>
    /// Text queued by SetMithrilHandleMessage; an empty string means nothing is pending, and
    /// ShowMithrilHandleMessage empties it after showing it.
    /// </summary>
    private string mithrilHandlerMessage = string.Empty;
    
    //for SW-1364
    [HideInInspector]
    public static string mInitTimeAnalyseString = string.Empty;
    //SW-1616
    private bool IsDispayQuitDlog = true;
    /// <summary>
    /// Pairs a photo path with its creation time in ticks so that RemovePhoto can sort files from
    /// oldest to newest.
    /// </summary>
    public struct PhotoInfo
    {
    	public string fileName;
        public long time;
    }
    
    void Awake()
	{
		// Set before Start runs so that InitUserState, called from Start, can reach InitLanguage
		// through mInstance.
		mInstance = this;
		GameApp.GetInstance().GetGameMode().TypeOfNetwork = NetworkType.Single;
		UIEventListener.Get(SingleButton).onClick += OnButtonClick;
		UIEventListener.Get(MultiplayButton).onClick += OnButtonClick;
		UIEventListener.Get(CreditsButton).onClick += OnButtonClick;
		UIEventListener.Get(GameCenterButton).onClick += OnButtonClick;
		UIEventListener.Get(OptionButton).onClick += OnButtonClick;
		
		UIEventListener.Get(CreditsButton).onPress += OnButtonPress;
		UIEventListener.Get(GameCenterButton).onPress += OnButtonPress;
		UIEventListener.Get(OptionButton).onPress += OnButtonPress;
		// The game center button is hidden at once, even though its click and press handlers stay
		// attached.
		GameCenterButton.SetActive(false);
	}
	
	void OnDestroy()
	{
		// Closes any open message box so that it does not outlive the menu, then saves game state
		// while leaving the scene.
		UIMsgBox.instance.CloseMessage();
		mInstance = null;
		GameApp.GetInstance().Save();
	}
	
	void Start()
	{
		GameApp.GetInstance().CreateGameAppScript();
		bConnection = false;
		// Reset before InitUserState, which overwrites it only when the save has not been loaded
		// yet; on later visits it stays 0 and no crash prompt appears.
		loadResult = 0;
		
		GameDataManager.GetInstance().Init();
		TimeManager.GetInstance().Init();
		TimeManager.GetInstance().setMaxLoopTimes(-1);
		TimeManager.GetInstance().setPeriod(3);
        // The message box and loading UI are created only if no instance exists yet, so coming
        // back to the menu reuses them.
        if (UIMsgBox.instance == null)
        {
            GameObject msgUI = Resources.Load("UI/Common/MessageBox/Prefab/MsgUI") as GameObject;
            Instantiate(msgUI, new Vector3(0, -1500, 0), Quaternion.identity);
        }
		// Must run before the startup prompts below, because the crash check reads loadResult and
		// the sync reminder reads the loaded user state.
		InitUserState();
        
        // Init atlas's material
        InitWordAtlas();
		// The menu music object survives scene loads, so it is looked up by name first and only
		// created, renamed and marked persistent when missing.
		GameObject menuMusicObject = GameObject.Find(AudioName.MENU_MUSIC_NAME);
		
		if(menuMusicObject == null)
		{
			GameObject menuMusicPrefab = Resources.Load(AudioName.BGM_MENU_SINGLE) as GameObject;
			menuMusicObject = Instantiate(menuMusicPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			menuMusicObject.name = AudioName.MENU_MUSIC_NAME;
			DontDestroyOnLoad(menuMusicObject);
			menuMusicObject.AddComponent<MenuMusicScript>();
		}
		
		GameApp.GetInstance().GetUserState().Achievement.LateInit();
		MissionManager.GetInstance().Init();
		
		mCampaignClicked = false;
		mMultiplayClicked = false;
		
		if(LoadingUIScript.mInstance == null)
		{
			GameObject loadingUI = Resources.Load("UI/Common/LoadingUI/Prefab/LoadingUI") as GameObject;
			Instantiate(loadingUI, new Vector3(0, 500, 0), Quaternion.identity);
		}
		
		// A load result of 1 takes priority and shows the save-crash prompt whose OK opens the
		// support email.
		if(loadResult == 1)
		{
			UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance ().GetString("LOC_SAVE_DATA_CRASH"), (byte)UIMsg.UIMsgBoxFlag.ConfirmThenClose, (byte)UIMsgEventID.EID_SEND_EMAIL);
		}
        else if (UIMsgBox.instance.IsMessageShow() == false)
		{
            // Sync reminder: if the stored reminder time is, for example, 3 days old, then Days is
            // 3, which is at least 2, so the prompt is shown and the time is reset to now, which
            // holds it back for at least another two days.
            if ((DateTime.Now - GameApp.GetInstance().GetUserState().GetRemindSyncRecordTime()).Days >= 2)
            {
                UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_ONLINE_BACKUP_1"), (byte)UIMsg.UIMsgBoxFlag.ConfirmAndCancelThenClose, (byte)UIMsgEventID.EID_SYNC_GO);
                GameApp.GetInstance().GetUserState().SetRemindSyncRecordTime(DateTime.Now);
            }
		}
		
		// A persistent virtual mouse is created only when the platform plugin reports a controller
		// type and none exists yet.
		if(TellarenPlugin.CanUseVirtualCursor() != GCType.GC_None && VirtualCursorScript.mInstance == null)
		{
            GameObject vcObj = UnityEngine.Object.Instantiate(Resources.Load("JoyStick/VirtualMouseController")) as GameObject;
			DontDestroyOnLoad(vcObj);
		}
		
		mDelayPassed = false;
		mStartConnectToGameServer = false;
		
		InitEffectRoot();
		// The camera's local position and rotation are saved and restored around adding
		// AudioManager, so the camera ends where the scene placed it.
		Vector3 camLocalPos = Camera.main.transform.localPosition;
		Quaternion camLocalRot = Camera.main.transform.localRotation;
        Camera.main.gameObject.AddComponent<AudioManager>();
		Camera.main.transform.localPosition = camLocalPos;
		Camera.main.transform.localRotation = camLocalRot;
		
		if(GameObject.Find("ApplicationPauseManager") == null)
		{
			GameObject applicationPauseManager = Resources.Load("UI/Common/ApplicationPauseManager") as GameObject;
			GameObject obj = Instantiate(applicationPauseManager) as GameObject;
			obj.name = "ApplicationPauseManager";
            DontDestroyOnLoad(obj);  
		}

		// A player who has not watched the register tutorial is sent down the same path as an
		// explicit request to register.
		if(TutorialManager.GetInstance().GetTutorialWatched(TutorialTriggerType.REGISTER_TUTORIAL) == false)
		{
			LoginPageScript.mTurnToRegister = true;
		}

        // The flag is consumed here; a UDID check request is sent and a cancelable wait message is
        // shown, unless a message or the tutorial UI is already on screen.
        if (LoginPageScript.mTurnToRegister)
        {
            LoginPageScript.mTurnToRegister = false;
            UIMsgBox.instance.CloseMessage();
            SwAccountUdidCheckRequest request = new SwAccountUdidCheckRequest(false);
            GameApp.GetInstance().GetWWWManager().SendRequest(request);
            if (UIMsgBox.instance.IsMessageShow() == false && (GameObject.Find("TutorialUI(Clone)") == null))
            {
                UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_11"), (byte)UIMsg.UIMsgBoxFlag.Cancel);
            }
        }
        // Trims saved screenshots before the menu is shown.
        RemovePhoto();
        VersionLabel.text = "Version 1.23";
        UnityEngine.Object effectMenuLight = Resources.Load(EffectName.MENU_LIGHTING);
        Instantiate(effectMenuLight);
        GameApp.GetInstance().GetUserState().ClearTrialWeapon();
        GameApp.GetInstance().GetUserState().ClearWeaponUpgradeID();

        if(AndroidConstant.isFacebook())
        {
            FacebookTools.Init();
        }
        
        // The flag is raised after the rest of setup, and unused assets are freed and a collection
        // is forced once all prefabs for the menu are instantiated.
        GameApp.GetInstance().isMainMenuLoaded = true;

		AdsScript.mInstance.InitAds();
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}

    /// <summary>
    /// Starts at the moment this component is constructed, so the first SetInitAdTime entry
    /// measures from then.
    /// </summary>
    private DateTime lastInitTime = DateTime.Now;
    /// <summary>
    /// Adds a line such as "name:123.4" plus a newline to the shared analysis string, giving the
    /// milliseconds since the previous call, then restarts the interval.
    /// </summary>
    public void SetInitAdTime(string type)
    {    	
    	mInitTimeAnalyseString = mInitTimeAnalyseString + type + ":" + (DateTime.Now - lastInitTime).TotalMilliseconds + "\n";
    	lastInitTime = DateTime.Now;
    }

	
	/// <summary>
	/// Runs once per frame: incoming packets are processed first, then the connection loop, pending
	/// clicks, the login timeout, the delayed achievement screen, the ad reward message and the
	/// Escape key.
	/// </summary>
	void Update()
	{
		UpdateNetwork();
		if(bConnection)
		{
			networkMgr = GameApp.GetInstance().GetNetworkManager();
			if(networkMgr != null)
			{
				if(networkMgr.conn != null)
				{
					TimeManager.GetInstance().Loop();
				}
				else
				{
					bConnection = false;
				}	
			}
			else
			{
				bConnection = false;
			}
		}
		
		// Campaign flow with a zero delay and a 1 second wait: the first frame after the click
		// calls OpenCampaign, and about 1 second later the story tutorial is triggered or the
		// loading tip is shown and ShopAndCustomize2 is loaded.
		if(mCampaignClicked)
		{
			if(mDelayPassed == false && (Time.time - mClickTime) > mWaitToLoadDelay)
			{
				mDelayPassed = true;
				OpenCampaign();
			}
			else if(mDelayPassed && (Time.time - mClickTime) > (mWaitToLoadTime + mWaitToLoadDelay))
			{
				// If the story tutorial fires, the click is cancelled and the level load is
				// skipped, so the tutorial takes over.
				if(TutorialManager.GetInstance().Trigger(TutorialTriggerType.GAME_STORY))
				{
					//Trigger Tutorial
					mCampaignClicked = false;
					return;
				}
				LoadingUIScript.mInstance.ShowAfterMissionTip(GameState.Playing, MissionType.NONE, false, false);
                GameWorld.LoadLevel(mLoadLevelName, ELevelType.MENU);
			}
		}
		
		// Multiplayer flow has only the first delay; OpenMulti and the account login request are
		// sent once, and later steps arrive through the network callbacks.
		if(mMultiplayClicked)
		{
			if(!mDelayPassed && (Time.time - mClickTime) > mWaitToLoadDelay)
			{
				mDelayPassed = true;
				
				OpenMulti();
				Login();
			}
		}
		
		// Timeout for the game-server login: once more than MAX_LOGIN_WAITING_TIME seconds pass
		// after ConnectToGameServer, a failure message is shown and the connection is closed.
		if(mStartConnectToGameServer && (Time.time - mStartConnectToGameServerTime) > Global.MAX_LOGIN_WAITING_TIME)
		{
            if (bIsRegist && GameApp.GetInstance().GetUserState().GetOnlineRegisted())
            {
                UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_29"), (byte)UIMsg.UIMsgBoxFlag.ConfirmThenClose, (byte)UIMsgEventID.EID_LOGINFAIL);
                bIsRegist = false;
                // Moving the start time to 10000 makes the elapsed time negative until the game
                // has run that long, which keeps the message from showing again every frame while
                // the flag stays set.
                mStartConnectToGameServerTime = 10000;            
            }
            else
            {
                UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_7"), (byte)UIMsg.UIMsgBoxFlag.ConfirmThenClose, (byte)UIMsgEventID.EID_LOGINFAIL);
                mStartConnectToGameServerTime = 10000;            
            }
            if (networkMgr != null)
			{
				networkMgr.CloseConnection();
			}
		}
        // The hidden achievement screen is revealed only after its timer is ready, and pausing the
        // timer makes this happen once.
        if (AchievementLoadTimer != null && AchievementLoadTimer.Ready())
        {
            AchievementLoadTimer.Pause();
            UIMsgBox.instance.CloseMessage();
            Achievement.SetActive(true);
        }
        
        // An ad reward message is shown once, and its flag, ad name and amount are cleared right
        // away so the next frame does not repeat it.
        if (GameApp.GetInstance().GetUserState().showRewardMsg)
        {
            UIMsgBox.instance.ShowConfirmMessage(LocalizationManager.GetInstance().GetString("LOC_AD_WIN_MITH", GameApp.GetInstance().GetUserState().rewardNumber, GameApp.GetInstance().GetUserState().rewardAdsName));
            GameApp.GetInstance().GetUserState().showRewardMsg = false;
            GameApp.GetInstance().GetUserState().rewardAdsName = string.Empty;
            GameApp.GetInstance().GetUserState().rewardNumber = 0;
        }
        //SW-1616 Last Stand Play - Android Back Button
		if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape alternates between opening the exit dialog and closing whatever message is
            // up; EID_EXIT_GAME cancel also sets the toggle back to showing.
            if (IsDispayQuitDlog)
            {
                UIMsgBox.instance.ShowExitGameMessage(this);
                IsDispayQuitDlog = false;
            }
            else
            {
                UIMsgBox.instance.CloseMessage();
                IsDispayQuitDlog = true;
            }
        }
		
	}

    /// <summary>
    /// Undoes the menu transition state and tears down the network, so buttons respond again and a
    /// new connection can be made.
    /// </summary>
    public void OnLoginFail()
    {
        if (mMultiplayClicked)
        {
            CloseMulti();
        }

        mCampaignClicked = false;
        mMultiplayClicked = false;
        mDelayPassed = false;
        mStartConnectToGameServer = false;
        GameApp.GetInstance().DestoryNetWork();
    }

    /// <summary>
    /// Dispatches menu button clicks by comparing the sender with each button reference.
    /// </summary>
    public void OnButtonClick(GameObject go)
    {
        // Clicks are dropped while a campaign or multiplayer transition is pending.
        if (!mCampaignClicked && !mMultiplayClicked)
        {
            if (go == SingleButton)
            {
				// The attribution tracker is called only when the device is online and the ads
				// component exists and has finished initialising.
				if (GameApp.GetInstance().IsConnectedToInternet () && AdsScript.mInstance != null && GameApp.GetInstance().isAdInitFinished)
                {
                    AdsScript.mInstance.TrackAppFlyer();
                }
                mCampaignClicked = true;
                mClickTime = Time.time;
				mLoadLevelName = "ShopAndCustomize2";
				AudioManager.GetInstance().PlaySound (AudioName.MENU_DOOR_OPEN);
            }
            else if (go == MultiplayButton)
            {
				// Multiplayer needs internet; without it only a confirm message is shown and no
				// click state is set.
				if (GameApp.GetInstance().IsConnectedToInternet())
				{	
					if (AdsScript.mInstance != null && GameApp.GetInstance().isAdInitFinished)
                    {
                        AdsScript.mInstance.TrackAppFlyer();
                    }
					// A player already logged in online starts the delayed multiplayer flow;
					// otherwise a UDID check request is sent and a wait message is shown.
					if(GameApp.GetInstance().GetUserState().HasLoginOnline())
					{
						mMultiplayClicked = true;
						mClickTime = Time.time;
						AudioManager.GetInstance().PlaySound (AudioName.MENU_DOOR_OPEN);
					}
					else
					{
						SwAccountUdidCheckRequest request = new SwAccountUdidCheckRequest(false);
						GameApp.GetInstance().GetWWWManager().SendRequest(request);
                        if (UIMsgBox.instance.IsMessageShow() == false && (GameObject.Find("TutorialUI(Clone)") == null))
						{
							UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_11"), (byte)UIMsg.UIMsgBoxFlag.Cancel);
						}
					}
				}
				else
				{
					UIMsgBox.instance.ShowConfirmMessage(LocalizationManager.GetInstance().GetString("LOC_MESSEGE_6"));
				}
            }
            else if(go == GameCenterButton)
            {
                AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
            }
			else if(go == CreditsButton)
			{
                AudioManager.GetInstance().PlaySound (AudioName.MENU_BOTTON_OK);
                //Achievement
			    if (UIMsgBox.instance.IsMessageShow() == false)
                {
                    UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_ACHIEVEMENT_TIPS_3"), (byte)UIMsg.UIMsgBoxFlag.Cancel);
                }
                // The achievement screen is instantiated off-screen and inactive, and Update
                // activates it once this timer is ready, after the tips message has had a chance
                // to show.
                AchievementLoadTimer = new Timer(0.2f, false);
                GameObject resource = Resources.Load("UI/Menu/AchievementUI/Prefab/AchievementUI") as GameObject;
                Achievement = Instantiate(resource, new Vector3(0.0f, 1500.0f, 0.0f), Quaternion.identity) as GameObject;
                Achievement.SetActive(false);
			}
			else if(go == OptionButton)
			{
				AudioManager.GetInstance().PlaySound (AudioName.MENU_BOTTON_OK);
				// The option screen is created off-screen and told it was opened from the main
				// menu.
				GameObject resource = Resources.Load("UI/Menu/OptionUI/Prefab/OptionUI") as GameObject;
				GameObject obj = Instantiate(resource, new Vector3(0.0f, 1500.0f, 0.0f), Quaternion.identity) as GameObject;
				obj.GetComponent<OptionUIScript>().SetIsInMainMenu(true);
			}
        }
    }
	
	/// <summary>
	/// Shows the highlight of the option, credits or game center button only while it is pressed;
	/// other buttons have no highlight.
	/// </summary>
	void OnButtonPress(GameObject go, bool isPress)
	{
		if(go == OptionButton)
		{
			OptionHighlight.SetActive(isPress);
		}
		else if(go == CreditsButton)
		{
			CreditsHighlight.SetActive(isPress);
		}
		else if(go == GameCenterButton)
		{
			GameCenterHighlight.SetActive(isPress);
		}
	}
    public void OpenCampaign()
    {
    }

    public void OpenMulti()
    {

    }

    public void CloseMulti()
    {

    }

    /// <summary>
    /// Runs its body once per app session, guarded by the user's bInit flag, so returning to the
    /// menu does not reload the save.
    /// </summary>
    void InitUserState()
    {
        UserState user = GameApp.GetInstance().GetUserState();
		if (user.bInit)
		{
			return ;
		}
        // A nonzero load result resets the user state and picks a language from the device
        // settings, through mInstance, which Awake has already set.
        loadResult = GameApp.GetInstance().Load();
        if (loadResult != 0)
        {
            user.Init();
            if (mInstance != null)
            {
                mInstance.InitLanguage();
            }
        }
        user.CheckSaveIdentity();//SW-728
		user.InitLevelName();
		user.InitRank();
		user.bInit = true;
        
        // The HTTP request thread and social manager are started after the user state is ready,
        // and before LoginBackground sends any request.
        GameApp.GetInstance().StartHttpRequestThread();
        SocialManager.GetInstance().InitSocialManager();
		
		LoginBackground();
		if(AndroidConstant.version == AndroidConstant.Version.Kindle)
		{
			AndroidIAPPluginScript.GetRestorePurchse();
		}
    }
    
    /// <summary>
    /// Refreshes the networkMgr field each frame, which UpLoadData later relies on, and processes
    /// received packets when a network manager exists.
    /// </summary>
    void UpdateNetwork()
    {
        networkMgr = GameApp.GetInstance().GetNetworkManager();
        if(networkMgr != null)
        {
        	networkMgr.ProcessReceivedPackets();
        }
    }
    
    /// <summary>
    /// Sends the account login request and shows a cancelable wait message unless another message
    /// or the tutorial UI is already visible.
    /// </summary>
    public void Login()
    {
		SwAccountLoginRequest request = new SwAccountLoginRequest (false);
        GameApp.GetInstance().GetWWWManager().SendRequest (request);
        if (UIMsgBox.instance.IsMessageShow() == false && (GameObject.Find("TutorialUI(Clone)") == null))
		{
			UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_11"), (byte)UIMsg.UIMsgBoxFlag.Cancel);
		}
    }
    
    /// <summary>
    /// Replaces any existing network with a new connection to the given address, sends the role
    /// login request, and arms the login timeout that Update checks.
    /// </summary>
    public void ConnectToGameServer(string ip, int port, int userId, string date, EUserType userType, bool isRegist)
    {
        //SW-3256
        Lobby.GetInstance().FirstBossChallenge = false;

        GameApp.GetInstance().DestoryNetWork();
        GameApp.GetInstance().CreateNetwork(ip, port);
        RoleLoginRequest request = new RoleLoginRequest(Lobby.GetInstance().GetUserName(), userId, date, (byte)userType, isRegist);
        GameApp.GetInstance().GetNetworkManager().SendRequest(request);
        
            UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_PVP_CONNECT"),(byte)UIMsg.UIMsgBoxFlag.Cancel);
            mStartConnectToGameServer = true;
            mStartConnectToGameServerTime = Time.time;	
            Debug.Log("login game server :" + ip + ":" + port +",   userType = " + userType);

    }

    /// <summary>
    /// Returns length + 1 random uppercase letters, because one letter is added before the loop;
    /// for length 3 the result has 4 letters.
    /// </summary>
    public string GetRandomString(int length)
	{
		string randomString = string.Empty;
		// The int overload of Random.Range excludes its upper bound, so codes 65 through 90 are
		// drawn.
		char letter = (char)UnityEngine.Random.Range(65, 91);
        randomString = randomString + letter;  
		for(int i = 0; i < length; i++)
		{
			letter = (char)UnityEngine.Random.Range(65, 91);
			randomString = randomString + letter;  			
		}
		return randomString;

	}
    
    /// <summary>
    /// Shows the server error message under the EID_LOGINLOGICSERVERFAIL id, which OnMsgButtonClick
    /// handles like a login failure.
    /// </summary>
    public void LogicServerFailed()
    {
        UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_ERROR_CODE_113"), (byte)UIMsg.UIMsgBoxFlag.ConfirmThenClose, (byte)UIMsgEventID.EID_LOGINLOGICSERVERFAIL);
    }
    
    /// <summary>
    /// Shows the save-crash message whose button leads to the support email handler.
    /// </summary>
    public void LogicSavaDataInvalid()
    {
        UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_SAVE_DATA_CRASH"), (byte)UIMsg.UIMsgBoxFlag.ConfirmThenClose, (byte)UIMsgEventID.EID_SEND_EMAIL);
    }
    
    /// <summary>
    /// Stamps the sync and reminder times with the lobby login time and saves locally before
    /// sending, so the saved file matches the uploaded data.
    /// </summary>
    public void UpLoadData()
    {
        UserState user = GameApp.GetInstance().GetUserState();
        user.SetSyncRecordTime(Lobby.GetInstance().GetLoginTime());
        user.SetRemindSyncRecordTime(Lobby.GetInstance().GetLoginTime());
        user.CheckNeedResetFriendTime(bNeedResetFriendTime);
        GameApp.GetInstance().Save();
        UploadDataRequest request = new UploadDataRequest(user, bIsRegist);
        // Uses the networkMgr field as UpdateNetwork last set it, not a fresh lookup.
        networkMgr.SendRequest(request);

        if (UIMsgBox.instance.IsMessageShow() == false && (GameObject.Find("TutorialUI(Clone)") == null))
        {
            UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_PVP_CONNECT"),(byte)UIMsg.UIMsgBoxFlag.Cancel, (byte)UIMsgEventID.EID_UPLOAD_DATA);
        }
    }
    
    /// <summary>
    /// Chooses between letting the player compare the server record with local data and uploading
    /// local data directly.
    /// </summary>
    public void UploadDataLogic()
    {
        // With a server record and download allowed, the comparison screen is opened, and the
        // login timeout is disarmed while the player decides.
        if(mRecordFromServer != null && bSendDownloadData)
        {
            UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_28"), (byte)UIMsg.UIMsgBoxFlag.ConfirmThenClose, (byte)UIMsgEventID.EID_DOWNLOAD_CORRECT);
            GameObject resource = Resources.Load("UI/Menu/CompareRecord/Prefab/CompareRecordUI") as GameObject;
            GameObject obj = Instantiate(resource) as GameObject;
            CompareRecordUI compareUI = obj.GetComponent<CompareRecordUI>();
            if (null != compareUI)
            {
                compareUI.IsRegisted = bIsRegist;
                compareUI.ShowUseLocalButton(bCanUploadData);
            }
            mStartConnectToGameServer = false;
        }
        else
        {
            // Uploads local data and drops the server record so that a later call does not compare
            // it again.
            UpLoadData();
            ClearRecordFromServer();
        }
    }
    
    /// <summary>
    /// Called when the upload finishes; it disarms the timeout and closes the wait message, then
    /// either ends the registration or goes to MultiMenu.
    /// </summary>
    public void OnUploadDataComplete(bool isRegist)
    {
        mStartConnectToGameServer = false;
        UIMsgBox.instance.CloseMessage();
        // After registration the connection is closed and a completion message is shown; its text
        // depends on whether the register page is active, and its OK is handled as
        // EID_GOTO_MAINMENU.
        if(isRegist)
        {
            networkMgr = GameApp.GetInstance().GetNetworkManager();
            if(networkMgr != null)
            {
                networkMgr.CloseConnection();
            }
            
            if(LoginPageScript.mInstance.RegisterPage.activeSelf)
            {
                UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_29"), (byte)UIMsg.UIMsgBoxFlag.ConfirmThenClose, (byte)UIMsgEventID.EID_GOTO_MAINMENU);
            }
	        else
	        {
	            UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_30"), (byte)UIMsg.UIMsgBoxFlag.ConfirmThenClose, (byte)UIMsgEventID.EID_GOTO_MAINMENU);
	        }
        }
        else
        {
            GotoMultiMenu();
        }
        
    }
    
    /// <summary>
    /// Marks the game-server connection as live so that Update starts looping the TimeManager.
    /// </summary>
    public void CorrectLogin()
    {
        bConnection = true;
    }
    
    /// <summary>
    /// Removes the persistent menu music before loading MultiMenu so that it does not carry into
    /// that scene.
    /// </summary>
    public void GotoMultiMenu()
    {
		GameObject menuMusicObject = GameObject.Find(AudioName.MENU_MUSIC_NAME);
			
		if(menuMusicObject != null)
		{
			DestroyObject(menuMusicObject);
		}
		
		Application.LoadLevel("MultiMenu");
    }
    
    /// <summary>
    /// Stores the server record that UploadDataLogic and ResetRecordFromServer read; null means
    /// none is held.
    /// </summary>
    public void SetRecordFromServer(IRecordset record)
    {
        mRecordFromServer = record;
    }
    
    public IRecordset GetRecordFromServer()
    {
        return mRecordFromServer;
    }
    
    /// <summary>
    /// Applies the server record to the user state, runs migrations for older save versions, then
    /// saves; it does nothing when no record is held.
    /// </summary>
    public void ResetRecordFromServer()
    {
        if(mRecordFromServer != null)
        {
            mRecordFromServer.ResetUserState();
            UserState user = GameApp.GetInstance().GetUserState();
            // Version "120" skips every migration; versions "100" through "103" also convert
            // mithril.
            if (user.readVersion != "120")//below 1_2_0 need to reset data
            {
                if (user.readVersion == "100" || user.readVersion == "101" || user.readVersion == "102" || user.readVersion == "103")
                {
                    GameApp.GetInstance().GetUserState().v100To104MithrilHandler();//convert surplus diamond to mithril
                }
                // A numeric version such as "105" parses to 105, which is nonzero and at most 113,
                // so the smooth-move handler runs; text that fails to parse leaves 0 and skips it.
                int versionNumber;
                int.TryParse(user.readVersion, out versionNumber);
                if (versionNumber != 0 && versionNumber <= 113)
                {
                    GameApp.GetInstance().GetUserState().SmoothMoveHandler();
                }
                GameApp.GetInstance().GetUserState().UnlockEquipsByLevel();//[SW-1724] in 1.3 unlock equips by player level
                // Players who bought the unlock pack get all levels, weapons and equipment
                // unlocked after the level-based unlock.
                if(GameApp.GetInstance().GetUserState().GetUnlockPackBought() == true)
                {
					GameApp.GetInstance().GetUserState().UnlockAllLevel_Weapons_Equips();//unlockall if player has bought unlock pack
                }
            }
			//fix SW-3784
			GameApp.GetInstance().GetUserState().CheckNeedResetFriendTime(bNeedResetFriendTime);
            GameApp.GetInstance().GetUserState().CheckSaveIdentity();//SW-728
            GameApp.GetInstance().Save();
        }
    }
    
    public void ClearRecordFromServer()
    {
        mRecordFromServer = null;
    }

	/// <summary>
	/// Handles every message box this menu opens, selected by the message's event id; most branches
	/// also close the box.
	/// </summary>
	public void OnMsgButtonClick(UIMsg whichMsg, UIMsg.UIMsgButton buttonId)
	{
		// OK on a login or logic server failure refreshes the login page, checks the register
		// achievement for registered users, and resets the menu through OnLoginFail.
		if(whichMsg.EventId == (int)UIMsgEventID.EID_LOGINFAIL || whichMsg.EventId == (int)UIMsgEventID.EID_LOGINLOGICSERVERFAIL)
		{
			 if(buttonId == UIMsg.UIMsgButton.OK)
	        {
	            UIMsgBox.instance.CloseMessage();
	            if(LoginPageScript.mInstance != null)
                {
                	LoginPageScript.mInstance.Refresh();
                }
                
                if(GameApp.GetInstance().GetUserState().GetOnlineRegisted())
                {
                	GameApp.GetInstance().GetUserState().Achievement.CheckAchievement_Register();
                }
	            OnLoginFail();
	        }
		}
        else if (whichMsg.EventId == (int)UIMsgEventID.EID_OFFLINE_MODE)
        {
            if (buttonId == UIMsg.UIMsgButton.OK)
            {
                UIMsgBox.instance.CloseMessage();
				if(LoginPageScript.mInstance != null)
                {
                	LoginPageScript.mInstance.Refresh();
                }
                
                if(GameApp.GetInstance().GetUserState().GetOnlineRegisted())
                {
                	GameApp.GetInstance().GetUserState().Achievement.CheckAchievement_Register();
                }
                OnLoginFail();
            }
        }
        else if (whichMsg.EventId == (int)UIMsgEventID.EID_GOTO_MAINMENU)
        {
            if (buttonId == UIMsg.UIMsgButton.OK)
            {
                UIMsgBox.instance.CloseMessage();
				// A player who has not watched the void tutorial is sent to ShopAndCustomize2; the
				// page refresh, comparison screen hiding and mithril message still run in this
				// frame.
				if(TutorialManager.GetInstance().GetTutorialWatched(TutorialTriggerType.VOID_TUTORIAL) == false)
				{
					Application.LoadLevel("ShopAndCustomize2");
				}
                if(LoginPageScript.mInstance != null)
                {
                	LoginPageScript.mInstance.Refresh();
                }
                if (CompareRecordUI.mInstance != null)
                {
                	CompareRecordUI.mInstance.gameObject.SetActive(false);
                }
                ShowMithrilHandleMessage();
                GameApp.GetInstance().GetUserState().Achievement.CheckAchievement_Register();				
            }
        }
        else if (whichMsg.EventId == (int)UIMsgEventID.EID_DOWNLOAD_CORRECT)
        {
            if (buttonId == UIMsg.UIMsgButton.OK)
            {
                UIMsgBox.instance.CloseMessage();
            }
        }
		else if(whichMsg.EventId == (int)UIMsgEventID.EID_DOWNLOAD_SYNC)
		{
            // OK opens the options with the register page requested, while any other button starts
            // the delayed multiplayer flow.
            if (buttonId == UIMsg.UIMsgButton.OK)
            {
                LoginPageScript.mTurnToRegister = true;
                OnButtonClick(OptionButton);
            }
            else
            {
                mMultiplayClicked = true;
				mClickTime = Time.time;
				AudioManager.GetInstance().PlaySound (AudioName.MENU_DOOR_OPEN);
            }
            UIMsgBox.instance.CloseMessage();
		}
		else if(whichMsg.EventId == (int)UIMsgEventID.EID_SYNC_GO)
		{
            // OK on the sync reminder acts like a multiplayer click, so the same internet and
            // login checks apply.
            if (buttonId == UIMsg.UIMsgButton.OK)
            {
                OnButtonClick(MultiplayButton);
            }
            UIMsgBox.instance.CloseMessage();
		}
		else if(whichMsg.EventId == (int)UIMsgEventID.EID_MULMENU_REGIST)
		{
			// Only goes to MultiMenu if the message was queued by UpdateOrDownloadDataOver, which
			// sets isGoingToMultiMenu.
			if(buttonId == UIMsg.UIMsgButton.OK && isGoingToMultiMenu)
	        {
	            GotoMultiMenu();
	            isGoingToMultiMenu = false;
	        }
	        UIMsgBox.instance.CloseMessage();
		}
		else if(whichMsg.EventId == (int)UIMsgEventID.EID_ACHIEVEMENT_GOTO_OPTION)
		{
			// Cancel opens options on the login page; OK retries the account login if online, or
			// tells the player there is no connection.
			if(buttonId == UIMsg.UIMsgButton.Cancel)
            {
				LoginPageScript.mTurnToLogin = true;
                OnButtonClick(OptionButton);
            }
            else if(buttonId == UIMsg.UIMsgButton.OK)
			{
				if(GameApp.GetInstance().IsConnectedToInternet())
				{
					SwAccountLoginRequest request = new SwAccountLoginRequest (false);
	                GameApp.GetInstance().GetWWWManager().SendRequest (request);
                    if (UIMsgBox.instance.IsMessageShow() == false && (GameObject.Find("TutorialUI(Clone)") == null))
					{
						UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_11"), (byte)UIMsg.UIMsgBoxFlag.Cancel);
					}
				}
				else
				{
					UIMsgBox.instance.ShowConfirmMessage(LocalizationManager.GetInstance().GetString("LOC_MESSEGE_6"));
				}
			}
			AudioManager.GetInstance().PlaySound (AudioName.MENU_BOTTON_OK);
			UIMsgBox.instance.CloseMessage();
		}
        else if (whichMsg.EventId == (int)UIMsgEventID.EID_SEND_EMAIL)
        {
            // Resets the menu state and then, except in the Windows editor, opens a support email.
            Debug.Log("Send email.");
            UIMsgBox.instance.CloseMessage();
            OnLoginFail();
            // The subject is tagged with a platform label; platforms not listed here get an empty
            // tag.
            if(Application.platform != RuntimePlatform.WindowsEditor)
            {
	            string platform = string.Empty;
	            if(Application.platform == RuntimePlatform.IPhonePlayer)
	            {
	                platform = "[IOS]";
	            }
	            else if(Application.platform == RuntimePlatform.Android)
	            {
	                platform = "[Android]";
	            }
	            else if(Application.platform == RuntimePlatform.WP8Player)
	            {
	                platform = "[WP]";
	            }
	            
                AudioManager.GetInstance().PlaySound (AudioName.MENU_BOTTON_OK);
	            string subject = LocalizationManager.GetInstance().GetString("LOC_REPORTMAIL_4") + platform;
	            string body = LocalizationManager.GetInstance().GetString("LOC_REPORTMAIL_5");
	            string system = LocalizationManager.GetInstance().GetString("LOC_REPORTMAIL_6");
	            string info1 = "Version: " + GameApp.GetInstance().GetUserState().readVersion;
	            string info2 = "ID: " + GameApp.GetInstance().GetUserState().GetOnlineUserId();
	            string info3 = "Language: " + LocalizationManager.GetInstance().currentLanguage;
	            string info4 = "Device: " + SystemInfo.deviceModel;
	            string info5 = "System: " + SystemInfo.operatingSystem;
	            string info6 = "UUID: " + GameApp.GetInstance().UUID;
	            // The body is the localized text followed by blank lines and one line each for
	            // version, online id, language, device, operating system and UUID, separated by
	            // the encoded newline %0A.
	            string email = "mailto:support@studio.example" + "?subject=" + subject + "&body=" + body + "%0A%0A%0A%0A%0A%0A" + system + "%0A"
	                + info1 + "%0A" + info2 + "%0A" + info3 + "%0A" + info4 + "%0A" + info5 + "%0A" + info6;//SW-1123
	            // Spaces are encoded as %20 so that the mailto URL can be opened.
	            Application.OpenURL(email.Replace(" ", "%20"));
            }
        }
        else if (whichMsg.EventId == (int)UIMsgEventID.EID_EXIT_GAME)
        {
            // OK saves and quits; any other button closes the dialog and lets Escape open it
            // again.
            if (buttonId == UIMsg.UIMsgButton.OK)
            {
                GameApp.GetInstance().Save();
                Application.Quit();
            }
            else
            {
                UIMsgBox.instance.CloseMessage();
                IsDispayQuitDlog = true;
            }
        }
	}
    
    /// <summary>
    /// Reuses an existing _EffectRoot or creates one with an EffectPool that survives scene loads,
    /// so only one pool exists across scenes.
    /// </summary>
    public void InitEffectRoot()
    {
        EffectRoot = GameObject.Find("_EffectRoot");
        if(EffectRoot == null)
        {
	        EffectRoot = new GameObject("_EffectRoot");
			EffectRoot.AddComponent<EffectPool>();
			DontDestroyOnLoad(EffectRoot);
		}
    }
    
    /// <summary>
    /// Starts the same delayed multiplayer flow as a click, without the internet or login checks.
    /// </summary>
    public void GoMultiMenuForQuickRegist()
    {
        mMultiplayClicked = true;
		mClickTime = Time.time;
		AudioManager.GetInstance().PlaySound (AudioName.MENU_DOOR_OPEN);
    }
    
    
    /// <summary>
    /// Uses the stored language when one is set; otherwise maps the device language key and stores
    /// the result in the LocalizationManager.
    /// </summary>
    public void InitLanguage()
    {
        
        string appLanguage = ExternScript.GetCurrentLanguage();
        Debug.Log("The current language key is " + appLanguage);
        EUserLanguage userLanguage = GameApp.GetInstance().GetUserState().GetUserLanguage();
        //if user is using this app for the first time, set language from the device
        if(userLanguage == EUserLanguage.NOT_DEFINE)
        {
            // Chinese keys are matched in full because traditional and simplified share the "zh"
            // prefix.
            switch(appLanguage)
            {
            //chinese sample
            case "zh-Hant":
            case "zh-Hant-CN":
            case "zh-HK":
            case "zh-TW":
                userLanguage = EUserLanguage.CHINESE_TRADITIONAL;
                break;
            case "zh-Hans":
            case "zh-Hans-CN":
                userLanguage = EUserLanguage.CHINESE_SIMPLIFIED;
                break;
            // Other keys are matched on their first two characters, so "fr-CA" maps to French, and
            // an unlisted one such as "pt-BR" falls back to English.
            default:
                    // if sth. not found in chinese, then it may be other languages
                // cut equipLanguage and judge again.
                string sytemLang = appLanguage.Substring(0,2);
                switch(sytemLang)
                {
                    // English sample
                case "en":
                    userLanguage = EUserLanguage.ENGLISH;
                    // French sample
                    break;
                case "fr":
                    userLanguage = EUserLanguage.FRENCH;
                    break;
                    // German sample
                case "de":
                    userLanguage = EUserLanguage.GERMAN;
                    break;
                    // Korean sample
                case "ko":
                    userLanguage = EUserLanguage.KOREAN;
                    break;
                    // Spanish sample
                case "es":
                    userLanguage = EUserLanguage.SPANISH;
                    break;
                    // Japaness sample
                case "ja":
                    userLanguage = EUserLanguage.JAPANESE;
                    break;
                    // Russia sample
                case "ru":
                    userLanguage = EUserLanguage.RUSSIAN;
                    break;
                default:
                    // if unknown, set to English
                    userLanguage = EUserLanguage.ENGLISH;
                    break;
                }
                break;
            }
        }
        //otherwise, use language in userstate.xml
        LocalizationManager.GetInstance().currentLanguage = userLanguage;

        Debug.Log("The current language is " + LocalizationManager.GetInstance().currentLanguage);
    }

	/// <summary>
	/// Hands both atlas materials to the atlas manager and applies the out-of-game one right away.
	/// </summary>
	private void InitWordAtlas()
    {
        UIAtlasManager.Mat_InGame = AtlasMaterial_Runtime;
        UIAtlasManager.Mat_OutOfGame = AtlasMaterial;
        UIAtlasManager.UpdateMatOutOfGame();
    }
    
    /// <summary>
    /// Keeps at most 50 PNG files in the Documents folder of persistent data by deleting the oldest
    /// ones.
    /// </summary>
    void RemovePhoto()
	{
		string folderPath = Application.persistentDataPath + "/Documents";
		if(Directory.Exists(folderPath))
		{
			int maxFileNumber = 50;
			string[] photoFiles = Directory.GetFiles(folderPath, "*.png");
			// Nothing is touched at 50 files or fewer.
			if (photoFiles.Length > maxFileNumber)
			{
				List<PhotoInfo> photoInfos = new List<PhotoInfo>();
				foreach (string photo in photoFiles)
				{
				    FileInfo fi = new FileInfo(photo);
				    PhotoInfo image;
				    image.fileName = photo;
				    image.time = fi.CreationTime.Ticks;
				    photoInfos.Add(image);
				}
				// Sorts oldest first, so with 53 files the loop deletes the entries at indices 0
				// to 2, leaving the 50 newest.
				photoInfos.Sort(SortByTime);
				
				for (int i = 0; i <photoFiles.Length - maxFileNumber; i++)
				{
				    File.Delete(photoInfos[i].fileName);
				}
			}
		}
	}
    
    /// <summary>
    /// Orders photos by ascending creation ticks.
    /// </summary>
    public static int SortByTime(PhotoInfo a, PhotoInfo b)
    {
        if (a.time - b.time < 0)
        {
            return -1;
        }
        else if (a.time - b.time > 0)
        {
            return 1;
        }
        return 0;
    }
	
	/// <summary>
	/// Ends a download or upload: the server record is dropped and the wait message closed, and
	/// outside registration the player goes on to MultiMenu.
	/// </summary>
	public void UpdateOrDownloadDataOver()
	{
		ClearRecordFromServer();
		
		UIMsgBox.instance.CloseMessage();
		// A pending mithril message is shown first, and its OK later triggers the scene change
		// through isGoingToMultiMenu.
		if (!bIsRegist)
		{
			if(mithrilHandlerMessage != string.Empty)
			{
				ShowMithrilHandleMessage();
				isGoingToMultiMenu = true;
			}
			else
			{
				GotoMultiMenu();
			}
		}
	}
	
	/// <summary>
	/// SW-3317 do login background
	/// </summary>
	void LoginBackground()
	{
		// Both values are in DateTime ticks; a background login request is sent only when more
		// than the stored interval has passed since the last login.
		long lastLoginTime = GameApp.GetInstance().GetUserState().GetLastLoginTicks();
		long interval = GameApp.GetInstance().GetUserState().GetNextLoginInterval();
		long now = DateTime.Now.Ticks;
		if(now - lastLoginTime > interval)
		{
			SwBackgroundLoginRequest request = new SwBackgroundLoginRequest();
			GameApp.GetInstance().GetWWWManager().SendRequest(request);
		}
	}
	
	/// <summary>
	/// Queues text for ShowMithrilHandleMessage; an empty string clears the queue.
	/// </summary>
	public void SetMithrilHandleMessage(string value)
    {
        mithrilHandlerMessage = value;
    }

    /// <summary>
    /// Shows the queued text once, with the EID_MULMENU_REGIST id, and empties it so it is not
    /// shown twice.
    /// </summary>
    public void ShowMithrilHandleMessage()
    {
        if (mithrilHandlerMessage != string.Empty)
        {
            UIMsgBox.instance.ShowMessage(this, mithrilHandlerMessage, (byte)UIMsg.UIMsgBoxFlag.ConfirmThenClose, (byte)UIMsgEventID.EID_MULMENU_REGIST);
            mithrilHandlerMessage = string.Empty;
        }
    }
}
