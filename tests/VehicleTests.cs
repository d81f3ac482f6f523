/*
 * Tests vehicles the local player calls, mostly the long sword and the ATV mini, and the ultra
 * sniper's explosion. Every test enters a stage through the StageTests helpers and advances it
 * with Play. Ride and RideFromCall get the player seated. NewPlayer spawns extra players from the
 * player prefab, and Remote gives a remote player a chosen channel. The online test switches to
 * coop mode against the ServerStandIn servers and restores single mode in its finally block. The
 * "Servers" collection keeps xUnit from running these tests in parallel with the others in that
 * collection.
 */
using Predicate = System.Predicate<ReceivedPacket>;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

[Collection("Servers")]
public class VehicleTests
{
	/// <summary>
	/// Packet id the online test looks for to find the saw's hit on the remote player.
	/// </summary>
	private const int PLAYER_HIT_PLAYER = 115;

	private class Remote : RemotePlayer
	{
		public Remote(int channel)
		{
			// The channel set here is what the hit packet names: channel 7 appears as its first
			// body byte.
			mChannelID = channel;
		}
	}

	// Calls the vehicle, as its pick-up does, and runs frames till the player sits on it.
	private static LocalPlayer Ride(GameWorld world, EVehicleType type)
	{
		LocalPlayer player = world.GetLocalPlayer();
		player.CallVehicle(type);
		Assert.True(Play.Until(() => player.GetTransform().parent != null));
		return player;
	}

	// Enters the vehicle substage once its calls are out, walks onto one holding these keys in turn, and runs frames till the player sits on the vehicle it called.
	internal static LocalPlayer RideFromCall(out GameWorld world, params (KeyCode key, int frames)[] path)
	{
		world = StageTests.Enter(StageScenes.STAGE, "mSelectedSubStageIndex=9");
		LocalPlayer player = world.GetLocalPlayer();
		// The 3.1 s wait lets the substage's vehicle calls appear before the walk starts.
		Play.Seconds(3.1f);
		foreach ((KeyCode key, int frames) in path)
		{
			StageTests.Hold(key, frames);
		}
		Assert.True(Play.Until(() => player.GetTransform().parent != null));
		return player;
	}


	private static Player NewPlayer(Player player, Vector3 position)
	{
		// Spawns the player prefab at the given position and binds it to the app's user state. It
		// returns the same player so callers can cast it.
		player.Init(Object.Instantiate(Resources.Load(GameWorld.PLAYER_PREFAB), position, Quaternion.identity) as GameObject, GameApp.GetInstance().GetUserState());
		return player;
	}

	[Fact]
	public void TheCalledLongSwordCarriesItsRiderWhoseTwinRifleKillsTheEnemyAheadTillTheRideIsOver()
	{
		GameWorld world = StageTests.Enter(StageScenes.STAGE, "");
		LocalPlayer player = Ride(world, EVehicleType.LONG_SWORD);
		Transform vehicle = player.mVehicle.GetTransform();
		Assert.IsType<VehicleLongSword>(player.mVehicle);
		Assert.Equal(EPlayerVehicleState.CARRIER, player.mVehicleState);
		// Riding switches the aim sprite, and it goes back to "front star01" once the ride ends.
		Assert.Equal("front star12", GameObject.Find("Aim").GetComponent<UISprite>().spriteName);
		Assert.NotNull(GameObject.Find("VehicleGetOff"));
		StageTests.Hold(KeyCode.Space, 30);
		Assert.False(StageTests.Enemy(world, "Enemy_1").InPlayingState());
		Assert.NotNull(GameObject.Find("V1_TRAJECTORY"));
		StageTests.Hold(KeyCode.W, 30);
		// Thirty frames of W carry the vehicle to z = 8. On foot afterwards, the same thirty
		// frames add only 5.
		Assert.Equal(8f, vehicle.position.z, 0);
		// The rider follows the man01 bone of the vehicle's rig.
		Assert.Equal(vehicle.FindChild("root/Root/man01").position, player.GetPosition());
		// 19 s outlasts the ride, so the ride ends by itself and puts the player down.
		Play.Seconds(19f);
		Assert.Null(player.GetTransform().parent);
		Assert.False(vehicle.gameObject.activeSelf);
		Assert.Null(player.mVehicle);
		Assert.True(player.GetCharacterController().enabled);
		Assert.Equal("front star01", GameObject.Find("Aim").GetComponent<UISprite>().spriteName);
		Assert.Null(GameObject.Find("VehicleGetOff"));
		StageTests.Hold(KeyCode.W, 30);
		Assert.Equal(8f + 5f, player.GetPosition().z, 0);
	}

