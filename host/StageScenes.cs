// The stages as their scenes would hold them (the object carrying MainScript, the spawn points, the floor), and the prefabs the battle loads by path.
using UnityEngine;

public static class StageScenes
{
	public const string STAGE = "Stage1";

	public static void RegisterPrefabs()
	{
		// The stage is built by BuildStage under the name STAGE, and each prefab below is
		// registered under the path the battle loads it by.
		UnityStandIn.RegisterScene(STAGE, BuildStage);
		UnityStandIn.RegisterPrefab(GameWorld.PLAYER_PREFAB, PlayerPrefab());
		// The path is the folder plus the enemy type's name, because concatenating an enum uses
		// its ToString, giving "SOLDIER".
		UnityStandIn.RegisterPrefab(GameWorld.ENEMY_PREFAB_FOLDER + EnemyType.SOLDIER, EnemyPrefab());
		UnityStandIn.RegisterPrefab(GameWorld.HUD_PREFAB, HUDPrefab());
		UnityStandIn.RegisterPrefab(EffectName.W1_TRAJECTORY, Tracer("W1_TRAJECTORY"));
		UnityStandIn.RegisterPrefab(EffectName.W25_BULLET, Tracer("W25_BULLET"));
		MissionScenes.RegisterPrefabs();
	}

	private static void BuildStage()
	{
		BuildGround();
		Point(GameWorld.PLAYER_SPAWN, new Vector3(0f, 0f, 0f));
		Point("EnemySpawn1", new Vector3(0f, 0f, 12f));
		Point("EnemySpawn2", new Vector3(6f, 0f, 40f));
		MissionScenes.Build();
		PickUpScenes.Build();
		// MainScript is added last, so everything it looks up from Awake (the ground, spawn
		// points, missions and pick-ups) already exists.
		new GameObject("Main").AddComponent<MainScript>();
	}

	// The camera and the floor every stage stands on.
	public static void BuildGround()
	{
		GameObject camera = new GameObject("Main Camera");
		// This tag is what Camera.main finds.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioManager>();
		camera.AddComponent<ThirdPersonStandardCameraScript>();
		GameObject floor = new GameObject("Floor");
		floor.layer = PhysicsLayer.FLOOR;
		BoxCollider ground = floor.AddComponent<BoxCollider>();
		// A centre of -0.5 with a height of 1 puts the floor's top face at y = 0, where the spawn
		// points stand. At 200 by 200 it spans -100 to 100 on x and z, which covers the spawns at
		// z 12 and 40.
		ground.center = new Vector3(0f, -0.5f, 0f);
		ground.size = new Vector3(200f, 1f, 200f);
	}

	private static GameObject PlayerPrefab()
	{
		GameObject prefab = UnityStandIn.CreatePrefab("Player");
		prefab.layer = PhysicsLayer.PLAYER;
		GameObject weapon = MainMenuScene.Child(prefab, BoneName.Weapon);
		weapon.transform.localPosition = new Vector3(0.3f, 1.4f, 0.5f);
		MainMenuScene.Child(weapon, BoneName.GunFire).transform.localPosition = new Vector3(0f, 0f, 0.5f);
		GameObject healBag = MainMenuScene.Child(prefab, "HealBag");
		healBag.AddComponent<Animation>();
		healBag.AddComponent<HealBagAnimationScript>();
		// A centre at y = 1 with the default controller height of 2 puts the controller's bottom
		// at the root.
		prefab.AddComponent<CharacterController>().center = Vector3.up;
		return prefab;
	}

	private static GameObject EnemyPrefab()
	{
		GameObject prefab = UnityStandIn.CreatePrefab("Soldier");
		// GetRootObjectByCollider climbs from a hit collider to this tag.
		prefab.tag = TagName.ENEMY_ROOT;
		prefab.layer = PhysicsLayer.ENEMY;
		prefab.AddComponent<Animation>();
		prefab.AddComponent<CharacterController>().center = Vector3.up;
		return prefab;
	}

	private static GameObject HUDPrefab()
	{
		GameObject prefab = UnityStandIn.CreatePrefab("HUD");
		GameObject label = MainMenuScene.Child(prefab, "HpLabel");
		prefab.AddComponent<HUDBase>().m_PlayerHpLabel = label.AddComponent<UILabel>();
		return prefab;
	}

	public static GameObject Tracer(string name)
	{
		GameObject prefab = UnityStandIn.CreatePrefab(name);
		prefab.AddComponent<Renderer>();
		prefab.AddComponent<FireLineScript>();
		return prefab;
	}

	public static void Point(string name, Vector3 position)
	{
		new GameObject(name).transform.position = position;
	}
}
