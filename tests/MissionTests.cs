/*
 * Plays each mission type on the stage, choosing the substage and easy mode through the save. It
 * drives the local player by moving it, holding keys or calling the game's methods, and checks the
 * mission text, world state, radar and the return to the menu. Enter can first clear the enemy
 * ahead by firing. A test that wins calls AssertWonAndBackAtTheMenu, which requires no exceptions
 * were recorded.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MissionTests
{
	// Enters the stage with the selected substage's missions; the player first shoots the enemy ahead, which would hunt it.
	private static GameWorld Enter(int subStage, bool killEnemy = true)
	{
		GameWorld world = StageTests.Enter(StageScenes.STAGE, "mSelectedSubStageIndex=" + subStage + "\nmSelectedDifficultMode=EASY");
		if (killEnemy)
		{
			// Firing for 40 frames clears the enemy ahead, which would otherwise hunt the player
			// and change its Hp.
			StageTests.Hold(KeyCode.Space, 40);
		}
		return world;
	}

	private static void StandAt(GameWorld world, string name, float seconds)
	{
		world.GetLocalPlayer().GetTransform().position = GameObject.Find(name).transform.position;
		Play.Seconds(seconds);
	}

	private static void AssertAt(Vector3 expected, GameUnit unit)
	{
		// Positions are compared within 0.01, and the actual position is printed if the check
		// fails.
		Assert.True(Vector3.Distance(expected, unit.GetPosition()) < 0.01f, unit.GetPosition().ToString());
	}

	private static string MissionText()
	{
		return GameObject.Find("MissionText").GetComponent<UILabel>().text;
	}

	private static int TargetEffects()
	{
		return GameObject.Find("Radar").GetComponentsInChildren<RadarTargetEffect>().Length;
	}

	private static void AssertWonAndBackAtTheMenu(GameWorld world)
	{
		Assert.Equal(GameState.GameOverUIWin, world.State);
		Play.Seconds(3.2f);
		// Leaving the result page must print the win loading line and load StartMenu.
		Assert.Contains("[Loading] GameOverUIWin", Play.Output(() => { ResultPageUI.mInstance.Exit(); Play.Frames(1); }));
		Assert.Equal("StartMenu", Application.loadedLevelName);
		Assert.Empty(UnityStandIn.Exceptions);
	}

	[Fact]
	public void TheWaypointsReachedInTurnWinTheStageWithTheGuideArrowOnTheFirstSubstage()
	{
		GameWorld world = Enter(1);
		Transform arrow = world.GetLocalPlayer().GetTransform().Find("MISSION_INSTRUCTION(Clone)");
		Assert.True(arrow.gameObject.activeSelf);
		Assert.Equal("Reach the waypoints [e4ce00](0 / 3)[-]", MissionText());
		Assert.Null(GameObject.Find("Bomb1"));
		// After 1 s at the waypoint a progress bar is showing. After 2 s in total the waypoint is
		// gone and the count reads 1 / 3.
		StandAt(world, "Waypoint1", 1f);
		Assert.NotNull(GameObject.Find("ProgressBar"));
		Play.Seconds(1f);
		Assert.Null(GameObject.Find("Waypoint1"));
		Assert.Equal("Reach the waypoints [e4ce00](1 / 3)[-]", MissionText());
		// The arrow must point within 1° of the next waypoint. Once the last waypoint is reached,
		// the arrow has been destroyed.
		Assert.True(Vector3.Angle(arrow.forward, GameObject.Find("Waypoint2").transform.position - arrow.position) < 1f);
		StandAt(world, "Waypoint2", 2f);
		Assert.Equal(GameState.Playing, world.State);
		StandAt(world, "Waypoint3", 2f);
		Assert.Equal("Reach the waypoints [e4ce00](3 / 3)[-]", MissionText());
		Assert.True(arrow == null);
		AssertWonAndBackAtTheMenu(world);
	}

	[Fact]
	public void AWaypointOutOfTurnIsHiddenSoStayingThereReachesNothing()
	{
		GameWorld world = Enter(1);
		// At (-20, 0, 0) the player is away from the first waypoint. Waypoint2 stays hidden until
		// Waypoint1 is reached, and reaching it reveals only Waypoint2.
		world.GetLocalPlayer().GetTransform().position = new Vector3(-20f, 0f, 0f);
		Play.Seconds(3f);
		Assert.Null(GameObject.Find("Waypoint2"));
		Assert.Equal("Reach the waypoints [e4ce00](0 / 3)[-]", MissionText());
		StandAt(world, "Waypoint1", 2f);
		Assert.NotNull(GameObject.Find("Waypoint2"));
		Assert.Null(GameObject.Find("Waypoint3"));
	}

	[Fact]
	public void EachBombRevealsABaseWhoseBlastsShowTheNextBombAndTheFinalOneWins()
	{
		GameWorld world = Enter(2);
		LocalPlayer player = world.GetLocalPlayer();
		Assert.Null(GameObject.Find("EnemyBase1"));
		StandAt(world, "Bomb1", 5f);
		Assert.Null(GameObject.Find("Bomb1"));
		Assert.Equal("Destroy the enemy bases [e4ce00](0 / 2)[-]", MissionText());
		// Standing at the base arms its blast, and the player then waits at the origin while the
		// base blows.
		StandAt(world, "EnemyBase1", 5f);
		Assert.True(GameObject.Find("EnemyBase1/BombFlash").activeSelf);
		player.GetTransform().position = new Vector3(0f, 0f, 0f);
		Play.Seconds(3f);
		Assert.Null(GameObject.Find("EnemyBase1"));
		// Hp must still be 500, so blasts reach no further than the origin.
		Assert.Equal(500, player.Hp);
		Assert.Equal("Destroy the enemy bases [e4ce00](1 / 2)[-]", MissionText());
		StandAt(world, "Bomb2", 5f);
		StandAt(world, "EnemyBase2", 5f);
		// With 150 Hp left, the player stays at the second base through its blasts. Hp is expected
		// to end at exactly 1, not at 0.
		player.OnHit(new DamageProperty(null, 350));
		Play.Seconds(3.1f);
		Assert.Equal(1, player.Hp);
		Assert.Equal("Destroy the enemy bases [e4ce00](2 / 2)[-]", MissionText());
		Assert.NotNull(GameObject.Find("Base_Final_Fire(Clone)"));
		AssertWonAndBackAtTheMenu(world);
	}

	[Fact]
	public void PickingUpTheRowsAmountOfItsLootTypeWins()
	{
		GameWorld world = Enter(3, false);
		LocalPlayer player = world.GetLocalPlayer();
		// Two pickups and a money drop leave the stage running. A third pickup wins, so money does
		// not count toward this row's amount.
		player.PickUp(LootType.PICKUP, 0);
		player.PickUp(LootType.PICKUP, 0);
		player.PickUp(LootType.MONEY, 100);
		Play.Frames(2);
		Assert.Equal(GameState.Playing, world.State);
		player.PickUp(LootType.PICKUP, 0);
		Play.Frames(1);
		AssertWonAndBackAtTheMenu(world);
	}

	[Fact]
	public void SurvivingTheTimeFinishesTheMainMissionAndTheKeptHpPassesTheSideCheck()
	{
		GameWorld world = Enter(4);
		// The stage must still be running at 8.5 s and have its main mission finished by 9 s.
		Play.Seconds(8.5f);
		Assert.Equal(GameState.Playing, world.State);
		Assert.False(MissionManager.GetInstance().MainMissionFinished);
		Play.Seconds(0.5f);
		Assert.True(MissionManager.GetInstance().MainMissionFinished);
		AssertWonAndBackAtTheMenu(world);
	}

	[Fact]
	public void HpBelowTheSideTargetLosesTheStageWhileThePlayerLives()
	{
		// Without clearing the enemy, the stage is lost while the player still has 420 Hp.
		GameWorld world = Enter(4, false);
		Assert.True(Play.Until(() => world.State != GameState.Playing));
		Assert.Equal(GameState.GameOverUILose, world.State);
		Assert.Equal(420, world.GetLocalPlayer().Hp);
	}

	[Fact]
	public void GuardingTheCratesForTheTimeWinsAndADestroyedOneLoses()
	{
		GameWorld world = Enter(5);
		List<ProtectedItem> crates = world.GetProtectedItems();
		Assert.Equal(2, crates.Count);
		Assert.Equal(new Vector3(-14f, 0f, 20f), crates[1].GetPosition());
		// The shown scene spells this name as PortectedItem1.
		Assert.Contains("PortectedItem1", HostActions.Show());
		Play.Seconds(8.5f);
		Assert.Equal(GameState.Playing, world.State);
		Play.Seconds(0.5f);
		AssertWonAndBackAtTheMenu(world);

		world = Enter(5, false);
		// One 150-point hit makes ProtectedItemHpPercentage 62 and the stage goes on. A second hit
		// on the same crate loses it.
		world.GetProtectedItems()[0].OnHit(new DamageProperty(null, 150));
		Play.Frames(1);
		Assert.Equal(62, MissionManager.GetInstance().ProtectedItemHpPercentage);
		Assert.Equal(GameState.Playing, world.State);
		world.GetProtectedItems()[0].OnHit(new DamageProperty(null, 150));
		Play.Frames(1);
		Assert.Equal(GameState.GameOverUILose, world.State);
	}

	[Fact]
	public void TheTruckWalksItsPathWaitingAtEachPointAndItsArrivalWinsButItsLossLoses()
	{
		GameWorld world = Enter(6, false);
		ProtectedItem truck = world.GetProtectedItems()[0];
		Assert.True(truck.IsLeader);
		// At 3 s the truck is waiting at (-20, 0, 30), halfway along its path by index. At 3.5 s
		// it is still there, and it wins on reaching (-10, 0, 30).
		Play.Seconds(3f);
		AssertAt(new Vector3(-20f, 0f, 30f), truck);
		Assert.Equal(0.5f, truck.GetCurrentIndexPercent());
		Play.Seconds(0.5f);
		AssertAt(new Vector3(-20f, 0f, 30f), truck);
		Assert.True(Play.Until(() => world.State != GameState.Playing));
		AssertAt(new Vector3(-10f, 0f, 30f), truck);
		AssertWonAndBackAtTheMenu(world);

		world = Enter(6, false);
		Play.Seconds(1f);
		// A 200-point hit on the truck loses the stage at once.
		world.GetProtectedItems()[0].OnHit(new DamageProperty(null, 200));
		Play.Frames(1);
		Assert.Equal(GameState.GameOverUILose, world.State);
	}

	[Fact]
	public void TheEngineerRobotGetsTheRobotRowsHpAndWalksItsPathToWin()
	{
		GameWorld world = Enter(7, false);
		// The engineer is a robot and is also listed among the protected items.
		Robot engineer = world.GetRobotList()[0];
		Assert.Equal(ERobotType.PROTECTED_NPC, engineer.GetRobotType());
		Assert.Equal(300, engineer.Hp);
		Assert.Equal(-30f, engineer.GetPosition().x);
		Assert.Contains(engineer, world.GetProtectedItems());
		Assert.True(Play.Until(() => world.State != GameState.Playing));
		AssertAt(new Vector3(-30f, 0f, 30f), engineer);
		AssertWonAndBackAtTheMenu(world);
	}

	[Fact]
	public void RandomDestructionRunsWithNoOutcomeOfItsOwn()
	{
		GameWorld world = Enter(8);
		Play.Seconds(5f);
		Assert.IsType<MissionRandomDestruction>(MissionManager.GetInstance().GetMissions()[0]);
		Assert.Equal("Destroy the targets", MissionText());
		Assert.Equal(GameState.Playing, world.State);
	}

	[Fact]
	public void OnlyKillsOfTheRowsVehicleAndWeaponCountTowardTheirTargets()
	{
		GameWorld world;
		// RideFromCall puts the player in a vehicle, driving with S for 20 frames, before the
		// kills are counted.
		VehicleTests.RideFromCall(out world, (KeyCode.S, 20));
		MissionManager missions = MissionManager.GetInstance();
		StageTests.Hold(KeyCode.S, 30);
		StageTests.Hold(KeyCode.Space, 30);
		Assert.Equal(1, missions.VehicleKillEnemyAmount);
		Assert.Equal(0, missions.VehicleWeaponKillEnemyAmount);
		// A kill with the rifle changes neither count. Only the call with the saw ends the stage
		// as a win.
		missions.OnVehicleKillEnemy(EVehicleType.ATV_MINI, EVehicleWeaponType.ATV_MINI_ASSAULT_RIFLE);
		Play.Frames(1);
		Assert.Equal(1, missions.VehicleKillEnemyAmount);
		Assert.Equal(0, missions.VehicleWeaponKillEnemyAmount);
		Assert.Equal(GameState.Playing, world.State);
		missions.OnVehicleKillEnemy(EVehicleType.ATV_MINI, EVehicleWeaponType.ATV_MINI_SAW);
		Play.Frames(1);
		AssertWonAndBackAtTheMenu(world);
	}

	[Fact]
	public void TheEnemiesZoneMarksTheDefenderAndThePlayerWhileTheyAreInIt()
	{
		GameWorld world = Enter(0, false);
		Vector3 zone = GameObject.Find("EnemiesArea").transform.position;
		Robot defender = world.CreateRobot(ERobotType.DEFENDER, zone, Quaternion.identity);
		Play.Seconds(0.6f);
		Assert.True(defender.StayInEnemiesArea);
		Assert.False(world.GetLocalPlayer().StayInEnemiesArea);
		// The player is 9 units from the zone's centre and counts as inside; the defender is 11
		// units away and counts as outside.
		world.GetLocalPlayer().GetTransform().position = zone + new Vector3(9f, 0f, 0f);
		defender.GetTransform().position = zone + new Vector3(0f, 0f, 11f);
		Play.Seconds(0.6f);
		Assert.True(world.GetLocalPlayer().StayInEnemiesArea);
		Assert.False(defender.StayInEnemiesArea);
	}

	[Fact]
	public void RadarPointsFollowTheMissionsAndTheirMarkersAndTargetEffectPointAtTheTarget()
	{
		GameWorld world = Enter(2);
		Transform map = GameObject.Find("MiniMap").transform;
		Assert.NotNull(map.Find("bomb"));
		StandAt(world, "Bomb1", 5f);
		Assert.Null(map.Find("bomb"));
		Assert.NotNull(map.Find("enemyBase"));

		world = Enter(1);
		LocalPlayer player = world.GetLocalPlayer();
		map = GameObject.Find("MiniMap").transform;
		Transform marker = GameObject.Find("Destination0/IndicationEffect(Clone)").transform;
		// The marker's scale is expected to be 8/√104 ≈ 0.784 at the start and 8/√29 ≈ 1.486 after
		// the player moves to (-5, 0, 0). So it grows as the player comes closer.
		Assert.Equal(8f / System.MathF.Sqrt(104f), marker.localScale.x, 3);
		Vector3 onScreen = marker.position;
		player.GetTransform().position = new Vector3(-5f, 0f, 0f);
		Play.Frames(1);
		Assert.Equal(8f / System.MathF.Sqrt(29f), marker.localScale.x, 3);
		Assert.NotEqual(onScreen, marker.position);
		Assert.Equal(1, TargetEffects());
		Transform effect = GameObject.Find("RadarTargetEffect(Clone)").transform;
		// The target effect sits at the left edge of the UI camera's view: viewport point (0, 0.5)
		// at depth 2.
		Assert.Equal(GameObject.Find("UICamera").GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0f, 0.5f, 2f)).x, effect.position.x, 3);
		StageTests.Hold(KeyCode.LeftArrow, 30);
		Play.Seconds(1f);
		// After turning left, the effect tweens to the minimap's Destination0 and is gone 2.5 s
		// after the turn.
		Assert.Equal(map.Find("Destination0"), effect.GetComponent<TweenTransform>().to);
		Play.Seconds(1.5f);
		Assert.Equal(0, TargetEffects());
		StandAt(world, "Waypoint1", 2f);
		Assert.Null(map.Find("Destination0"));
		Assert.NotNull(map.Find("Destination1/IndicationEffect(Clone)"));
	}

	[Fact]
	public void TargetsAreShownAtTheStartThenOnTheIntervalCountedFromTheLastStep()
	{
		Enter(1);
		Assert.Equal(1, TargetEffects());
		// A second effect appears between 18 s and 19 s. Moving to (-6, 0, 0) triggers another
		// within 2 s, and the next timed one is still absent 20 s after the move and present by 22
		// s, so the interval restarts from the step.
		Play.Seconds(18f);
		Assert.Equal(1, TargetEffects());
		Play.Seconds(1f);
		Assert.Equal(2, TargetEffects());
		GameApp.GetInstance().GetGameWorld().GetLocalPlayer().GetTransform().position = new Vector3(-6f, 0f, 0f);
		Play.Seconds(2f);
		Assert.Equal(3, TargetEffects());
		Play.Seconds(18f);
		Assert.Equal(3, TargetEffects());
		Play.Seconds(2f);
		Assert.Equal(4, TargetEffects());
	}
}
