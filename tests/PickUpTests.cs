/*
 * Checks the pick-up system on substage 3 of the offline stage: fixed points refill on a
 * cool-down, and random items go into a capped queue kept by RandomPickUpManagerScript. It also
 * covers the rewards for walking over items, and a master client sending its points and queue for
 * a second client to rebuild. Two tests check the shadow receivers on the same stage, with and
 * without low quality.
 */
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

[Collection("Servers")]
public class PickUpTests
{
	private const int SEND_PICK_UP_INFO = 151;

	// The substage whose pick-up rows turn the host's points on: cap 2, a random item every 4 s, fixed points on a 3 s cool-down.
	private static GameWorld Enter(string save = "")
	{
		return StageTests.Enter(StageScenes.STAGE, "mSelectedSubStageIndex=3\n" + save);
	}

	private static DynamicPickUpScript Point(int id)
	{
		return GameObject.Find("Pickup_Point_" + id).GetComponent<DynamicPickUpScript>();
	}

	private static void KillEnemies(GameWorld world)
	{
		// Loops over a copy of the enemy values, so changes to the enemy table during OnHit cannot
		// break the enumeration.
		foreach (Enemy enemy in new System.Collections.ArrayList(world.GetEnemies().Values))
		{
			enemy.OnHit(new DamageProperty(world.GetLocalPlayer(), 5000));
		}
	}

	[Fact]
	public void TheConfiguredPointsFillFixedOnTheirCoolDownAndRandomAtTheNearestPointPastFive()
	{
		Enter();
		RandomPickUpManagerScript manager = RandomPickUpManagerScript.instance;
		Assert.Equal(2, manager.MAX);
		Assert.Equal(4f, manager.timeOfCreateRandomPickUp);
		Assert.True(Point(10).enabled);
		Assert.False(Point(11).enabled);
		// At 2.8 s the 3 s cool-down has not passed; by 3.1 s points 1 to 4 hold items and point 5
		// is still empty.
		Play.Seconds(2.8f);
		Assert.False(Point(1).isHasItem());
		Play.Seconds(0.3f);
		Assert.Equal(new bool[] { true, true, true, true, false }, System.Array.ConvertAll(new int[] { 1, 2, 3, 4, 5 }, id => Point(id).isHasItem()));
		Assert.Contains("  Pickup_Point_1\n    Cash(Clone) @ (0.0, 0.0, 3.0)", HostActions.Show().Replace("\r", ""));
		Assert.True(Play.Until(() => manager.randomPickUpCount == 1));
		// The first random item, due after 4 s, lands at point 5 and heads the queue.
		Assert.Same(Point(5), manager.GetFirst());
		Assert.Contains("  Pickup_Point_5\n    ", HostActions.Show().Replace("\r", ""));
	}

	[Fact]
	public void WalkingOverTheItemsGivesTheirCashHpAndEnergyAndCountsThemForThePickUpMission()
	{
		GameWorld world = Enter();
		LocalPlayer player = world.GetLocalPlayer();
		UserState user = GameApp.GetInstance().GetUserState();
		KillEnemies(world);
		// Self-damage of 200 makes room for the Hp item walked over below.
		player.OnHit(new DamageProperty(player, 200));
		Play.Seconds(3.1f);
		int cash = user.GetCash();
		float energy = user.GetEnegy();
		StageTests.Hold(KeyCode.W, 45);
		Assert.Equal(cash + 100, user.GetCash());
		Assert.Equal(400, player.Hp);
		Assert.Equal(energy + 20f, user.GetEnegy());
		Assert.Equal(3, player.GetPickNum(LootType.PICKUP));
		Assert.Equal(100, player.GetPickupCash());
		Assert.False(Point(1).isHasItem() || Point(2).isHasItem() || Point(3).isHasItem());
		// The stage ends as a win by the end of the walk; all enemies were killed at the start.
		Assert.Equal(GameState.GameOverUIWin, world.State);
	}

	[Fact]
	public void AVehiclePickUpCallsTheVehicleOfItsNumber()
	{
		GameWorld world = Enter();
		LocalPlayer player = world.GetLocalPlayer();
		KillEnemies(world);
		Play.Seconds(3.1f);
		StageTests.Hold(KeyCode.S, 20);
		// Being called into the vehicle parents the player's transform, which is what this waits
		// for.
		Assert.True(Play.Until(() => player.GetTransform().parent != null));
		Assert.IsType<VehicleLongSword>(player.mVehicle);
		Assert.Equal(1, player.GetPickNum(LootType.VEHICLE));
		Assert.Equal(0, player.GetPickupCash());
		Assert.False(Point(4).isHasItem());
	}

