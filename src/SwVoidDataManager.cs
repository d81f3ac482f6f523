using UnityEngine;

public class SwVoidDataManager
{
	public const string BOSS_MATERIAL = "Pickup/BossMaterial";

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
