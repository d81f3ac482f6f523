// The start's scene setup: what the first scene would hold, the prefabs the game loads by path and the scenes it loads by name.
using UnityEngine;

public static class HostSetup
{
	public const string START_SCENE = "StartMenu";

	public static void Start()
	{
		UnityStandIn.Reset();
		RegisterPrefabs();
		UnityStandIn.RegisterScene(START_SCENE, MainMenuScene.Build);
		Application.LoadLevel(START_SCENE);
		HostActions.Frames(2);
	}

	// The prefabs the game loads by path and the scenes it loads by name.
	public static void RegisterPrefabs()
	{
		MainMenuScene.RegisterPrefabs();
		OptionScenes.RegisterPrefabs();
		FriendScenes.RegisterPrefabs();
		StageScenes.RegisterPrefabs();
		BossStageScene.RegisterPrefabs();
		VehicleScenes.RegisterPrefabs();
		PickUpScenes.RegisterPrefabs();
		LoadoutScenes.RegisterPrefabs();
		OnlineStageScene.RegisterPrefabs();
	}
}
