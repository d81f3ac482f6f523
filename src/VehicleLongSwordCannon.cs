using UnityEngine;

// The passenger seat of a Long Sword: a turret on it, opening with its own clip, whose machine gun the passenger fires.
public class VehicleLongSwordCannon : Vehicle
{
	public const string TURRET = "Turret";

	private VehicleLongSword mCarrier;

	public VehicleLongSwordCannon(VehicleLongSword carrier)
	{
		mCarrier = carrier;
		vehicleType = EVehicleType.LONG_SWORD_CANNON;
	}

	public override void Init(GameObject gObject)
	{
		base.Init(gObject);
		mHitObject = entityObject;
	}

	public override void Open(Player player)
	{
		rider = player;
		player.mVehicle = this;
		player.mVehicleState = EPlayerVehicleState.CANNON;
		mCarrier.SetSubRider(player);
		PlayAnimation(AnimationString.VEHICLE_OPEN, WrapMode.ClampForever, 0.5f, 1);
		player.SetState(Player.FREEZE_STATE);
	}

	protected override void InitWeapons()
	{
		VehicleWeapon gun = new LongSwordMachineGun();
		gun.Init(rider, mBaseDamage1, mDamageRatio1, mDamageRadius1, mAttackFrequency1, mDamageType1, mBulletSpeed1);
		gun.AddGunPoint(entityTransform.FindChild("Point_Gun_1"));
		gun.AddGunPoint(entityTransform.FindChild("Point_Gun_2"));
		gun.CreateGunEffect();
		mAggressiveWeaponList.Add(gun);
	}

	// The seat is on the turret, so the turret stays where it is.
	public override void AttachRider()
	{
		rider.GetTransform().parent = GetTransform();
	}

	public void ForceGetOff()
	{
		mCarrier.SubRiderGetOff();
		GetOff();
	}
}
