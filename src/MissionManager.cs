/*
 * Lazily created singleton. Init must load the mission sheet before LevelStart, which resets the
 * per-stage state and then creates, configures and starts a Mission subclass for each matching
 * row. Loop totals the protected items' HP, folds each mission's process into failed, all-done and
 * main-done flags, and sets the world's game state, with a failure taking precedence over a win.
 * The vehicle-kill type and amount properties are kept here and counted by OnVehicleKillEnemy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The missions of the selected stage: created from its rows of the mission sheet, checked every frame, their targets shown anew on each one's interval; they end the stage won or lost.
public class MissionManager
{
	private static MissionManager mInstance;

	private GameDataTable mMissionTable;
	private List<Mission> mMissions = new List<Mission>();
	private float mLastRefreshTime;

	public bool MainMissionFinished { get; private set; }

	public int ProtectedItemHpPercentage { get; private set; }

	public int DamageToSpecialEnemy { get; set; }

	public EVehicleType VehicleKillEnemyType { get; set; }

	public int VehicleKillEnemyAmount { get; set; }

	public EVehicleWeaponType VehicleWeaponKillEnemyType { get; set; }

	public int VehicleWeaponKillEnemyAmount { get; set; }

	public static MissionManager GetInstance()
	{
		if (mInstance == null)
		{
			mInstance = new MissionManager();
		}
		return mInstance;
	}

	public void Init()
	{
		mMissionTable = GameDataManager.GetInstance().GetGameDataTable(DataFileName.MISSION, DataSheetName.MISSIONS);
	}

	public GameDataTable GetMissionTable()
	{
		return mMissionTable;
	}

	public List<Mission> GetMissions()
	{
		return mMissions;
	}

	public void LevelStart()
	{
		mMissions.Clear();
		MainMissionFinished = false;
		DamageToSpecialEnemy = 0;
		// Negative infinity lets the first mission with a positive interval refresh on the first
		// Loop; its refresh then restarts the clock.
		mLastRefreshTime = float.NegativeInfinity;
		// The order of rows in the sheet becomes the order of mMissions.
		for (int row = 0; row < mMissionTable.Count; row++)
		{
			if (IsSelectedStageRow(row))
			{
				Mission mission = Create(GetMissionType(row));
				mission.LoadConfig(row);
				mission.LevelStart();
				mMissions.Add(mission);
			}
		}
	}

	public bool IsSelectedStageRow(int row)
	{
		UserState user = GameApp.GetInstance().GetUserState();
		return mMissionTable.GetInt(row, (int)Mission.EMissionColumn.STAGE) == user.GetSelectedStageIndexGeneral() && mMissionTable.GetInt(row, (int)Mission.EMissionColumn.SUB_STAGE) == user.GetSelectedSubStageIndexGeneral();
	}

	public MissionType GetMissionType(int row)
	{
		return (MissionType)Enum.Parse(typeof(MissionType), mMissionTable.GetString(row, (int)Mission.EMissionColumn.TYPE));
	}

	private static Mission Create(MissionType type)
	{
		switch (type)
		{
		case MissionType.BASE_DESTRUCTION:
			return new MissionBaseDestruction();
		case MissionType.DESTINATION:
			return new MissionDestination();
		case MissionType.PICKUP:
			return new MissionPickup();
		case MissionType.PLAYER_STATUS:
			return new MissionPlayerStatus();
		case MissionType.PROTECTION:
			return new MissionProtection();
		case MissionType.PROTECTION_MOVE:
			return new MissionProtectionMove();
		case MissionType.PROTECTION_NPC:
			return new MissionProtectionNPC();
		case MissionType.RANDOM_DESTRUCTION:
			return new MissionRandomDestruction();
		case MissionType.SURVIVAL:
			return new MissionSurvival();
		case MissionType.VEHICLE_KILL_ENEMY:
			return new MissionVehicleKillEnemy();
		default:
			// Every type not listed above gets the vehicle-weapon kill mission.
			return new MissionVehicleWeaponKillEnemy();
		}
	}

	// The player-status missions are side conditions: the others are the main mission, and their end starts the side ones' end checks.
	public void Loop()
	{
		// With no missions, the game state is left alone and ProtectedItemHpPercentage keeps its
		// last value.
		if (mMissions.Count == 0)
		{
			return;
		}
		GameWorld world = GameApp.GetInstance().GetGameWorld();
		int hp = 0;
		int maxHp = 0;
		foreach (ProtectedItem item in world.GetProtectedItems())
		{
			hp += item.Hp;
			maxHp += item.MaxHp;
		}
		// No protected items counts as full. Items at 30/50 and 20/50 give 50*100/100 = 50, and
		// integer division rounds down.
		ProtectedItemHpPercentage = maxHp == 0 ? 100 : hp * 100 / maxHp;
		bool failed = false;
		bool allDone = true;
		bool mainDone = true;
		foreach (Mission mission in mMissions)
		{
			EMissionProcess process = mission.CheckIfComplete();
			failed |= process == EMissionProcess.FAIL;
			allDone &= process == EMissionProcess.SUCCESS;
			// Player-status missions never hold mainDone back. A succeeded main mission beside a
			// running player-status one gives mainDone true and allDone false.
			mainDone &= process == EMissionProcess.SUCCESS || mission.Type == MissionType.PLAYER_STATUS;
			// One mLastRefreshTime serves every mission, and a refresh resets it before later
			// missions in the same pass are checked.
			if (mission.mMissionRefreshInterval > 0f && Time.time - mLastRefreshTime >= mission.mMissionRefreshInterval)
			{
				mission.ReFreshMissionTarget();
				SetLastRefreshTime();
			}
		}
		// This is recomputed on every call, so it turns false again if a main mission leaves
		// SUCCESS.
		MainMissionFinished = mainDone;
		if (failed)
		{
			// The state is set again on every call while the condition holds.
			world.SetGameState(GameState.GameOverUILose);
		}
		else if (allDone)
		{
			world.SetGameState(GameState.GameOverUIWin);
		}
	}

	/// <summary>
	/// Callable from outside Loop to restart the shared refresh clock.
	/// </summary>
	public void SetLastRefreshTime()
	{
		mLastRefreshTime = Time.time;
	}

	// A vehicle killed an enemy: the kill counts for the vehicle-kill missions of that vehicle and of that weapon.
	public void OnVehicleKillEnemy(EVehicleType vehicle, EVehicleWeaponType weapon)
	{
		// Only kills that match the set types count. LevelStart does not reset these amounts.
		if (vehicle == VehicleKillEnemyType)
		{
			VehicleKillEnemyAmount++;
		}
		if (weapon == VehicleWeaponKillEnemyType)
		{
			VehicleWeaponKillEnemyAmount++;
		}
	}

	public static void SetMissionGameObjectState(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}
