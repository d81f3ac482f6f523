/*
 * GameApp.CreateGameWorld builds the world after a stage loads. Init needs a PlayerSpawn object in
 * the scene and spawns one enemy for each stages-sheet row that names the loaded scene. While
 * Playing, Loop updates the local player, each enemy, the protected items and the missions, then
 * runs either the online sync or the offline death check; LateLoop moves the camera afterwards.
 * Enemies sit in a Hashtable keyed by their object name, which is also their Name, so dead ones
 * are removed by name. In a game-over state, once GAME_OVER_DELAY seconds pass, a win opens the
 * result page and a loss returns to the menu.
 */
using System.Collections;
using System.Collections.Generic;
using FinalSpeedSchema;
using UnityEngine;

// The running stage: the players, the enemies of the stage sheet's rows for this scene, the camera, the HUD and the missions with their robots, protected items and radar points; online, the other players of the room, the online HUD and the VS rules.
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
	public const string HUD_ONLINE_PREFAB = "UI/HUD/Prefab/HUDOnline";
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
	private Vector3 mSentPosition;
	/// <summary>
	/// NaN never equals any angle, so the first LoopOnline always sends, and setting it back to NaN
	/// forces another send.
	/// </summary>
	private float mSentAngle = float.NaN;
	public BattleInfo BattleInfo = new BattleInfo();
	public VsModeLogic VsBattleLogic;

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
		Object.Instantiate(Resources.Load(GameApp.GetInstance().GetGameMode().IsMultiPlayer() ? HUD_ONLINE_PREFAB : HUD_PREFAB));
		if (GameApp.GetInstance().GetGameMode().IsVSMode())
		{
			VsBattleLogic = new VsModeLogic();
		}

		GameDataTable stage = GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, DataSheetName.STAGES);
		for (int row = 0; row < stage.Count; row++)
		{
			if (stage.GetString(row, (int)EStageColumn.SCENE) == Application.loadedLevelName)
			{
				// Each matching row names a spawn object and an enemy type; the type text must be
				// an EnemyType name, since Enum.Parse throws otherwise.
				SpawnEnemy((EnemyType)System.Enum.Parse(typeof(EnemyType), stage.GetString(row, (int)EStageColumn.ENEMY_TYPE)), GameObject.Find(stage.GetString(row, (int)EStageColumn.SPAWN_POINT)).transform);
			}
		}
		MissionManager.GetInstance().LevelStart();
		SetGameState(GameState.Playing);
	}

	private void SpawnEnemy(EnemyType type, Transform point)
	{
		GameObject enemyObject = Object.Instantiate(Resources.Load(ENEMY_PREFAB_FOLDER + type), point.position, point.rotation) as GameObject;
		// Pre-increment gives the first enemy id 1 and the name Enemy_1; that name keys mEnemies
		// and becomes Enemy.Name in Init.
		enemyObject.name = "Enemy_" + (++mNextEnemyID);
		// Only FROST_STONE gets a subclass; every other type runs the plain Enemy logic.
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
			// Iterates over a copy, because dead enemies are removed from the Hashtable inside the
			// loop.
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
			if (GameApp.GetInstance().GetGameMode().IsMultiPlayer())
			{
				LoopOnline();
			}
			else if (!mLocalPlayer.InPlayingState())
			{
				// Offline only: the local player leaving play ends the stage as a loss.
				SetGameState(GameState.GameOverUILose);
			}
		}
		else if ((mState == GameState.GameOverUILose || mState == GameState.GameOverUIWin) && !Exit && !mLeaving && Time.time - mStateTime > GAME_OVER_DELAY)
		{
			// Reached once GAME_OVER_DELAY has passed since the state was set, so a loss at 10 s
			// leaves after 13 s; mLeaving stops this from running again.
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

	// Online a death waits for the rebirth button, and the local player's pose goes to the room whenever it changes.
	private void LoopOnline()
	{
		HUDOnline hud = (HUDOnline)HUDBase.instance;
		// Shown once per death: the active check stops this from repeating every frame.
		if (!mLocalPlayer.InPlayingState() && !hud.RebirthOnline.activeSelf)
		{
			hud.HideWhenWaitingRebirth();
			hud.RebirthOnline.SetActive(true);
		}
		Transform body = mLocalPlayer.GetTransform();
		// Sends only on change, comparing exact floats, so any movement or turn sends a packet.
		if (body.position != mSentPosition || body.eulerAngles.y != mSentAngle)
		{
			mSentPosition = body.position;
			mSentAngle = body.eulerAngles.y;
			GameApp.GetInstance().GetNetworkManager().SendRequest(new SendTransformStateRequest(mSentPosition, body.eulerAngles));
		}
	}

	// A packet of the room: this player's team, a new player (shown at the spawn), or another player's in-battle packet, relayed with the sender's id before its body.
	public void OnPacket(ReceivedPacket packet)
	{
		BytesBuffer body = packet.body;
		if (packet.id == RequestID.GET_SCENE_STATE)
		{
			mLocalPlayer.Team = (TeamName)body.ReadByte();
			return;
		}
		if (packet.id == RequestID.NEW_PLAYER)
		{
			Transform spawn = GameObject.Find(PLAYER_SPAWN).transform;
			RemotePlayer player = new RemotePlayer();
			// Body layout: user id int, name string, team byte. C# evaluates arguments left to
			// right, which matches that order.
			player.Init(Object.Instantiate(Resources.Load(PLAYER_PREFAB), spawn.position, spawn.rotation) as GameObject, body.ReadInt(), body.ReadString(), (TeamName)body.ReadByte());
			player.GetObject().name = "RemotePlayer_" + player.Name;
			mRemotePlayers.Add(player);
			// Forces the next LoopOnline to send the local pose, so the newcomer receives it.
			mSentAngle = float.NaN;
			return;
		}
		// Every other packet starts with the sender's id; an id that matches no remote player
		// drops the packet.
		RemotePlayer sender = GetPlayerByUserID(body.ReadInt()) as RemotePlayer;
		if (sender == null)
		{
			return;
		}
		switch (packet.id)
		{
		case (int)ENetworkEvent.POSITION_STATE_REQUEST:
			// Position comes as three shorts in tenths, then the yaw in tenths; for example, 125
			// becomes 12.5, and a short limits each coordinate to ±3276.7.
			sender.GetTransform().position = new Vector3(body.ReadShort(), body.ReadShort(), body.ReadShort()) / 10f;
			sender.GetTransform().eulerAngles = new Vector3(0f, body.ReadShort() / 10f, 0f);
			break;
		case RequestID.PLAYER_HIT_PLAYER:
			// Applies only hits aimed at the local player. One byte is skipped, then a gun id byte
			// picks, from the local user's weapons, the Damage to deal.
			if (body.ReadInt() == mLocalPlayer.GetChannelID())
			{
				body.ReadByte();
				mLocalPlayer.OnHit(new DamageProperty(sender, (int)GameApp.GetInstance().GetUserState().GetWeapons()[(GunId)body.ReadByte()].Damage));
			}
			break;
		case RequestID.CHANGE_POINT_CONTROLLER:
			// A point index byte, then the byte for the team that now controls that point.
			VsBattleLogic.GetPoint(body.ReadByte()).Controller = (TeamName)body.ReadByte();
			break;
		case RequestID.PLAYER_REBIRTH:
			sender.Rebirth();
			break;
		case RequestID.LEAVE_ROOM:
			// Drops the player from the list and destroys its object.
			mRemotePlayers.Remove(sender);
			Object.Destroy(sender.GetObject());
			break;
		}
	}

	public void LateLoop(float deltaTime)
	{
		// The vehicle animation is adjusted before the camera follows.
		if (mLocalPlayer.mVehicle != null)
		{
			mLocalPlayer.mVehicle.AdjustAnimationInLateUpdate(deltaTime);
		}
		mCamera.Loop();
	}

	public void SetGameState(GameState state)
	{
		mState = state;
		// The game-over delay counts from this time.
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

	public Player GetPlayerByUserID(int userID)
	{
		// The local player is checked first; the result is null when no player has that id.
		return mLocalPlayer.GetChannelID() == userID ? mLocalPlayer : mRemotePlayers.Find(p => p.GetChannelID() == userID);
	}

	public Player GetPlayerByObject(GameObject obj)
	{
		return mLocalPlayer.GetObject() == obj ? mLocalPlayer : mRemotePlayers.Find(p => p.GetObject() == obj);
	}

	// The battle's cash and experience are already the user's: they go to the save.
	public void SubmitBattleScores()
	{
		GameApp.GetInstance().Save();
	}

	public Hashtable GetEnemies()
	{
		return mEnemies;
	}

	public object GetEnemyByID(string name)
	{
		// The Hashtable indexer returns null for an unknown name.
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
		// Removes every point on that transform, not just the first.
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
		// Adds a T only when the object has none.
		T component = obj.GetComponent<T>();
		if (component == null)
		{
			component = obj.AddComponent<T>();
		}
		return component;
	}
}
