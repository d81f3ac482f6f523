// The boss stage as its scene would hold it (the ground, the player's spawn, the boss's spawn, the object carrying MainScript), and the prefabs the boss loads by path.
using UnityEngine;

public static class BossStageScene
{
	/// <summary>
	/// Key under which Build is handed to RegisterScene as this stage's builder.
	/// </summary>
	public const string SCENE = "BossStage";

	public static void RegisterPrefabs()
	{
		// Build is passed as a delegate and is not run here, so the ground, spawn points and
		// MainScript object are created only when that builder is invoked.
		UnityStandIn.RegisterScene(SCENE, Build);
		// The key is ENEMY_PREFAB_FOLDER joined with the string form of EnemyType.FROST_STONE.
		UnityStandIn.RegisterPrefab(GameWorld.ENEMY_PREFAB_FOLDER + EnemyType.FROST_STONE, BossPrefab());
		UnityStandIn.RegisterPrefab(FrostStone.SNOWBALL, Snowball());
		UnityStandIn.RegisterPrefab(EffectName.Boss_Shield, Art("Boss_Shield"));
		UnityStandIn.RegisterPrefab(EffectName.Boss_Born_Shield, Art("Boss_Born_Shield"));
		UnityStandIn.RegisterPrefab(SwVoidDataManager.BOSS_MATERIAL, Art("BossMaterial"));
		UnityStandIn.RegisterPrefab("SW2_Effect/dragon_blood", Effect("dragon_blood"));
		UnityStandIn.RegisterPrefab("_Old/_Effect/Dragon/dragon_dead_blood", Effect("dragon_dead_blood"));
	}

	private static void Build()
	{
		StageScenes.BuildGround();
		StageScenes.Point(GameWorld.PLAYER_SPAWN, Vector3.zero);
		// The boss spawns 20 units along +z from the player's spawn at the origin.
		StageScenes.Point("BossSpawn", new Vector3(0f, 0f, 20f));
		new GameObject("Main").AddComponent<MainScript>();
	}

	private static GameObject BossPrefab()
	{
		GameObject prefab = UnityStandIn.CreatePrefab("FrostStone");
		prefab.tag = TagName.ENEMY_ROOT;
		prefab.AddComponent<Animation>();
		CharacterController cc = prefab.AddComponent<CharacterController>();
		// A center y of 2 with a height of 4 spans y 0 to 4, so the capsule's base rests at the
		// prefab's origin.
		cc.center = new Vector3(0f, 2f, 0f);
		cc.height = 4f;
		cc.radius = 1.5f;
		MainMenuScene.Child(prefab, "SecondAnimation").AddComponent<Animation>();
		// Trail is created as a child of the prefab and Sparks under Trail, and only Sparks
		// carries the ParticleEmitter.
		MainMenuScene.Child(MainMenuScene.Child(prefab, "Trail"), "Sparks").AddComponent<ParticleEmitter>();
		return prefab;
	}

	private static GameObject Snowball()
	{
		GameObject prefab = Art("FrostStone_Snowball");
		// The snowball's sphere is a trigger, so overlaps come as trigger events rather than
		// physical collisions.
		prefab.AddComponent<SphereCollider>().isTrigger = true;
		prefab.AddComponent<ParaHitCheckScript>();
		return prefab;
	}

	private static GameObject Art(string name)
	{
		GameObject prefab = UnityStandIn.CreatePrefab(name);
		// With a Renderer on it, HostActions.ShowObject prints the object's position after " @ ".
		prefab.AddComponent<Renderer>();
		return prefab;
	}

	private static GameObject Effect(string name)
	{
		GameObject prefab = Art(name);
		// Effect builds on Art, so each effect prefab also carries a Renderer, and its
		// AutoDestroyScript gets a life of 1.
		prefab.AddComponent<AutoDestroyScript>().life = 1f;
		return prefab;
	}
}