	[Fact]
	public void TheGetOffButtonPutsTheRiderDownToWalkAndHidesItself()
	{
		GameWorld world = StageTests.Enter(StageScenes.STAGE, "");
		LocalPlayer player = Ride(world, EVehicleType.LONG_SWORD);
		HostActions.Run("click VehicleGetOff");
		Assert.Null(player.GetTransform().parent);
		Assert.Null(GameObject.Find("VehicleGetOff"));
		Assert.True(Play.Until(() => player.mVehicle == null));
		StageTests.Hold(KeyCode.W, 30);
		Assert.Equal(5f, player.GetPosition().z, 0);
	}

	[Fact]
	public void TheRideLastsItsTimeTimesTheEnergySkillAndFrontHitsShortenItTillItIsDestroyedWhileRearHitsHurtTheRider()
	{
		GameWorld world = StageTests.Enter(StageScenes.STAGE, "");
		Skill energy = new Skill();
		energy.skillType = SkillsType.VEHICLE_ENERGY;
		energy.data = 0.5f;
		world.GetLocalPlayer().GetSkills().AddSkill(energy);
		LocalPlayer player = Ride(world, EVehicleType.LONG_SWORD);
		Vehicle vehicle = player.mVehicle;
		float end = vehicle.GetDeadTime();
		// With a VEHICLE_ENERGY skill of 0.5, the ride is expected to last about 30 s.
		Assert.InRange(end - Time.time, 29.9f, 30f);
		Enemy front = StageTests.Enemy(world, "Enemy_1");
		Enemy rear = StageTests.Enemy(world, "Enemy_2");
		// Moving Enemy_2 behind the player makes its hits count as rear hits.
		rear.GetTransform().position = new Vector3(0f, 0f, -10f);
		player.OnHit(new DamageProperty(front, 50));
		Assert.Equal(500, player.Hp);
		// A 50 front hit leaves HP at 500 and takes 50 / 500 / 0.2 = 0.5 s off the ride.
		Assert.Equal(end - 50f / 500f / 0.2f, vehicle.GetDeadTime(), 3);
		player.OnHit(new DamageProperty(rear, 50));
		Assert.Equal(450, player.Hp);
		// A rear hit costs the rider 50 HP and leaves the end time where the front hit put it.
		Assert.Equal(end - 0.5f, vehicle.GetDeadTime(), 3);
		// A 5000 front hit destroys the vehicle outright and spawns the explosion effect, and the
		// rider still takes no damage.
		player.OnHit(new DamageProperty(front, 5000));
		Assert.Equal(450, player.Hp);
		Assert.False(vehicle.GetObject().activeSelf);
		Assert.NotNull(GameObject.Find("RPG_EXP_87(Clone)"));
		Assert.Null(player.GetTransform().parent);
		Assert.True(Play.Until(() => player.mVehicle == null));
		player.CallVehicle(EVehicleType.LONG_SWORD);
		Assert.True(Play.Until(() => player.GetTransform().parent != null));
		// A new call lasts the full 30 s again: the rider is still seated at 29.8 s and down by
		// 30.1 s.
		Play.Seconds(29.8f);
		Assert.NotNull(player.GetTransform().parent);
		Play.Seconds(0.3f);
		Assert.Null(player.GetTransform().parent);
	}

