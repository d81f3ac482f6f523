/*
 * Keeps a vehicle gun's damage and cooldown state, and subclasses fill in firing, effects and
 * sound through the empty virtual hooks. Init must run first, because CreateDamageProperty and
 * OnKillEnemy read the player it stores.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

// A weapon mounted on a vehicle and fired for its rider: base damage times the ratio a hit, at most once an attack interval.
public class VehicleWeapon : Object
{
	protected EVehicleWeaponType mWeaponType;
	protected Player mPlayer;
	protected float mDamage;
	protected float mDamageRadius;
	protected float mAttackFrequency;
	protected PlayerDamageType mDamageType;
	protected float mLastAttackTime;
	protected List<GameObject> mGunFireObjectList = new List<GameObject>();
	protected List<Transform> mGunPointTransformList = new List<Transform>();

	public virtual void Init(Player player, float baseDamage, float damageRatio, float damageRadius, float attackFrequency, PlayerDamageType damageType, float bulletSpeed)
	{
		mPlayer = player;
		// For example, a base of 40 and a ratio of 1.5 give 60 per hit, and CreateDamageProperty
		// truncates that to an int.
		mDamage = baseDamage * damageRatio;
		mDamageRadius = damageRadius;
		mAttackFrequency = attackFrequency;
		mDamageType = damageType;
		// Setting the last shot one interval back makes CoolDown true right after Init, so the
		// first shot has no wait.
		mLastAttackTime = Time.time - attackFrequency;
	}

	public virtual void CreateGunEffect() { }
	public virtual bool IsTypeOfLoopShooting() { return false; }
	public virtual void StartLoopingSound() { }
	public virtual void EndLoopingSound() { }
	public virtual void StopGunEffect() { }
	public virtual void CreateTrajectory() { }
	public virtual void Attack() { }

	public virtual DamageProperty CreateDamageProperty()
	{
		DamageProperty dp = new DamageProperty(mPlayer, (int)mDamage, mDamageType);
		dp.isLocal = mPlayer.IsLocal();
		dp.vehicleWeapon = this;
		return dp;
	}

	public void OnKillEnemy()
	{
		// The player must be on a vehicle here, since mPlayer.mVehicle is read with no check.
		MissionManager.GetInstance().OnVehicleKillEnemy(mPlayer.mVehicle.VehicleType, mWeaponType);
	}

	public bool CoolDown()
	{
		// With an interval of 0.5 and a last shot at 10.0, this turns true at 10.5.
		return Time.time - mLastAttackTime >= mAttackFrequency;
	}

	public void AddGunPoint(Transform point)
	{
		mGunPointTransformList.Add(point);
	}

	// The sparks go out once the gun has rested a whole interval.
	public void AutoDestroyGunEffect()
	{
		if (!CoolDown())
		{
			return;
		}
		StopGunEffect();
	}
}
