/*
 * Drives a multi-barrel vehicle gun that fires continuously. CreateGunEffect attaches one spark
 * object under each gun point, building mGunFireObjectList index-aligned with
 * mGunPointTransformList, so it has to run before CreateTrajectory or Attack, which index both
 * lists together. After the cooldown check passes, Attack fires one ray bullet per gun point. It
 * aims at the camera reticle when the camera faces within 30 degrees of the vehicle's heading, and
 * otherwise straight out of each barrel. CreateTrajectory only spawns pooled tracers along each
 * barrel's pitched direction, and the looping shot sound is started and stopped through
 * AudioManager on the player object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class ATVMiniAssaultRifle : VehicleWeapon
{
    public override void Init(Player player, float baseDamage, float damageRatio, float damageRadius, float attackFrequency, PlayerDamageType damageType, float bulletSpeed)
    {
        base.Init(player, baseDamage, damageRatio, damageRadius, attackFrequency, damageType, bulletSpeed);
        mWeaponType = EVehicleWeaponType.ATV_MINI_ASSAULT_RIFLE;
    }

    public override void CreateGunEffect()
    {
        GameObject prefab = Resources.Load(EffectName.V1_SPARK) as GameObject;
        mGunFireObjectList = new List<GameObject>();
        foreach (Transform t in mGunPointTransformList)
        {
            GameObject gunFireObj = Instantiate(prefab, t.position, Quaternion.identity) as GameObject;
            gunFireObj.transform.parent = t;
            mGunFireObjectList.Add(gunFireObj);
        }
        // Sparks start hidden; CreateTrajectory and Attack switch them on per barrel.
        StopGunEffect();
    }

    public override bool IsTypeOfLoopShooting()
    {
        // Reports continuous fire; its sound is handled by StartLoopingSound and EndLoopingSound
        // rather than per shot.
        return true;
    }

    public override void StartLoopingSound()
    {
        AudioManager.GetInstance().PlaySoundSingleLoop(AudioName.ATV_MINI_SHOOT, mPlayer.GetObject(), mPlayer.GetTransform());
    }

    public override void EndLoopingSound()
    {
        AudioManager.GetInstance().StopSound(AudioName.ATV_MINI_SHOOT, mPlayer.GetObject());
    }

    public override void StopGunEffect()
    {
        foreach (GameObject go in mGunFireObjectList)
        {
            if (go != null)
            {
                go.SetActive(false);
            }
        }
    }

    public override void CreateTrajectory()
    {
        base.CreateTrajectory();
       
        for (int i = 0; i < mGunPointTransformList.Count; i++)
        {
            if (mGunPointTransformList[i] != null)
            {
                mGunFireObjectList[i].SetActive(true);
            }

            //set gun position
            mGunPointTransformList[i].rotation = mPlayer.GetTransform().rotation;
            // After the barrel takes the player's facing, it is pitched by AngleV degrees around
            // its own negative right axis.
            mGunPointTransformList[i].rotation = Quaternion.AngleAxis(mPlayer.AngleV, -mGunPointTransformList[i].right) * mGunPointTransformList[i].rotation;

            //create trajectory
            Vector3 dir = mGunPointTransformList[i].transform.forward.normalized;
            GameObject fire = GameApp.GetInstance().GetGameWorld().GetEffectPool(EffectPoolType.V1_TRAJECTORY).CreateObject(mGunPointTransformList[i].transform.position, dir, Quaternion.identity);
            if (fire != null)
            {
                FireLineScript fs = fire.GetComponent<FireLineScript>();
                fs.beginPos = mGunPointTransformList[i].position;
                // The tracer runs 100 units along the barrel direction from the muzzle.
                fs.endPos = mGunPointTransformList[i].position + dir * 100F;
            }
        }
    }

    public override void Attack()
    {
        if (CoolDown())
        {
            mLastAttackTime = Time.time;

            Camera camera = Camera.main;
            Transform camTransform = camera.transform;
            ThirdPersonStandardCameraScript standardCam = Camera.main.GetComponent<ThirdPersonStandardCameraScript>();
            // The reticle's y is mirrored against Screen.height to get Unity screen space, whose
            // origin is bottom-left; a z of 0.1 gives a point just in front of the camera on the
            // reticle's line of sight.
            Vector3 reticlePoint = camera.ScreenToWorldPoint(new Vector3(standardCam.ReticlePosition.x, Screen.height - standardCam.ReticlePosition.y, 0.1f));

            RaycastHit hit = new RaycastHit();
            // A single aim point 80 units from the camera along the reticle line, shared by every
            // barrel; in the off-target branch its x and z are overwritten per barrel while y is
            // kept.
            hit.point = camTransform.position + (reticlePoint - camTransform.position).normalized * 80.0f;

            bool targetGot = true;
            Vector3 camForward = camTransform.forward;
            camForward.y = 0;
            Vector3 vehicleForward = mPlayer.mVehicle.GetTransform().forward;
            vehicleForward.y = 0;
            // Headings are compared flat, with y zeroed. For example, a camera 45 degrees off the
            // vehicle's nose gives an angle over 30, so targetGot is false and the barrels fire
            // along their own forward instead of at the reticle.
            if (Vector3.Angle(camForward, vehicleForward) > 30)
            {
                targetGot = false;
            }

            for (int i = 0; i < mGunPointTransformList.Count; i++)
            {
                if (mGunPointTransformList[i] != null)
                {
                    mGunFireObjectList[i].SetActive(true);
                }

                List<Ray> rayList = new List<Ray>();

                Vector3 dir;
                Ray r;
                if (targetGot)
                {
                    Vector3 rayDirection = (reticlePoint - camTransform.position).normalized;

                    // The tracer converges each barrel on the shared aim point, while the damage
                    // ray itself starts at the camera.
                    dir = hit.point - mGunPointTransformList[i].position;
                    dir.Normalize();

                    // The ray starts 1.8 units ahead of the camera along the reticle direction.
                    r = new Ray(camTransform.position + rayDirection * 1.8f, rayDirection);
                    
                    rayList.Add(r);
                }
                else
                {
                    dir = mGunPointTransformList[i].forward;

                    Vector3 endPoint = mGunPointTransformList[i].position + dir * 80.0f;

                    // Keeps the aim point's height but takes the x and z of the point 80 units
                    // forward from the barrel, so the ray runs from the muzzle toward that point.
                    hit.point = new Vector3(endPoint.x, hit.point.y, endPoint.z);
                    r = new Ray(mGunPointTransformList[i].position, hit.point - mGunPointTransformList[i].position);
                    rayList.Add(r);
                }

                BulletRay bullet = BulletScript.CreateBullet(BulletType.Ray, mPlayer) as BulletRay;

                if (bullet != null)
                {
                    DamageProperty damagep = CreateDamageProperty();

                    // Each barrel gets its own bullet and a fresh damage property, so one attack
                    // resolves one ray per gun point.
                    bullet.ShootDetect(damagep, rayList, 40, null, 1000.0f, 0.0f, 1.0f, false);
                }

                GameObject fire = GameApp.GetInstance().GetGameWorld().GetEffectPool(EffectPoolType.V1_TRAJECTORY).CreateObject(mGunPointTransformList[i].transform.position, dir, Quaternion.identity);
                if (fire != null)
                {
                    FireLineScript fs = fire.GetComponent<FireLineScript>();
                    fs.beginPos = mGunPointTransformList[i].position;
                    fs.endPos = mGunPointTransformList[i].position + dir * 100F;
                }
            }
        }
    }
}
