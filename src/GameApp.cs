/*
 * GameApp is a single instance created with the class. It holds the game mode, user state, HTTP
 * manager and UI state manager, plus the stage's world and socket connection. CreateGameAppScript
 * makes one persistent object that lives across scene loads. OnLevelLoaded only raises a flag, and
 * the next Loop finds the stage's MainScript and initialises it. Save and Load write and read the
 * save file in the persistent data folder.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using UnityEngine;

public class GameApp
{
	private static GameApp mInstance = new GameApp();

	private GameAppScript mGameAppScript;
	private GameWorld mGameWorld;
	private GameMode mGameMode = new GameMode();

	public bool isMainMenuLoaded;
	private bool mLevelLoaded;
	public bool isAdInitFinished;
	private UserState mUserState = new UserState();
	private NetworkManager mNetworkManager;
	private WWWManager mWWWManager = new WWWManager();
	private UIStateManager mUIStateManager = new UIStateManager();

	public static GameApp GetInstance()
	{
		return mInstance;
	}

	public void CreateGameAppScript()
	{
		// A second call keeps the first object, which DontDestroyOnLoad carries across scene
		// loads.
		if (mGameAppScript != null)
		{
			return;
		}
		GameObject obj = new GameObject("GameApp");
		UnityEngine.Object.DontDestroyOnLoad(obj);
		mGameAppScript = obj.AddComponent<GameAppScript>();
	}

	public void Loop(float deltaTime)
	{
		// A loaded stage's MainScript is initialised on the first frame after its Start.
		if (mLevelLoaded)
		{
			mLevelLoaded = false;
			MainScript main = UnityEngine.Object.FindObjectOfType(typeof(MainScript)) as MainScript;
			if (main != null)
			{
				main.Init();
			}
		}
		PostProcessRender.GetInstance().Update();
		FogRender.GetInstance().Update();
		mWWWManager.Loop();
	}

	public void OnLevelLoaded()
	{
		mLevelLoaded = true;
	}

	public void LateLoop(float deltaTime)
	{
	}

	public GameMode GetGameMode()
	{
		return mGameMode;
	}

	public GameWorld GetGameWorld()
	{
		return mGameWorld;
	}

	public void CreateGameWorld()
	{
		mGameWorld = new GameWorld();
		mGameWorld.Init();
	}

	public UserState GetUserState()
	{
		return mUserState;
	}

	public void Save()
	{
		// Language, item counts and loadout are copied into the user state first, so the file gets
		// their current values.
		mUserState.SetUserLanguage(LocalizationManager.GetInstance().currentLanguage);
		mUserState.StoreItemCounts();
		mUserState.StoreLoadout();
		// CreateDirectory does nothing if the folder already exists; the writer replaces any
		// earlier save.
		Directory.CreateDirectory(Application.persistentDataPath);
		using (StreamWriter writer = new StreamWriter(GetSavePath()))
		{
			UserStateFile.Write(mUserState, writer);
		}
	}

	// 0: read fine; 1: the save is damaged; 2: there is no save yet.
	public byte Load()
	{
		if (!File.Exists(GetSavePath()))
		{
			return 2;
		}
		// Parse errors from a damaged file map to 1; other exceptions, such as I/O errors, pass to
		// the caller.
		try
		{
			using (StreamReader reader = new StreamReader(GetSavePath()))
			{
				if (!UserStateFile.Read(mUserState, reader))
				{
					return 1;
				}
			}
		}
		catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException || e is InvalidCastException)
		{
			return 1;
		}
		// Only a successful read changes the current language.
		LocalizationManager.GetInstance().currentLanguage = mUserState.GetUserLanguage();
		return 0;
	}

	private string GetSavePath()
	{
		return Path.Combine(Application.persistentDataPath, UserStateFile.FILE_NAME);
	}

	public string UUID
	{
		get
		{
			// Created once and stored: a Guid in "N" format, 32 hex digits with no dashes, read
			// back trimmed on each call.
			string path = Path.Combine(Application.persistentDataPath, "uuid.txt");
			if (!File.Exists(path))
			{
				Directory.CreateDirectory(Application.persistentDataPath);
				File.WriteAllText(path, Guid.NewGuid().ToString("N"));
			}
			return File.ReadAllText(path).Trim();
		}
	}

	public string MacAddress
	{
		get
		{
			foreach (NetworkInterface network in NetworkInterface.GetAllNetworkInterfaces())
			{
				// Returns the first non-loopback interface with a hardware address, as hex digits
				// with no separators, or an empty string when there is none.
				if (network.NetworkInterfaceType != NetworkInterfaceType.Loopback && network.GetPhysicalAddress().GetAddressBytes().Length > 0)
				{
					return network.GetPhysicalAddress().ToString();
				}
			}
			return string.Empty;
		}
	}

	// Online here means the login server (LOGIN_SERVER_ADDRESS in Resources/Settings.txt) takes a connection.
	public bool IsConnectedToInternet()
	{
		// The address is split at ':' into the host and the port.
		string[] hostAndPort = SwLoginRequest.LOGIN_SERVER_ADDRESS.Split(':');
		using (TcpClient client = new TcpClient())
		{
			try
			{
				// Waits up to 1000 ms. A timeout returns false, and a failed connect surfaces as
				// AggregateException, which also returns false.
				return client.ConnectAsync(hostAndPort[0], int.Parse(hostAndPort[1])).Wait(1000);
			}
			catch (AggregateException)
			{
				return false;
			}
		}
	}

	public void CreateNetwork(string ip, int port)
	{
		mNetworkManager = new NetworkManager();
		mNetworkManager.Connect(ip, port);
	}

	public void DestoryNetWork()
	{
		if (mNetworkManager != null)
		{
			// Closing and then nulling makes repeated calls do nothing and lets a later
			// CreateNetwork start fresh.
			mNetworkManager.CloseConnection();
			mNetworkManager = null;
		}
	}

	public NetworkManager GetNetworkManager()
	{
		return mNetworkManager;
	}

	public UIStateManager GetUIStateManager()
	{
		return mUIStateManager;
	}

	public WWWManager GetWWWManager()
	{
		return mWWWManager;
	}

	public void StartHttpRequestThread()
	{
		mWWWManager.Start();
	}
}
