// The vehicles as their model files would hold them (the open clip under "root", the seats, the gun points, the Long Sword's turret), the vehicle and sniper effects, and the stage HUD's crosshair and get-off button.
using UnityEngine;

/// <summary>
/// Registers the vehicle prefabs, the two vehicle tracer effects and an explosion effect, and adds
/// a crosshair and a hidden get-off button to the stage HUD. Vehicle builds the shared body: an
/// Animation on "root", a character controller, a rigidbody and a VehicleEntity. LongSword builds
/// on that body with a seat, gun and flame points, handles and a turret. It places each one through
/// Path, which reuses children that already exist.
/// </summary>
public static class VehicleScenes
{
	/// <summary>
	/// The bone chain that both front guns hang under. Path builds it on the first call and finds
	/// it on each later call.
	/// </summary>
	private const string GUN_BONES = "root/Root/Bone02/Bone03/Point04/Bone04/Point15/Bone06/";

	public static void RegisterPrefabs()
	{
		UnityStandIn.RegisterPrefab(Player.VEHICLE_PREFAB_FOLDER + EVehicleType.LONG_SWORD, LongSword());
		UnityStandIn.RegisterPrefab(Player.VEHICLE_PREFAB_FOLDER + EVehicleType.ATV_MINI, Vehicle("ATVMini"));
		foreach (string path in new string[] { EffectName.V1_TRAJECTORY, EffectName.V2_TRAJECTORY })
		{
			// Takes the text after the first '/', so "Folder/Name" becomes "Name". A path with no
			// '/' is kept whole, because IndexOf returns -1 and -1 + 1 is 0.
			GameObject tracer = StageScenes.Tracer(path.Substring(path.IndexOf('/') + 1));
			tracer.GetComponent<FireLineScript>().speed = 100f;
			UnityStandIn.RegisterPrefab(path, tracer);
		}
		GameObject explosion = UnityStandIn.CreatePrefab("W9_EXPLOSION");
		explosion.AddComponent<Renderer>();
		UnityStandIn.RegisterPrefab(EffectName.W9_EXPLOSION, explosion);
		GameObject hud = Resources.Load(GameWorld.HUD_PREFAB) as GameObject;
		GameObject aim = MainMenuScene.Child(hud, "Aim");
		aim.AddComponent<UISprite>().spriteName = "front star01";
		hud.GetComponent<HUDBase>().m_Aim = aim.AddComponent<UIAim>();
		hud.GetComponent<HUDBase>().m_VehicleGetOff = MainMenuScene.Child(hud, "VehicleGetOff");
		// The get-off button starts hidden.
		hud.GetComponent<HUDBase>().m_VehicleGetOff.SetActive(false);
	}

	private static GameObject Vehicle(string name)
	{
		GameObject prefab = UnityStandIn.CreatePrefab(name);
		Path(prefab, "root").AddComponent<Animation>();
		prefab.AddComponent<CharacterController>().center = Vector3.up;
		prefab.AddComponent<Rigidbody>();
		prefab.AddComponent<VehicleEntity>();
		return prefab;
	}

	private static GameObject LongSword()
	{
		GameObject prefab = Vehicle("LongSword");
		Path(prefab, "root/Root/man01").transform.localPosition = new Vector3(0f, 1.2f, 0f);
		Path(prefab, GUN_BONES + "Point_Gun_F_R").transform.localPosition = new Vector3(0.6f, 1f, 0.8f);
		// These calls only make the flame and handle points exist, so the returned objects are not
		// kept.
		Path(prefab, GUN_BONES + "Point_Gun_F_R/Bone19/Point_flame02");
		Path(prefab, GUN_BONES + "Point_Gun_F_L").transform.localPosition = new Vector3(-0.6f, 1f, 0.8f);
		Path(prefab, GUN_BONES + "Point_Gun_F_L/Bone20/Point_flame01");
		Path(prefab, GUN_BONES + "PointHandleL01");
		Path(prefab, GUN_BONES + "PointHandleR01");
		GameObject turret = Path(prefab, VehicleLongSwordCannon.TURRET);
		turret.transform.localPosition = new Vector3(0f, 1.6f, -1f);
		// The turret gets its own "root" with an Animation, apart from the body's.
		Path(turret, "root").AddComponent<Animation>();
		Path(turret, "Point_Gun_1").transform.localPosition = new Vector3(0.2f, 0.3f, 0.5f);
		Path(turret, "Point_Gun_2").transform.localPosition = new Vector3(-0.2f, 0.3f, 0.5f);
		return prefab;
	}

	// The child at this path under the object, made with the children on the way that are not there yet.
	private static GameObject Path(GameObject parent, string path)
	{
		// For "a/b", this finds or makes "a" under the parent, then finds or makes "b" under "a".
		foreach (string name in path.Split('/'))
		{
			Transform child = parent.transform.Find(name);
			parent = child != null ? child.gameObject : MainMenuScene.Child(parent, name);
		}
		return parent;
	}
}
