using UnityEngine;

// The heavy void at a player's side: its skill raises the void shield around the player for the shield's time.
public class SwVoidHeavy
{
	public const string SHIELD_PREFAB = "Effect/VOID_SHIELD";

	private Player mOwner;
	private ShieldScript mShield;

	public SwVoidHeavy(Player owner)
	{
		mOwner = owner;
	}

	// The shield while it stands, else null.
	public ShieldScript GetShield()
	{
		return mShield;
	}

	public void UseSkill()
	{
		if (mShield != null)
		{
			return;
		}
		GameObject shield = Object.Instantiate(Resources.Load(SHIELD_PREFAB), mOwner.GetPosition(), Quaternion.identity) as GameObject;
		shield.transform.parent = mOwner.GetTransform();
		mShield = shield.GetComponent<ShieldScript>();
		mShield.ownedPlayer = mOwner;
		mShield.ownedSwVoid = this;
		mShield.InitShield(SwVoidDataManager.HEAVY_SHIELD_HP, SwVoidDataManager.HEAVY_SHIELD_RADIUS, SwVoidDataManager.HEAVY_SHIELD_TIME);
		mShield.StartShield();
		Object.Destroy(shield, SwVoidDataManager.HEAVY_SHIELD_TIME);
	}
}
