using System.Collections.Generic;
using UnityEngine;

// A turret machine gun with several barrels: each shot leaves the current barrel along its aim, then the next barrel is up.
public class UnccTurretMachineGun : VehicleWeapon
{
	protected int mCurrentGunPoint;

	public override void CreateGunEffect()
	{
		foreach (Transform point in mGunPointTransformList)
		{
			GameObject spark = Instantiate(Resources.Load(EffectName.V1_SPARK), point.position, Quaternion.identity) as GameObject;
			spark.transform.parent = point;
			mGunFireObjectList.Add(spark);
		}
		StopGunEffect();
	}

	public override void StopGunEffect()
	{
		foreach (GameObject spark in mGunFireObjectList)
		{
			spark.SetActive(false);
		}
	}

	public override void Attack()
	{
		if (CoolDown())
		{
			mLastAttackTime = Time.time;
			Transform point = mGunPointTransformList[mCurrentGunPoint];
			CreateTrajectory();
			BulletRay bullet = BulletScript.CreateBullet(BulletType.Ray, mPlayer) as BulletRay;
			bullet.ShootDetect(CreateDamageProperty(), new List<Ray> { new Ray(point.position, point.forward) }, 40, null, 1000f, 0f, 1f, false);
		}
	}
}