	[Fact]
	public void APassengerFiresTheTurretBarrelByBarrelAndIsPutDownWhenTheLongSwordIsDestroyed()
	{
		GameWorld world = StageTests.Enter(StageScenes.STAGE, "");
		VehicleLongSword longSword = Ride(world, EVehicleType.LONG_SWORD).mVehicle as VehicleLongSword;
		Player passenger = NewPlayer(new RemotePlayer(), new Vector3(2f, 0f, 0f));
		passenger.GetOnCannon(longSword);
		// The passenger's Loop is called by hand each frame so it climbs onto the turret.
		for (int i = 0; i < 30; i++)
		{
			passenger.Loop(HostActions.FRAME_STEP);
			Play.Frames(1);
		}
		Transform turret = longSword.GetTransform().FindChild(VehicleLongSwordCannon.TURRET);
		Assert.Same(passenger, longSword.GetSubRider());
		Assert.Same(turret, passenger.GetTransform().parent);
		Assert.Equal(EPlayerVehicleState.CANNON, passenger.mVehicleState);
		Enemy enemy = StageTests.Enemy(world, "Enemy_1");
		// Shots alternate between the barrels, 1 then 2 then 1. Each shot starts a V2 tracer at
		// that barrel and deals 25.
		foreach (string gun in new string[] { "Point_Gun_1", "Point_Gun_2", "Point_Gun_1" })
		{
			int hp = enemy.Hp;
			passenger.mVehicle.Attack();
			GameObject tracer = GameObject.Find("V2_TRAJECTORY");
			Assert.Equal(turret.FindChild(gun).position, tracer.GetComponent<FireLineScript>().beginPos);
			Assert.Equal(hp - 25, enemy.Hp);
			// GameObject.Find returns only active objects, so hiding this tracer makes the next
			// Find return the next shot's tracer.
			tracer.SetActive(false);
			Play.Seconds(0.2f);
		}
		// Destroying the long sword through its driver also drops the passenger, who gets back a
		// normal state and controller.
		world.GetLocalPlayer().OnHit(new DamageProperty(enemy, 5000));
		Assert.Null(longSword.GetSubRider());
		Assert.Null(passenger.GetTransform().parent);
		Assert.True(passenger.GetCharacterController().enabled);
		Assert.Equal(EPlayerVehicleState.NONE, passenger.mVehicleState);
	}

	[Fact]
	public void TheATVCallOfTheVehicleSubstageBringsTheATVWhoseSawCutsTheEnemyThatComesNearAndLeavesTheFarOne()
	{
		GameWorld world;
		// Thirty frames of LeftArrow and then 42 frames of W walk the player onto the ATV call.
		LocalPlayer player = RideFromCall(out world, (KeyCode.LeftArrow, 30), (KeyCode.W, 42));
		Assert.IsType<VehicleATVMini>(player.mVehicle);
		// The saw cuts Enemy_1 once for 50 and leaves the distant Enemy_2 at full HP.
		Assert.True(Play.Until(() => StageTests.Enemy(world, "Enemy_1").Hp < 300));
		Assert.Equal(250, StageTests.Enemy(world, "Enemy_1").Hp);
		Assert.Equal(300, StageTests.Enemy(world, "Enemy_2").Hp);
		Play.Seconds(2f);
		Vector3 from = player.mVehicle.GetTransform().position;
		StageTests.Hold(KeyCode.W, 30);
		// After the 2 s pause, thirty frames of W move the ATV 6 units along negative x.
		Assert.InRange(Vector3.Distance(from + new Vector3(-6f, 0f, 0f), player.mVehicle.GetTransform().position), 0f, 0.1f);
	}

	[Fact]
	public void TheSawCutsOnlyWithinItsRadius()
	{
		GameWorld world = StageTests.Enter(StageScenes.STAGE, "");
		ATVMiniSaw saw = new ATVMiniSaw();
		// The enemy at 2.9 lies inside the 3 radius and the one at 3.1 lies just outside it. The
		// 50 damage takes 300 down to 250.
		saw.Init(world.GetLocalPlayer(), 50f, 1f, 3f, 0.5f, PlayerDamageType.NORMAL, 0f);
		StageTests.Enemy(world, "Enemy_1").GetTransform().position = new Vector3(0f, 0f, 2.9f);
		StageTests.Enemy(world, "Enemy_2").GetTransform().position = new Vector3(0f, 0f, -3.1f);
		saw.Attack();
		Assert.Equal(250, StageTests.Enemy(world, "Enemy_1").Hp);
		Assert.Equal(300, StageTests.Enemy(world, "Enemy_2").Hp);
	}

