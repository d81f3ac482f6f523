// The missions' part of the stage scene, as Unity's scene data would hold it: the objects of the mission kinds that the selected stage's rows run, tagged and named as each kind finds them; and the HUD's mission details and radar.
using System.Collections.Generic;
using UnityEngine;

public static class MissionScenes
{
	public static void RegisterPrefabs()
	{
		// The loaded HUD prefab is changed in place, with children added to it. It must therefore
		// already exist here, or Child reads the transform of null.
		GameObject hud = Resources.Load(GameWorld.HUD_PREFAB) as GameObject;
		GameObject details = MainMenuScene.Child(hud, "MissionDetails");
		MissionDetailsHUD detailsHUD = details.AddComponent<MissionDetailsHUD>();
		detailsHUD.m_MissionLabel = MainMenuScene.Child(details, "MissionText").AddComponent<UILabel>();
		detailsHUD.m_ProgressBar = MainMenuScene.Child(details, "ProgressBar").AddComponent<UILabel>();
		// The progress bar label starts hidden.
		detailsHUD.m_ProgressBar.gameObject.SetActive(false);
		GameObject radar = MainMenuScene.Child(hud, "Radar");
		UIRadar uiRadar = radar.AddComponent<UIRadar>();
		uiRadar.m_UIMiniMap = MainMenuScene.Child(radar, "MiniMap").AddComponent<UIMiniMap>();
		// The plain Camera on the HUD's UICamera child is what the radar gets as m_Camera.
		uiRadar.m_Camera = MainMenuScene.Child(hud, "UICamera").AddComponent<Camera>();
		uiRadar.m_TargetEffect = Marker("RadarTargetEffect");
		uiRadar.m_TargetEffect.AddComponent<RadarTargetEffect>();
		// Both radar markers are separate prefabs from Marker, each with a Renderer and its own
		// effect script.
		uiRadar.m_Indication = Marker("IndicationEffect");
		uiRadar.m_Indication.AddComponent<IndicationEffect>();
		UnityStandIn.RegisterPrefab("Mission/Protected/Crate", Marker("Crate"));
		UnityStandIn.RegisterPrefab("Mission/Protected/Truck", Marker("Truck"));
		// Robot keys are Robot.PREFAB_FOLDER joined with the ERobotType value's string form.
		UnityStandIn.RegisterPrefab(Robot.PREFAB_FOLDER + ERobotType.PROTECTED_NPC, Marker("Engineer"));
		UnityStandIn.RegisterPrefab(Robot.PREFAB_FOLDER + ERobotType.DEFENDER, Marker("Defender"));
	}

	// The objects of the kinds the selected stage's rows run: waypoints to the player's left, bombs and bases behind, protected items ahead on the left; the enemies' zone far behind on the left.
	public static void Build()
	{
		// Collects the mission type of each selected stage row. Duplicates do no harm, since only
		// Contains is checked.
		List<MissionType> kinds = new List<MissionType>();
		MissionManager missions = MissionManager.GetInstance();
		for (int row = 0; row < missions.GetMissionTable().Count; row++)
		{
			if (missions.IsSelectedStageRow(row))
			{
				kinds.Add(missions.GetMissionType(row));
			}
		}
		if (kinds.Contains(MissionType.DESTINATION))
		{
			// Three waypoints named with the destination prefix and 1 to 3, at (-10,0,0),
			// (-20,0,0) and (-20,0,-10).
			Place(TagName.MISSION_DESTINATION, MissionNamePrefix.DESTINATION + 1, new Vector3(-10f, 0f, 0f)).AddComponent<MissionDestinationCheckScript>();
			Place(TagName.MISSION_DESTINATION, MissionNamePrefix.DESTINATION + 2, new Vector3(-20f, 0f, 0f)).AddComponent<MissionDestinationCheckScript>();
			Place(TagName.MISSION_DESTINATION, MissionNamePrefix.DESTINATION + 3, new Vector3(-20f, 0f, -10f)).AddComponent<MissionDestinationCheckScript>();
		}
		// Contains in the loop condition means nothing is built without BASE_DESTRUCTION. For id 1
		// the bomb is at (0,0,-10) and the base at (10,0,-15); for id 2 they are at (0,0,-20) and
		// (10,0,-25).
		for (int id = 1; id <= 2 && kinds.Contains(MissionType.BASE_DESTRUCTION); id++)
		{
			Place(TagName.MISSION_BOMB, MissionNamePrefix.BOMB + id, new Vector3(0f, 0f, -10f * id)).AddComponent<MissionBombScript>();
			GameObject enemyBase = Place(TagName.MISSION_ENEMY_BASE, MissionNamePrefix.ENEMY_BASE + id, new Vector3(10f, 0f, -5f - 10f * id));
			MissionEnemyBaseScript script = enemyBase.AddComponent<MissionEnemyBaseScript>();
			// Both explosion points use the base's own transform.
			script.NormalExplostion = script.FinalExplostion = enemyBase.transform;
			script.BombFlash = MainMenuScene.Child(enemyBase, "BombFlash");
			script.BombFlash.SetActive(false);
		}
		if (kinds.Contains(MissionType.PROTECTION))
		{
			// Crates 1 and 2 have speed 0 and no path points.
			Protected(1, new Vector3(-10f, 0f, 20f), "Crate", 0f);
			Protected(2, new Vector3(-14f, 0f, 20f), "Crate", 0f);
		}
		if (kinds.Contains(MissionType.PROTECTION_MOVE))
		{
			// The truck (id 3) moves at speed 4 along two path points, and a wait time of 2 is
			// appended after creation.
			Protected(3, new Vector3(-20f, 0f, 20f), "Truck", 4f, new Vector3(-20f, 0f, 30f), new Vector3(-10f, 0f, 30f)).WaitTime.Add(2f);
		}
		if (kinds.Contains(MissionType.PROTECTION_NPC))
		{
			// The NPC item (id 4) has no prefab name, speed 2 and one path point.
			Protected(4, new Vector3(-30f, 0f, 20f), null, 2f, new Vector3(-30f, 0f, 30f));
		}
		// The enemies' area is created whatever mission kinds are selected.
		new GameObject("EnemiesArea").AddComponent<MissionEnemiesAreaScript>().transform.position = new Vector3(-40f, 0f, -30f);
	}

	private static MissionProtectionScript Protected(int id, Vector3 position, string prefab, float speed, params Vector3[] path)
	{
		MissionProtectionScript script = Place(TagName.MISSION_PROTECTED_ITEM, MissionNamePrefix.PROTECTED_ITEM + id, position).AddComponent<MissionProtectionScript>();
		script.Prefab = prefab;
		// Every protected item gets a MaxHP of 200.
		script.MaxHP = 200;
		script.Speed = speed;
		for (int i = 0; i < path.Length; i++)
		{
			// Path points are named by id and index, for example Path3_0 and Path3_1 for the
			// truck, and added in order.
			GameObject point = new GameObject("Path" + id + "_" + i);
			point.transform.position = path[i];
			script.PathPoints.Add(point);
		}
		return script;
	}

	private static GameObject Place(string tag, string name, Vector3 position)
	{
		GameObject placed = new GameObject(name);
		placed.tag = tag;
		placed.transform.position = position;
		// The Renderer makes ShowObject print each placed object's position.
		placed.AddComponent<Renderer>();
		return placed;
	}

	private static GameObject Marker(string name)
	{
		GameObject prefab = UnityStandIn.CreatePrefab(name);
		prefab.AddComponent<Renderer>();
		return prefab;
	}
}
