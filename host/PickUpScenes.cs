// The stage's pick-ups and shadows as the scene would hold them: the object carrying RandomPickUpManagerScript with its points "Pickup_Point_<id>" (turned off till the pick-up sheets turn them on), the items the points load by path, the shadow camera and the shadow-receiving rock and wall.
using UnityEngine;

public static class PickUpScenes
{
	public static void RegisterPrefabs()
	{
		Item("P1", "Cash").Cash = 100;
		Item("P2", "MedKit").Hp = 100;
		Item("P3", "Ammo").Ammo = 20f;
		Item("V0", "LongSwordCall");
		Item("V2", "ATVCall");
	}

	// Fixed points ahead and behind the spawn, random points around it, kill-streak points behind, and one point no sheet row names.
	public static void Build()
	{
		Transform manager = new GameObject("PickUps").AddComponent<RandomPickUpManagerScript>().transform;
		float[] xz = { 0, 3, 0, 5, 0, 7, 0, -3, -7, 0, 0, -8, -3, -3, 30, 0, 5, -5, -5, -5, 10, 10 };
		for (int i = 0; i < xz.Length / 2; i++)
		{
			GameObject point = MainMenuScene.Child(manager.gameObject, "Pickup_Point_" + (i + 1));
			point.transform.position = new Vector3(xz[2 * i], 0f, xz[2 * i + 1]);
			point.AddComponent<DynamicPickUpScript>().enabled = false;
		}
		GameObject shadowCamera = new GameObject("ShadowCamera");
		shadowCamera.transform.position = new Vector3(0f, 30f, 0f);
		shadowCamera.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
		shadowCamera.AddComponent<Camera>().targetTexture = new RenderTexture(512, 512, 16);
		Receiver("Rock", new Vector3(-4f, 0f, 8f), "Diffuse").AddComponent<ShadowReceiver>().transform.localScale = new Vector3(2f, 2f, 2f);
		POMShadowReceiver wall = Receiver("Wall", new Vector3(8f, 0f, 20f), "Bumped").AddComponent<POMShadowReceiver>();
		wall.normalMap = new Texture2D(1, 1, TextureFormat.RGBA32, false);
		wall.heightMap = new Texture2D(1, 1, TextureFormat.RGBA32, false);
	}

	private static PickUpItemScript Item(string loot, string name)
	{
		GameObject prefab = UnityStandIn.CreatePrefab(name);
		BoxCollider box = prefab.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.center = new Vector3(0f, 0.5f, 0f);
		UnityStandIn.RegisterPrefab(DynamicPickUpScript.PREFAB_FOLDER + loot, prefab);
		return prefab.AddComponent<PickUpItemScript>();
	}

	private static GameObject Receiver(string name, Vector3 position, string shader)
	{
		GameObject receiver = new GameObject(name);
		receiver.transform.position = position;
		receiver.AddComponent<Renderer>().material = new Material(Shader.Find(shader));
		return receiver;
	}
}
