using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The running stage: the players, the enemies of the stage sheet's rows for this scene, the camera, the HUD and the missions with their robots, protected items and radar points.
public class GameWorld
{
	public enum EStageColumn
	{
		SCENE = 0,
		SPAWN_POINT = 1,
		ENEMY_TYPE = 2,
	}

	public const string PLAYER_SPAWN = "PlayerSpawn";
	public const string PLAYER_PREFAB = "Player/Player";
	public const string ENEMY_PREFAB_FOLDER = "Enemy/";
	public const string HUD_PREFAB = "UI/HUD/Prefab/HUD";
	public const string RESULT_PAGE_PREFAB = "UI/ResultPage/Prefab/ResultPageUI";
	private const float GAME_OVER_DELAY = 3f;

	private GameCamera mCamera;
	private GameState mState;
	private float mStateTime;
	private bool mLeaving;
	private LocalPlayer mLocalPlayer;
	private List<RemotePlayer> mRemotePlayers = new List<RemotePlayer>();
	private Hashtable mEnemies = new Hashtable();
	private int mNextEnemyID;
	private BossCoop mBossCoop = new BossCoop();
	private List<RadarPoint> mRadarPoints = new List<RadarPoint>();
	private List<Robot> mRobots = new List<Robot>();
	private List<ProtectedItem> mProtectedItems = new List<ProtectedItem>();

	public int TotalEnemyKilled { get; set; }

	public bool Exit { get; set; }

	public GameState State
	{
		get { return mState; }
	}

	public void Init()
	{
		Transform spawn = GameObject.Find(PLAYER_SPAWN).transform;
		GameObject playerObject = Object.Instantiate(Resources.Load(PLAYER_PREFAB), spawn.position, spawn.rotation) as GameObject;
		mLocalPlayer = new LocalPlayer();
		mLocalPlayer.Init(playerObject, GameApp.GetInstance().GetUserState());
		mCamera = new GameCamera();
		mCamera.ChangeTarget(playerObject.transform);
		Object.Instantiate(Resources.Load(HUD_PREFAB));

		GameDataTable stage = GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, DataSheetName.STAGES);
		for (int row = 0; row < stage.Count; row++)
		{
			if (stage.GetString(row, (int)EStageColumn.SCENE) == Application.loadedLevelName)
			{
				SpawnEnemy((EnemyType)System.Enum.Parse(typeof(EnemyType), stage.GetString(row, (int)EStageColumn.ENEMY_TYPE)), GameObject.Find(stage.GetString(row, (int)EStageColumn.SPAWN_POINT)).transform);
			}
		}
		MissionManager.GetInstance().LevelStart();
		SetGameState(GameState.Playing);
	}

	private void SpawnEnemy(EnemyType type, Transform point)
	{
		GameObject enemyObject = Object.Instantiate(Resources.Load(ENEMY_PREFAB_FOLDER + type), point.position, point.rotation) as GameObject;
		enemyObject.name = "Enemy_" + (++mNextEnemyID);
		Enemy enemy = type == EnemyType.FROST_STONE ? new FrostStone() : new Enemy();
		enemy.mEnemyType = type;
		enemy.EnemyID = mNextEnemyID;
		mEnemies[enemyObject.name] = enemy;
		enemy.Init(enemyObject);
	}

	public void Loop(float deltaTime)
	{
		if (mState == GameState.Playing)
		{
			mLocalPlayer.Loop(deltaTime);
			foreach (Enemy enemy in new ArrayList(mEnemies.Values))
			{
				enemy.DoLogic(deltaTime);
				if (enemy.IsDead)
				{
					mEnemies.Remove(enemy.Name);
					Object.Destroy(enemy.GetObject());
				}
			}
			foreach (ProtectedItem item in mProtectedItems)
			{
				item.Loop(deltaTime);
			}
			MissionManager.GetInstance().Loop();
			if (!mLocalPlayer.InPlayingState())
			{
				SetGameState(GameState.GameOverUILose);
			}
		}
		else if ((mState == GameState.GameOverUILose || mState == GameState.GameOverUIWin) && !Exit && !mLeaving && Time.time - mStateTime > GAME_OVER_DELAY)
		{
			mLeaving = true;
			if (mState == GameState.GameOverUIWin)
			{
				Object.Instantiate(Resources.Load(RESULT_PAGE_PREFAB));
			}
			else
			{
				Leave();
			}
		}
	}

	// Back to the menu behind the stage end's loading tip.
	public void Leave()
	{
		LoadingUIScript.mInstance.ShowAfterMissionTip(mState, MissionType.NONE, mState == GameState.GameOverUIWin, false);
		LoadLevel("StartMenu", ELevelType.MENU);
	}

	public void LateLoop(float deltaTime)
	{
		if (mLocalPlayer.mVehicle != null)
		{
			mLocalPlayer.mVehicle.AdjustAnimationInLateUpdate(deltaTime);
		}
		mCamera.Loop();
	}

	public void SetGameState(GameState state)
	{
		mState = state;
		mStateTime = Time.time;
	}

	public LocalPlayer GetLocalPlayer()
	{
		return mLocalPlayer;
	}

	public List<RemotePlayer> GetRemotePlayers()
	{
		return mRemotePlayers;
	}

	public Hashtable GetEnemies()
	{
		return mEnemies;
	}

	public object GetEnemyByID(string name)
	{
		return mEnemies[name];
	}

	public Robot CreateRobot(ERobotType type, Vector3 position, Quaternion rotation)
	{
		Robot robot = new Robot(type);
		robot.SpawnPosition = position;
		robot.spawnRotation = rotation;
		robot.Init();
		mRobots.Add(robot);
		return robot;
	}

	public List<Robot> GetRobotList()
	{
		return mRobots;
	}

	public void AddProtectedItem(ProtectedItem item)
	{
		mProtectedItems.Add(item);
	}

	public void AddProtectedNPC(Robot robot)
	{
		mProtectedItems.Add(robot);
	}

	public List<ProtectedItem> GetProtectedItems()
	{
		return mProtectedItems;
	}

	public void AddRadarPoint(string tag, string key, Transform transform, bool needArrow = false)
	{
		RadarPoint point = new RadarPoint();
		point.Tag = tag;
		point.Key = key;
		point.Transform = transform;
		point.NeedArrow = needArrow;
		mRadarPoints.Add(point);
	}

	public void RemoveRadarPointByTransform(Transform transform)
	{
		mRadarPoints.RemoveAll(p => p.Transform == transform);
	}

	public List<RadarPoint> GetRadarPoints()
	{
		return mRadarPoints;
	}

	public ObjectPool GetEffectPool(EffectPoolType type)
	{
		return EffectPool.GetInstance().GetEffectPool(type);
	}

	public BossCoop GetBossCoop()
	{
		return mBossCoop;
	}

	public GameCamera GetCamera()
	{
		return mCamera;
	}

	public static void LoadLevel(string sceneName, ELevelType levelType)
	{
		Application.LoadLevel(sceneName);
	}

	public static T GetComponent<T>(GameObject obj) where T : Component
	{
		T component = obj.GetComponent<T>();
		if (component == null)
		{
			component = obj.AddComponent<T>();
		}
		return component;
	}
}