	[Fact]
	public void AKillStreakFillsDistinctKillStreakPointsAndCountsThemInTheAchievements()
	{
		Enter();
		string output = Play.Output(() => RandomPickUpManagerScript.instance.CreateNRandomItems(2));
		// Splitting on the log prefix yields one more piece than there are matches, so 3 pieces
		// mean two logged kill-streak pick-ups.
		Assert.Equal(2, output.Split("[Achievement] Kill-streak pick-ups: ").Length - 1);
		Assert.IsType<PickUpItemScript>(Point(9).GetItemScript());
		Assert.Equal("ATVCall(Clone)", Point(10).GetItemScript().name);
		// Kill-streak items use points 9 and 10 and do not count as random items.
		Assert.Equal(0, RandomPickUpManagerScript.instance.randomPickUpCount);
	}

	[Fact]
	public void OnlineTheMasterSendsItsPickUpsAndASecondClientRebuildsThemInTheSameQueue()
	{
		ServerStandIn.StartAll();
		try
		{
			GameApp.GetInstance().GetGameMode().TypeOfNetwork = NetworkType.Coop;
			Lobby.GetInstance().IsMasterPlayer = true;
			GameApp.GetInstance().CreateNetwork(ServerStandIn.HOST, ServerStandIn.GAME_PORT);
			KillEnemies(Enter());
			RandomPickUpManagerScript master = RandomPickUpManagerScript.instance;
			Assert.True(Play.Until(() => master.randomPickUpCount == 2));
			// Records each held point as name:sequenceID so the rebuilt client can be compared
			// item by item.
			List<string> held = master.GetAvailablePickupPoints().ConvertAll(p => p.name + ":" + p.GetItemScript().sequenceID);
			master.SendPickUpMessageToRemotePlayer(7);
			Assert.True(SpinWait.SpinUntil(() => ServerStandIn.Game.GetReceived().Exists(p => p.id == SEND_PICK_UP_INFO), 5000));
			BytesBuffer body = ServerStandIn.Game.GetReceived().Find(p => p.id == SEND_PICK_UP_INFO).body;
			// Body layout: first the int passed to SendPickUpMessageToRemotePlayer, then a count
			// byte followed by that many items of byte, byte and short, then a count byte followed
			// by the queue bytes.
			Assert.Equal(7, body.ReadInt());
			List<pickUpPointInfo> items = new List<pickUpPointInfo>();
			for (int n = body.ReadByte(); n > 0; n--)
			{
				items.Add(new pickUpPointInfo(body.ReadByte(), body.ReadByte(), body.ReadShort()));
			}
			List<byte> queue = new List<byte>();
			for (int n = body.ReadByte(); n > 0; n--)
			{
				queue.Add(body.ReadByte());
			}
			Assert.Equal(6, items.Count);
			Assert.Equal(new byte[] { 4, 5 }, queue);

			Lobby.GetInstance().IsMasterPlayer = false;
			Enter();
			RandomPickUpManagerScript client = RandomPickUpManagerScript.instance;
			// As a non-master the stage spawns nothing on its own, even 5.5 s in, past both the 3
			// s cool-down and the 4 s random timer.
			Play.Seconds(5.5f);
			Assert.Empty(client.GetAvailablePickupPoints());
			client.SpawnItemFromOnlineForTheFirstTime(items, queue);
			Assert.Equal(held, client.GetAvailablePickupPoints().ConvertAll(p => p.name + ":" + p.GetItemScript().sequenceID));
			// The rebuilt queue keeps the master's order: point 5 first, then point 6.
			Assert.Same(Point(5), client.GetFirst());
			Assert.Same(Point(6), client.GetFirst().GetNext());
			client.SpawnItemWithPointPickUpID(99, 6, 2, false);
			Assert.Equal("Ammo(Clone)", Point(7).GetItemScript().name);
			// An item spawned by point id joins the end of the queue.
			Assert.Same(Point(7), client.GetLast());
		}
		finally
		{
			// The static master flag and the network are reset, so later tests start as a
			// single-player non-master.
			Lobby.GetInstance().IsMasterPlayer = false;
			GameApp.GetInstance().GetGameMode().TypeOfNetwork = NetworkType.Single;
			GameApp.GetInstance().DestoryNetWork();
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void ShadowReceiversTakeTheShadowShadersAndTheShadowCameraMatrixEachFrame()
	{
		Enter();
		Material rock = GameObject.Find("Rock").GetComponent<Renderer>().material;
		POMShadowReceiver wall = GameObject.Find("Wall").GetComponent<POMShadowReceiver>();
		Material wallMaterial = wall.renderer.material;
		// The rock's receiver switches to the shadow shader and gives it the shadow camera's
		// render texture, darkness and colour. The wall gets the parallax variant with its height
		// map.
		Assert.Equal("Diffuse_Shadow", rock.shader.name);
		Assert.Same(GameObject.Find("ShadowCamera").GetComponent<Camera>().targetTexture, rock.GetTexture("_ShadowMap"));
		Assert.Equal(0.45f, rock.GetFloat("_ShadowDarkness"));
		Assert.Equal(new Color(39f / 255f, 28f / 255f, 8f / 255f, 1f), rock.GetColor("_ShadowColor"));
		Assert.Equal("Bumped_Parallax_Shadow", wallMaterial.shader.name);
		Assert.Same(wall.heightMap, wallMaterial.GetTexture("_ParallaxMap"));
		Assert.Equal(0.045f, wallMaterial.GetFloat("_Parallax"));
		Matrix4x4 before = rock.GetMatrix("_LocalToShadowMatrix");
		Assert.NotEqual(Matrix4x4.identity, before);
		GameObject.Find("Rock").transform.position += new Vector3(1f, 0f, 0f);
		Play.Frames(1);
		// Moving the rock changes its shadow matrix on the next frame, so the matrix is refreshed
		// every frame.
		Assert.NotEqual(before, rock.GetMatrix("_LocalToShadowMatrix"));
	}

	[Fact]
	public void TheNearestEmptyRandomPointPastFiveGetsTheItemAndPastTenAnyEmptyOneDoes()
	{
		GameWorld world = Enter();
		RandomPickUpManagerScript manager = RandomPickUpManagerScript.instance;
		// Raising MAX from 2 to 5 keeps the three items below from pushing each other out.
		manager.MAX = 5;
		manager.CreateARandomItem();
		Assert.True(Point(5).isHasItem());
		Assert.False(Point(7).isHasItem());
		manager.CreateARandomItem();
		Assert.True(Point(6).isHasItem());
		world.GetLocalPlayer().GetTransform().position = new Vector3(0f, 0f, 40f);
		manager.CreateARandomItem();
		// From z = 40, the next item goes to exactly one of points 7 and 8.
		Assert.True(Point(7).isHasItem() ^ Point(8).isHasItem());
	}

	[Fact]
	public void PastMaxTheOldestRandomItemGoesAndATakenItemLeavesTheQueue()
	{
		Enter();
		RandomPickUpManagerScript manager = RandomPickUpManagerScript.instance;
		manager.CreateARandomItem();
		manager.CreateARandomItem();
		// The third item goes past MAX of 2, so the oldest one, at point 5, is removed and the
		// count stays at 2.
		manager.CreateARandomItem();
		DynamicPickUpScript third = manager.GetLast();
		Assert.False(Point(5).isHasItem());
		Assert.Equal(2, manager.randomPickUpCount);
		Assert.Same(Point(6), manager.GetFirst());
		Assert.Same(third, Point(6).GetNext());
		// Taking the head item removes it from the queue, which leaves the third item first.
		Point(6).DestoryItem();
		Assert.Same(third, manager.GetFirst());
		Assert.Equal(1, manager.randomPickUpCount);
	}

	[Fact]
	public void InLowQualityTheShadowReceiversTurnThemselvesOff()
	{
		Enter("mLowQuality=True");
		// In low quality both receivers disable themselves: the rock keeps the plain Diffuse
		// shader, and the wall's material has no shadow matrix.
		Assert.False(GameObject.Find("Rock").GetComponent<ShadowReceiver>().enabled);
		Assert.False(GameObject.Find("Wall").GetComponent<POMShadowReceiver>().enabled);
		Assert.Equal("Diffuse", GameObject.Find("Rock").GetComponent<Renderer>().material.shader.name);
		Assert.False(GameObject.Find("Wall").GetComponent<Renderer>().material.HasProperty("_LocalToShadowMatrix"));
	}
}
