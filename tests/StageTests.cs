/*
 * Plays the host's stage in process. Enter builds a fresh scene with a camera, writes the save
 * lines, loads the user state and game data, and registers prefabs. It then loads the level
 * through HostActions and returns the game world; other test classes reuse Enter and Hold. Tests
 * hold keys for counted frames or wait with Play.Until, then read hit points, cash, experience,
 * items and skills from the world and the user state. A few tests build a UserState or the
 * player's skill objects directly, with no scene.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StageTests
{
	// Enters the host's stage as `level` does, with this save's battle items.
	private static GameWorld Enter(string itemCounts)
	{
		// Each entry is an item id and its count; "1:0" gives item 1 a count of 0.
		return Enter(StageScenes.STAGE, "mItemCounts=" + itemCounts);
	}

	// Enters the host's stage as `level` does, with these save lines.
	internal static GameWorld Enter(string level, string save)
	{
		Play.NewScene();
		Play.MainCamera();
		File.WriteAllText(Path.Combine(Application.persistentDataPath, UserStateFile.FILE_NAME), save + "\nEND\n");
		// Init resets the shared user state first, so nothing from an earlier test mixes with this
		// save.
		GameApp.GetInstance().GetUserState().Init();
		GameApp.GetInstance().Load();
		GameDataManager.GetInstance().Init();
		MissionManager.GetInstance().Init();
		HostSetup.RegisterPrefabs();
		// A fresh device from the campaign menu: no game-server channel, and single unless the test plays coop (the online menu of an earlier test leaves VS).
		Lobby.GetInstance().SetChannelID(0);
		if (!GameApp.GetInstance().GetGameMode().IsCoopMode())
		{
			GameApp.GetInstance().GetGameMode().TypeOfNetwork = NetworkType.Single;
		}
		Object.Instantiate(Resources.Load("UI/Common/LoadingUI/Prefab/LoadingUI"));
		// The effect pool survives level loads, so effects keep working after the stage loads.
		Object.DontDestroyOnLoad(new GameObject("_EffectRoot").AddComponent<EffectPool>().gameObject);
		GameApp.GetInstance().CreateGameAppScript();
		// The StartMenu scene is registered to make a main camera, for tests that leave the stage
		// for the menu.
		UnityStandIn.RegisterScene("StartMenu", delegate { Play.MainCamera(); });
		HostActions.Run("level " + level);
		return GameApp.GetInstance().GetGameWorld();
	}

	internal static void Hold(KeyCode key, int frames)
	{
		// The key stays held for exactly the frames that are then run.
		UnityStandIn.HoldKey(key, frames);
		Play.Frames(frames);
	}

	internal static Enemy Enemy(GameWorld world, string name)
	{
		return world.GetEnemyByID(name) as Enemy;
	}

	[Fact]
	public void EnteringAStageStandsThePlayerAtItsSpawnWithTheLoadoutRifleAmongTheEnemies()
	{
		GameWorld world = Enter("");
		Assert.Equal(GameState.Playing, world.State);
		Assert.Equal(GameObject.Find(GameWorld.PLAYER_SPAWN).transform.position, world.GetLocalPlayer().GetPosition());
		Assert.IsType<AssaultRifle>(world.GetLocalPlayer().GetWeapon());
		Assert.NotNull(world.GetLocalPlayer().GetTransform().Find(BoneName.Weapon + "/" + BoneName.GunFire + "/W1_SPARK(Clone)"));
		Assert.Equal(2, world.GetEnemies().Count);
		Assert.Contains("Enemy_2 @ (6.0, 0.0, 40.0)", HostActions.Show());
		Assert.Equal("HP 500/500", GameObject.Find("HpLabel").GetComponent<UILabel>().text);
	}

	[Fact]
	public void TheMoveKeysMoveThePlayerAlongItsFacingOnTheFloor()
	{
		GameWorld world = Enter("");
		// After right arrow and then W, the asserts expect about 5 along x, nothing along z and
		// nothing off the floor.
		Hold(KeyCode.RightArrow, 30);
		Hold(KeyCode.W, 30);
		Vector3 position = world.GetLocalPlayer().GetPosition();
		Assert.InRange(position.x, 4.5f, 5.5f);
		Assert.Equal(0f, position.z, 1);
		Assert.Equal(0f, position.y, 3);
	}

	[Fact]
	public void FiringKillsTheEnemyAheadForItsCashAndExperienceAndSpendsEnergyAShot()
	{
		GameWorld world = Enter("");
		UserState user = GameApp.GetInstance().GetUserState();
		int cash = user.GetCash();
		int exp = user.GetExp();
		float energy = user.GetEnegy();
		// Three frames of fire spend exactly one energy and hit Enemy_1, and the tracer has moved
		// past z = 1.
		Hold(KeyCode.Space, 3);
		Assert.Equal(energy - 1f, user.GetEnegy());
		Assert.Equal(270, Enemy(world, "Enemy_1").Hp);
		GameObject tracer = GameObject.Find("W1_TRAJECTORY");
		Assert.True(tracer.transform.position.z > 1f);
		// Thirty more frames kill Enemy_1, paying 100 cash and 50 experience, while Enemy_2 stays
		// at 300.
		Hold(KeyCode.Space, 30);
		Assert.False(Enemy(world, "Enemy_1").InPlayingState());
		Assert.Equal(1, world.TotalEnemyKilled);
		Assert.Equal(cash + 100, user.GetCash());
		Assert.Equal(exp + 50, user.GetExp());
		Assert.Equal(300, Enemy(world, "Enemy_2").Hp);
		// After 3.1 s the dead enemy, its object and the tracer are all gone.
		Play.Seconds(3.1f);
		Assert.Null(world.GetEnemyByID("Enemy_1"));
		Assert.Null(GameObject.Find("Enemy_1"));
		Assert.Null(GameObject.Find("W1_TRAJECTORY"));
	}

	[Fact]
	public void TheEnemyInReachKillsTheIdlePlayerAndTheLostStageLeadsBackToTheMenu()
	{
		GameWorld world = Enter("");
		// Until gives up after 10 s, which fails the assert if the enemy never hits.
		Assert.True(Play.Until(() => world.GetLocalPlayer().Hp < 500));
		Assert.Equal("HP 460/500", GameObject.Find("HpLabel").GetComponent<UILabel>().text);
		Assert.True(Play.Until(() => world.State == GameState.GameOverUILose));
		Assert.Equal(0, world.GetLocalPlayer().Hp);
		// 3.2 s after the loss the loading page prints its state and the menu loads.
		string output = Play.Output(() => Play.Seconds(3.2f));
		Assert.Contains("[Loading] GameOverUILose", output);
		Assert.Equal("StartMenu", Application.loadedLevelName);
	}

	[Fact]
	public void BattleItemsHealShowTheirEffectForItsTimeAndStackSpeedTillNoneIsLeft()
	{
		GameWorld world = Enter("1:1,5:1,20:1");
		LocalPlayer player = world.GetLocalPlayer();
		// Eight seconds let the enemy hurt the player. The heal adds 250 up to the 500 cap, so 300
		// becomes 500 and 100 becomes 350.
		Play.Seconds(8f);
		int hurt = player.Hp;
		HostActions.Run("key Alpha1");
		Assert.Equal(Mathf.Min(500, hurt + 250), player.Hp);
		Assert.Equal(0, GameApp.GetInstance().GetUserState().GetItems()[1].GetCount());
		// Key 3 adds 0.5 to the 0.2 speed boost and shows the Rush effect; both end within 10 s.
		HostActions.Run("key Alpha3");
		GameObject rush = player.GetTransform().Find("Rush(Clone)").gameObject;
		Assert.True(rush.activeSelf);
		Assert.Equal(0.5f + 0.2f, player.GetSkills().GetSkill(SkillsType.SPEED_BOOTH), 3);
		Play.Seconds(10f);
		Assert.False(rush.activeSelf);
		Assert.Equal(0.2f, player.GetSkills().GetSkill(SkillsType.SPEED_BOOTH), 3);
		int left = player.Hp;
		// The medkit's count is 0 now, so key 1 cannot raise hit points; "<=" allows for hits
		// taken in the meantime.
		HostActions.Run("key Alpha1");
		Assert.True(player.Hp <= left);
		Assert.Equal(0.2f, player.GetSkills().GetSkill(SkillsType.SPEED_BOOTH), 3);
	}

	[Fact]
	public void TheHealBagOpensBelowTheHealShareAndClosesAboveIt()
	{
		GameWorld world = Enter("1:1");
		Animation bag = world.GetLocalPlayer().GetTransform().Find("HealBag").GetComponent<Animation>();
		// Once below 150 of 500 hit points, the bag plays fang_idle within 1.2 s. After a heal it
		// plays shou_idle within 2.4 s.
		Assert.True(Play.Until(() => world.GetLocalPlayer().Hp < 150));
		Play.Seconds(1.2f);
		Assert.True(bag.IsPlaying("fang_idle"));
		HostActions.Run("key Alpha1");
		Play.Seconds(2.4f);
		Assert.True(bag.IsPlaying("shou_idle"));
	}

	[Fact]
	public void TheStoryPageFadesToBlackAndGoesBackToTheMenuAfterItsSeconds()
	{
		Play.NewScene();
		MainMenuScene.RegisterPrefabs();
		GameApp.GetInstance().GetUserState().Init();
		TutorialManager.GetInstance().Trigger(TutorialTriggerType.GAME_STORY);
		// At 2.9 s the fade is showing, and by 3.1 s the menu has loaded.
		Play.Seconds(2.9f);
		Assert.NotNull(GameObject.Find("Fade"));
		Play.Seconds(0.2f);
		Assert.Equal("StartMenu", Application.loadedLevelName);
	}

	[Fact]
	public void AKillingBlowCountsOnceAndLeavesNoNegativeHp()
	{
		GameWorld world = Enter("");
		Enemy enemy = Enemy(world, "Enemy_2");
		// 299 damage leaves the enemy alive. The two blows of 50 that follow count one kill and
		// stop at 0 hit points, not below.
		enemy.OnHit(new DamageProperty(world.GetLocalPlayer(), 299));
		Assert.True(enemy.InPlayingState());
		Assert.Equal(0, world.TotalEnemyKilled);
		enemy.OnHit(new DamageProperty(world.GetLocalPlayer(), 50));
		enemy.OnHit(new DamageProperty(world.GetLocalPlayer(), 50));
		Assert.Equal(0, enemy.Hp);
		Assert.Equal(1, world.TotalEnemyKilled);
		// Two blows of 900, each above the player's 500, leave exactly 0 and end the player's
		// playing state.
		world.GetLocalPlayer().OnHit(new DamageProperty(enemy, 900));
		world.GetLocalPlayer().OnHit(new DamageProperty(enemy, 900));
		Assert.Equal(0, world.GetLocalPlayer().Hp);
		Assert.False(world.GetLocalPlayer().InPlayingState());
	}

	[Fact]
	public void EnergyIsSpentDownToZeroAndNoFurther()
	{
		UserState user = new UserState();
		// 99.5 and then 1 spend 100.5 in all; the assert expects 0, not a negative value.
		user.UseEnegy(99.5f);
		user.UseEnegy(1f);
		Assert.Equal(0f, user.GetEnegy());
	}

	[Fact]
	public void AnItemWithNoneLeftRefusesButACopiedUseNeedsNone()
	{
		GameWorld world = Enter("1:0");
		LocalPlayer player = world.GetLocalPlayer();
		Item medkit = GameApp.GetInstance().GetUserState().GetItems()[1];
		medkit.TakeOn(player.GetSkills());
		// 300 damage leaves 200 of 500. With a count of 0, OnUsed(false) heals nothing, while
		// OnUsed(true) heals 250 to reach 450 and takes nothing from the count.
		player.OnHit(new DamageProperty(null, 300));
		medkit.OnUsed(false);
		Assert.Equal(200, player.Hp);
		medkit.OnUsed(true);
		Assert.Equal(450, player.Hp);
		Assert.Equal(0, medkit.GetCount());
	}

	[Fact]
	public void EachSpeedUpStackReplacesTheLastSoTheBoostIsStacksTimesTheStep()
	{
		// Three AddStack calls with a 0.1 step must leave a boost of 3 × 0.1 = 0.3.
		PlayerSkill skills = new PlayerSkill(null);
		PlayerSkillUseItemSpeedUp speedUp = new PlayerSkillUseItemSpeedUp();
		speedUp.Init(null, skills, 0.1f);
		speedUp.AddStack();
		speedUp.AddStack();
		speedUp.AddStack();
		Assert.Equal(3, speedUp.GetStackTimes());
		Assert.Equal(0.3f, skills.GetSkill(SkillsType.SPEED_BOOTH), 4);
	}
}
