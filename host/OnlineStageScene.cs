// The online stage as its scene would hold it (the ground, the players' spawn, a capture point, the object carrying MainScript), the online HUD as its prefab would hold it, and the void shield.
using UnityEngine;

public static class OnlineStageScene
{
	public const string SCENE = "OnlineStage";

	public static void RegisterPrefabs()
	{
		// Build is only registered here and runs when the scene is built under SCENE.
		UnityStandIn.RegisterScene(SCENE, Build);
		UnityStandIn.RegisterPrefab(GameWorld.HUD_ONLINE_PREFAB, HUDOnlinePrefab());
		GameObject shield = UnityStandIn.CreatePrefab("VOID_SHIELD");
		shield.AddComponent<ShieldScript>();
		// The sphere's material uses the shader that Shader.Find returns for "VOID_SHIELD", whose
		// name ShowObject prints in braces.
		MainMenuScene.Child(shield, "VOID_SHIELD_sphere").AddComponent<Renderer>().material = new Material(Shader.Find("VOID_SHIELD"));
		UnityStandIn.RegisterPrefab(SwVoidHeavy.SHIELD_PREFAB, shield);
	}

	private static void Build()
	{
		StageScenes.BuildGround();
		StageScenes.Point(GameWorld.PLAYER_SPAWN, Vector3.zero);
		GameObject point = new GameObject("CapturePoint_0");
		point.tag = TagName.CAPTURE_POINT;
		point.transform.position = new Vector3(0f, 0f, 10f);
		// A trigger box of 4×2×4 centred on the point at (0,0,10) spans x -2 to 2, y -1 to 1 and z
		// 8 to 12.
		BoxCollider area = point.AddComponent<BoxCollider>();
		area.isTrigger = true;
		area.size = new Vector3(4f, 2f, 4f);
		point.AddComponent<PointScript>();
		new GameObject("Main").AddComponent<MainScript>();
	}

	private static GameObject HUDOnlinePrefab()
	{
		GameObject prefab = UnityStandIn.CreatePrefab("HUDOnline");
		HUDOnline hud = prefab.AddComponent<HUDOnline>();
		hud.m_PlayerHpLabel = MainMenuScene.Child(prefab, "HpLabel").AddComponent<UILabel>();
		hud.m_Aim = MainMenuScene.Child(prefab, "Aim").AddComponent<UIAim>();
		// The Aim object holds both UIAim and a UISprite.
		hud.m_Aim.gameObject.AddComponent<UISprite>();
		hud.m_VehicleGetOff = MainMenuScene.Child(prefab, "VehicleGetOff");
		// The get-off control starts inactive.
		hud.m_VehicleGetOff.SetActive(false);
		// This file's Page leaves the page active and labels it with its own name, unlike
		// OptionScenes.Page, which hides it.
		hud.TDMPage = Page(prefab, "TDMPage");
		hud.KOHPage = Page(prefab, "KOHPage");
		hud.DominationPage = Page(prefab, "DominationPage");
		hud.CTFPage = Page(prefab, "CTFPage");
		hud.FFAPage = Page(prefab, "FFAPage");
		hud.MutantPage = Page(prefab, "MutantPage");
		hud.ScorePage = Page(prefab, "ScorePage");
		hud.RebirthOnline = Page(prefab, "RebirthOnline");
		hud.ScoreButton = Page(prefab, "ScoreButton");
		// The score button is built by Page and also gets an Icon sprite named "score_n".
		MainMenuScene.Child(hud.ScoreButton, "Icon").AddComponent<UISprite>().spriteName = "score_n";
		hud.ExitButton = Page(prefab, "ExitButton");
		hud.BombRadar = Radar(prefab, "BombRadar");
		hud.ChoosePointRebirthRadar = Radar(prefab, "ChoosePointRebirthRadar");
		return prefab;
	}

	private static GameObject Page(GameObject parent, string name)
	{
		GameObject page = MainMenuScene.Child(parent, name);
		MainMenuScene.Child(page, "Label").AddComponent<UILabel>().text = name;
		return page;
	}

	private static UIRadar Radar(GameObject parent, string name)
	{
		GameObject radar = MainMenuScene.Child(parent, name);
		// Both radars start inactive, each with a UIMiniMap child.
		radar.SetActive(false);
		UIRadar script = radar.AddComponent<UIRadar>();
		script.m_UIMiniMap = MainMenuScene.Child(radar, "MiniMap").AddComponent<UIMiniMap>();
		return script;
	}
}
