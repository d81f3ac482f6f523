using UnityEngine;

// The small ATV: while ridden, its saw cuts every enemy that comes near.
public class VehicleATVMini : Carrier
{
	public override void Init(GameObject gObject)
	{
		vehicleType = EVehicleType.ATV_MINI;
		base.Init(gObject);
	}

	protected override void InitWeapons()
	{
		VehicleWeapon saw = new ATVMiniSaw();
		saw.Init(rider, mBaseDamage1, mDamageRatio1, mDamageRadius1, mAttackFrequency1, mDamageType1, mBulletSpeed1);
		mPassiveWeaponList.Add(saw);
	}

	protected override string GetOpenSoundName()
	{
		return AudioName.ATV_MINI_OPEN;
	}
}
