/*
 * Turret machine gun that fires its tracer from one gun point per call, rotating round-robin
 * through mGunPointTransformList. The muzzle is aligned to the vehicle's rotation transform and
 * pitched by the player's AngleV.
 */
using UnityEngine;

public class LongSwordMachineGun : UnccTurretMachineGun
{
    public override void CreateTrajectory()
    {
        mLastAttackTime = Time.time;

        if (mGunPointTransformList.Count > 0 && mGunPointTransformList[0] != null)
        {
            // Only the first gun point's spark is switched on, whichever point fires.
            mGunFireObjectList[0].SetActive(true);
        }

        mGunPointTransformList[mCurrentGunPoint].rotation = mPlayer.mVehicle.GetRotationTransform().rotation;
        mGunPointTransformList[mCurrentGunPoint].rotation = Quaternion.AngleAxis(mPlayer.AngleV, -mGunPointTransformList[mCurrentGunPoint].right) * mGunPointTransformList[mCurrentGunPoint].rotation;

        Vector3 dir = mGunPointTransformList[mCurrentGunPoint].transform.forward.normalized;
        GameObject fire = GameApp.GetInstance().GetGameWorld().GetEffectPool(EffectPoolType.V2_TRAJECTORY).CreateObject(mGunPointTransformList[mCurrentGunPoint].transform.position, dir, Quaternion.identity);
        if (fire != null)
        {
            FireLineScript fs = fire.GetComponent<FireLineScript>();
            fs.beginPos = mGunPointTransformList[mCurrentGunPoint].position;
            fs.endPos = mGunPointTransformList[mCurrentGunPoint].position + dir * 100F;
        }

        // Advances round-robin: with three gun points, index 2 wraps to 0.
        mCurrentGunPoint = (mCurrentGunPoint + 1) % mGunPointTransformList.Count;
    }

}
