/*
 * An attack first takes the energy cost, then a ray bullet tests hits along the weapon ray out to
 * range. After that an UltraSniper explodes at its aim target. The empty overrides mean a sniper
 * has no trajectory UI, per-frame loop, idle animation or sound of its own.
 */
using System.Collections.Generic;
using UnityEngine;

// A sniper rifle: one heavy ray shot a trigger pull; an exploding sniper bursts where the shot lands.
public abstract class Sniper : Weapon
{
	public string ExplodeSoundName { get; set; }

	public override string GetAnimationSuffix() { return "sniper"; }
	public override string GetAnimationSuffixAlter() { return "sniper"; }
	public override EAimType GetAttackAimType() { return EAimType.LOOK_AT; }
	public override void CreateTrajectoryUI(GameObject avatar, GameObject gunObj, GameObject gunObjL) { }
	public override void UIInit(GameObject weaponObj, GameObject weaponObjL) { }
	public override void Loop(float deltaTime) { }
	public override void StopFire() { }
	public override void PlayIdleAnim() { }
	public override void PlaySound() { }
	public override void StopSound() { }
	public override void StopSoundForUI(GameObject avatar) { }

	public override void Attack(float deltaTime)
	{
		// UseEnegy floors energy at zero, and nothing here checks the balance, so the shot fires
		// even when energy is below the cost.
		GameApp.GetInstance().GetUserState().UseEnegy(enegyConsume);
		Vector3 dir;
		Ray ray = GetWeaponRay(gunfire, out dir);
		BulletRay bullet = BulletScript.CreateBullet(BulletType.Ray, player) as BulletRay;
		bullet.ShootDetect(CreateDamageProperty(), new List<Ray> { ray }, 40, null, range, 0f, 1f, false);
		// The as-cast gives null for every other sniper, so only an UltraSniper takes the
		// explosion branch.
		UltraSniper exploding = this as UltraSniper;
		if (exploding != null)
		{
			exploding.ExplodeAt(aimTarget);
		}
		lastAttackTime = Time.time;
	}
}
