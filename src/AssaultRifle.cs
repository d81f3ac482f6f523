/*
 * Hitscan rifle with a preview path and a gameplay path. UIInit and CreateTrajectoryUI work on a
 * supplied weapon model and reuse an existing muzzle spark child. Init creates the spark under the
 * player's muzzle and sets the sound timer. Attack spends energy, resolves one ray bullet with
 * shoot marks and spawns a tracer, while CreateTrajectory only shows the tracer and the spark.
 * GunID FN_SCAR swaps the spark, the tracer pool, the shoot mark and the bullet speed for its own
 * set.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssaultRifle : Weapon
{
	public override WeaponType GetWeaponType ()
	{
		return WeaponType.AssaultRifle;
	}

	public override string GetAnimationSuffix ()
	{
		return "assault";
	}

	public override string GetAnimationSuffixAlter ()
	{
		return "assault";
	}

	public override EAimType GetAttackAimType ()
	{
		return EAimType.LOOK_AT;
	}

    public override void CreateTrajectoryUI(GameObject avatar, GameObject gunObj, GameObject gunObjL)
    {
        AudioManager.GetInstance().PlaySoundAt(AudioName.GUN_01_SMG, avatar, avatar.transform.position);

        gunfire = GetGunFire(gunObj);
        Vector3 dir = gunfire.transform.forward.normalized;
        // Unlike the gameplay paths, this tracer comes from EffectPool.GetInstance() rather than
        // from gameWorld.
        GameObject fire = EffectPool.GetInstance().GetEffectPool(GetBulletEffectPoolType()).CreateObject(gunfire.transform.position, dir, Quaternion.identity);
        if (fire != null)
        {
            FireLineScript fs = fire.GetComponent<FireLineScript>();
            fs.beginPos = gunfire.position;
            fs.endPos = gunfire.position + dir * 100F;
            fs.speed = GetBulletSpeed();
        }

        if (gunfireObj != null)
        {
            gunfireObj.SetActive(true);
        }
    }

	public override void UIInit (GameObject weaponObj, GameObject weaponObjL)
	{
		gunfire = GetGunFire(weaponObj);
		UnityEngine.Object obj = Resources.Load(GetGunFireString());

        // Unity names instances after their prefab plus "(Clone)". This lookup therefore finds a
        // spark made by an earlier call, so repeated UIInit calls reuse it instead of stacking new
        // ones.
        Transform t = gunfire.FindChild(obj.name + "(Clone)");

        if (t == null)
        {
            gunfireObj = Instantiate(obj, gunfire.position, Quaternion.identity) as GameObject;
            gunfireObj.transform.parent = gunfire;
        }
        else
        {
            gunfireObj = t.gameObject;           
        }             

		StopFire();
	}
	
	public override void Init (Player player)
	{
		base.Init(player);

		UnityEngine.Object prefab = Resources.Load(GetGunFireString());
		gunfireObj = Instantiate(prefab, gunfire.position, Quaternion.identity) as GameObject;
		gunfireObj.transform.parent = gunfire;

	    // Half the attack interval: an attackFrenquency of 0.2 gives 0.1.
	    playSoundTimer.SetTimer(attackFrenquency / 2.0f, true);
		StopFire();
	}
	
	public override void Loop (float deltaTime)
	{
	
	}
	
	public override void StopFire()
	{
		if(gunfireObj != null)
		{
			gunfireObj.SetActive(false);
		}
	}

	public override void PlayIdleAnim ()
	{
		StopFire();
	}

	public override void GunOff ()
	{
		base.GunOff ();
	}

    /// <summary>
    /// play the gun logic sound
    /// </summary>
    public override void PlaySound()
    {
        // Uses a single looping instance on the player object; StopSound ends it by the same name
        // and object.
        AudioManager.GetInstance().PlaySoundSingleLoop(AudioName.GUN_01_SMG, player.GetObject(),player.GetTransform());
    }

    /// <summary>
    /// stop the gun logic sound
    /// </summary>
    public override void StopSound()
    {
        AudioManager.GetInstance().StopSound(AudioName.GUN_01_SMG, player.GetObject());
    }

    public override void StopSoundForUI(GameObject avatar)
    {
        AudioManager.GetInstance().StopSound(AudioName.GUN_01_SMG, avatar);
    }

	public override void CreateTrajectory ()
	{
		base.CreateTrajectory ();

        gunfire.transform.rotation = player.GetTransform().rotation;
        // The muzzle takes the player's facing and is then pitched by AngleV degrees around its
        // negative right axis, so the tracer follows AngleV.
        gunfire.transform.rotation = Quaternion.AngleAxis(player.AngleV, -gunfire.transform.right) * gunfire.transform.rotation;

        Vector3 dir = gunfire.transform.forward.normalized;
        GameObject fire = gameWorld.GetEffectPool(GetBulletEffectPoolType()).CreateObject(gunfire.transform.position, dir, Quaternion.identity);
        if (fire != null)
        {
            FireLineScript fs = fire.GetComponent<FireLineScript>();
            fs.beginPos = gunfire.position;
            fs.endPos = gunfire.position + dir * 100F;
            fs.speed = GetBulletSpeed();
        }

		if(gunfireObj != null)
		{
			gunfireObj.SetActive(true);
		}
	}
	
	public override void Attack (float deltaTime)
	{
        // Energy is spent on every call, ahead of the shot itself.
        GameApp.GetInstance().GetUserState().UseEnegy(enegyConsume);

		if(gunfireObj != null)
		{
		    gunfireObj.SetActive(true);
		}
		
        Vector3 dir;
        Ray ray = GetWeaponRay(gunfire, out dir);
        List<Ray> rayList = new List<Ray>();
        rayList.Add(ray);

        BulletRay bullet = BulletScript.CreateBullet(BulletType.Ray, player) as BulletRay;

        if (bullet != null)
        {
            DamageProperty damage = CreateDamageProperty();
            // Hit force is the unit ray direction scaled by 2, and the hit point is the current
            // aimTarget rather than where the ray lands.
            damage.hitForce = ray.direction * 2;
            damage.hitpoint = aimTarget;
            bullet.ShootDetect(damage, rayList, 40, gameWorld.GetEffectPool(GetShootMark()), range, 0.0f, 1.0f, false);
        }
        

        GameObject fire = gameWorld.GetEffectPool(GetBulletEffectPoolType()).CreateObject(gunfire.transform.position, dir, Quaternion.identity);
        if (fire != null)
        {
            FireLineScript fs = fire.GetComponent<FireLineScript>();
            fs.beginPos = gunfire.position;
            fs.endPos = gunfire.position + dir * 100F;
            fs.speed = GetBulletSpeed();
        }
        // Resets attacked and records lastAttackTime once the shot and the tracer are issued.
        attacked = false;
        lastAttackTime = Time.time;
	}
    protected virtual EffectPoolType GetBulletEffectPoolType()
    {
        // Any gun id other than FN_SCAR gets W1_TRAJECTORY here; subclasses can override this.
        if (GunID == GunId.FN_SCAR)
        {
            return EffectPoolType.W25_BULLET;
        }
        else
        {
            return EffectPoolType.W1_TRAJECTORY;
        }
    }

    private float GetBulletSpeed()
    {
        // VS mode doubles the speed: FN_SCAR tracers go 200 instead of 100, and others go 150
        // instead of 75.
        float factor = GameApp.GetInstance().GetGameMode().IsVSMode() ? 2f : 1f;
        if (gunID == GunId.FN_SCAR)
        {
          
            return 100f * factor;
        }
        else
        {
            return 75f * factor;
        }
    }

    private string GetGunFireString()
    {
        if (gunID == GunId.FN_SCAR)
        {
            return EffectName.W25_SPARK;
        }
        else
        {
            return EffectName.W1_SPARK;
        }
    }

    private EffectPoolType GetShootMark()
    {
        if (gunID == GunId.FN_SCAR)
        {
            return EffectPoolType.W25_SHOOTMARK;
        }
        else
        {
            return EffectPoolType.W1_SHOOT_MARK;
        }
    }
}