	[Fact]
	public void OnlineTheGetOnTheSawsHitOnANearPlayerAndTheGetOffReachTheGameServer()
	{
		ServerStandIn.StartAll();
		try
		{
			// Coop mode makes vehicle actions send packets to the game server.
			GameApp.GetInstance().GetGameMode().TypeOfNetwork = NetworkType.Coop;
			GameApp.GetInstance().CreateNetwork(ServerStandIn.HOST, ServerStandIn.GAME_PORT);
			GameWorld world = StageTests.Enter(StageScenes.STAGE, "");
			// The remote player stands 2 units ahead, within the saw's reach.
			world.GetRemotePlayers().Add(NewPlayer(new Remote(7), new Vector3(0f, 0f, 2f)) as RemotePlayer);
			Player player = Ride(world, EVehicleType.ATV_MINI);
			// This hit destroys the first ATV. The second ride, 15.1 s later, ends by itself.
			player.OnHit(new DamageProperty(StageTests.Enemy(world, "Enemy_1"), 5000));
			Assert.True(Play.Until(() => player.mVehicle == null));
			Ride(world, EVehicleType.ATV_MINI);
			Play.Seconds(15.1f);
			Predicate isVehicle = p => p.id == RequestID.PLAYER_GET_ON_VEHICLE || p.id == RequestID.VEHICLE_GET_OFF;
			// Packets arrive on the server's side, so the test waits up to 5 s for all four
			// vehicle packets.
			Assert.True(SpinWait.SpinUntil(() => ServerStandIn.Game.GetReceived().FindAll(isVehicle).Count == 4, 5000));
			List<ReceivedPacket> packets = ServerStandIn.Game.GetReceived();
			List<ReceivedPacket> vehicle = packets.FindAll(isVehicle);
			Assert.Equal(new int[] { RequestID.PLAYER_GET_ON_VEHICLE, RequestID.VEHICLE_GET_OFF, RequestID.PLAYER_GET_ON_VEHICLE, RequestID.VEHICLE_GET_OFF }, vehicle.ConvertAll(p => p.id));
			// Both get-ons carry 2. The get-off after destruction carries 0, and the one after the
			// ride runs out carries 1.
			Assert.Equal(new byte[] { 2, 0, 2, 1 }, vehicle.ConvertAll(p => p.body.GetBytes()[0]).ToArray());
			// The hit packet starts with the remote player's channel, 7.
			Assert.Equal(new byte[] { 7, 0, 0, 0, 0, 0, 1, 0, 0 }, packets.Find(p => p.id == PLAYER_HIT_PLAYER).body.GetBytes());
		}
		finally
		{
			GameApp.GetInstance().GetGameMode().TypeOfNetwork = NetworkType.Single;
			GameApp.GetInstance().DestoryNetWork();
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void TheUltraSniperShotExplodesWhereItLandsForThriceItsDamageOnTheEnemiesNearIt()
	{
		GameWorld world = StageTests.Enter(StageScenes.STAGE, "mSelectedGun=ULTRA_SNIPER");
		StageTests.Hold(KeyCode.Space, 2);
		// Enemy_1 takes 50 from the shot and 150 from the blast, three times the shot's damage.
		Assert.Equal(300 - 50 - 150, StageTests.Enemy(world, "Enemy_1").Hp);
		Assert.Equal(300, StageTests.Enemy(world, "Enemy_2").Hp);
		Assert.True((GameObject.Find("W9_EXPLOSION").transform.position - StageTests.Enemy(world, "Enemy_1").GetPosition()).magnitude < 2f);
		Assert.NotNull(GameObject.Find("gun_03_RPG_boom"));
	}

	[Fact]
	public void TheExplosionReachesOnlyTheEnemiesWithinItsRadius()
	{
		GameWorld world = StageTests.Enter(StageScenes.STAGE, "mSelectedGun=ULTRA_SNIPER");
		StageTests.Enemy(world, "Enemy_1").GetTransform().position = new Vector3(0f, 0f, 10f);
		StageTests.Enemy(world, "Enemy_2").GetTransform().position = new Vector3(0f, 0f, 1f);
		(world.GetLocalPlayer().GetWeapon() as UltraSniper).ExplodeAt(new Vector3(0f, 1f, 5.6f));
		Assert.Equal(150, StageTests.Enemy(world, "Enemy_1").Hp);
		Assert.Equal(300, StageTests.Enemy(world, "Enemy_2").Hp);
	}
}
