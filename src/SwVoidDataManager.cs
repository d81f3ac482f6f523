using UnityEngine;

public class SwVoidDataManager
{
	public const string BOSS_MATERIAL = "Pickup/BossMaterial";
	// The heavy void's shield: its HP, radius and time.
	public const int HEAVY_SHIELD_HP = 200;
	public const float HEAVY_SHIELD_RADIUS = 2f;
	public const float HEAVY_SHIELD_TIME = 10f;

	private static SwVoidDataManager mInstance = new SwVoidDataManager();

	public static SwVoidDataManager GetInstance()
	{
		return mInstance;
	}

	// The boss material lies where the boss fell.
	public void DropBossMaterial(Vector3 position)
	{
		Object.Instantiate(Resources.Load(BOSS_MATERIAL), position, Quaternion.identity);
	}
}
