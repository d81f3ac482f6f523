/*
 * A Carrier with two tilting gun mounts, one weapon firing from two muzzle points, and a slot for
 * a second rider. Init sets its values and then looks up child transforms by path, so those paths
 * must match the model. Open places the vehicle ahead of the rider, scales speed and life by the
 * rider's skills and freezes the rider. In late update the mounts follow the rider's vertical aim,
 * and once boarding is finished the rider is pinned to the seat bone. DeadOff also forces the
 * second rider off their own vehicle.
 */
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using UnityEngine;

public class VehicleLongSword : Carrier
{
	private Player mSubRider = null;
	
	public VehicleLongSword()
	{
		
	}
	
	public override void Init(GameObject gObject)
	{
		vehicleType = EVehicleType.LONG_SWORD;
		// Open probes 3 units ahead of the rider for floor and checks for walls 0.5 units further.
		mOpenDistance = 3.0f;
		StartMoveTime = 0.17460318f;
		base.Init (gObject);

		// FindChild returns null for a path missing from the model, and the mount transforms are
		// later used without a check.
		AttachedLocalPosition = entityTransform.FindChild("root/Root/man01").localPosition;
		
		mHitObject = entityObject;
		
		mUpDownTransformList = new List<Transform>();
		
		
		mUpDownTransformList.Add(entityTransform.FindChild("root/Root/Bone02/Bone03/Point04/Bone04/Point15/Bone06/Point_Gun_F_R"));
		mUpDownTransformList.Add(entityTransform.FindChild("root/Root/Bone02/Bone03/Point04/Bone04/Point15/Bone06/Point_Gun_F_L"));
		
		mLeftHand = entityTransform.FindChild ("root/Root/Bone02/Bone03/Point04/Bone04/Point15/Bone06/PointHandleL01");
		mRightHand = entityTransform.FindChild ("root/Root/Bone02/Bone03/Point04/Bone04/Point15/Bone06/PointHandleR01");
	}
	
	/// <summary>
	/// A single rifle is given the rider and the first damage set, plus one gun point under each
	/// mount.
	/// </summary>
	protected override void InitWeapons()
	{
		VehicleWeapon weapon = new ATVMiniAssaultRifle();
		weapon.Init(rider, mBaseDamage1, mDamageRatio1, mDamageRadius1, mAttackFrequency1, mDamageType1, mBulletSpeed1);
		weapon.AddGunPoint(entityTransform.FindChild("root/Root/Bone02/Bone03/Point04/Bone04/Point15/Bone06/Point_Gun_F_R/Bone19/Point_flame02"));
		weapon.AddGunPoint(entityTransform.FindChild("root/Root/Bone02/Bone03/Point04/Bone04/Point15/Bone06/Point_Gun_F_L/Bone20/Point_flame01"));
		weapon.CreateGunEffect();
		mAggressiveWeaponList.Add(weapon);
	}

    public override void GetOn()
    {
        base.GetOn();
        if (rider.GetNavMeshObstacle() != null)
        {
            rider.GetNavMeshObstacle().radius = 3.0f;
        }
    }
	
	public override string GetNamePrefex()
	{
		return "UNCC_BUDDY01";
	}
	
	public override string GetMoveSoundName()
	{
		return AudioName.ATV_MINI_MOVE;
	}
	
	public override string GetIdleSoundName()
	{
		return AudioName.ATV_MINI_IDLE;
	}
	
	protected override string GetOpenSoundName()
	{
		return AudioName.ATV_MINI_OPEN;
	}
	
	public override void StopAllSound()
	{
		base.StopAllSound();
		AudioManager.GetInstance().StopSound(AudioName.ATV_MINI_IDLE, rider.GetObject());
		AudioManager.GetInstance().StopSound(AudioName.ATV_MINI_MOVE, rider.GetObject());
	}
	
	public override void Loop()
	{
		base.Loop();
	}
	
	public override void AdjustAnimationInLateUpdate(float deltaTime)
    {
		if(mState != Vehicle.EInnerState.Close)
		{
			// Example: a local rider with AngleV 10 gets basicAngle -20 and an X tilt of -30,
			// applied after the fixed (-90, 0, 90) rotation; a remote rider gets -10.
			float ratio = 1.0f;
			float basicAngle = rider.IsLocal() ? -20.0f : 0.0f;
			foreach(Transform trans in mUpDownTransformList)
			{
				trans.localRotation = Quaternion.Euler(-90.0f, 0.0f, 90.0f) *  
					      Quaternion.Euler(basicAngle - rider.AngleV * ratio, 0.0f, 0.0f);
			}
			
			if(mState == Vehicle.EInnerState.FinishGetOn)
			{
				// The seat bone is looked up again on every call.
				rider.GetTransform().position = entityTransform.FindChild ("root/Root/man01").position;
			}
		}
	}
	
	public Player GetSubRider()
	{
		return mSubRider;
	}
	
	public void SetSubRider(Player player)
	{
		// player must not be null; their own weapon's fire and sound are stopped before they are
		// stored.
		if(player.GetWeapon() != null)
		{
			player.GetWeapon().StopFire();
			player.GetWeapon().StopSound();
		}
		mSubRider = player;
	}
	
	public override void Open(Player player)
	{

        

        rider = player;
        player.mVehicle = this;
        if (rider != null)
        {
            // Example: a rider at the origin facing +Z probes down 5 units from (0, 3, 3) onto the
            // floor layer, while a ray from (0, 1, 0) forward 3.5 units must hit no wall layer. If
            // both pass, the vehicle goes 0.5 above the floor hit; otherwise it goes 0.5 above the
            // rider.
            Vector3 position = rider.GetTransform().position + rider.GetTransform().forward * mOpenDistance + Vector3.up * 3.0f;
            Ray ray = new Ray(position, Vector3.down);
            Ray existRay = new Ray(rider.GetTransform().position + Vector3.up, rider.GetTransform().forward);
            RaycastHit hitInfo;
            if (Physics.Raycast(ray, out hitInfo, 5.0f, 1 << PhysicsLayer.FLOOR) && !Physics.Raycast(existRay, mOpenDistance + 0.5f, 1 << PhysicsLayer.WALL_AGAINST_PALYER | 1<<PhysicsLayer.TRANSPARENT_WALL))
            {
                GetTransform().position = hitInfo.point + new Vector3(0, 0.5f, 0);
            }
            else
            {
                GetTransform().position = rider.GetTransform().position + new Vector3(0.0f, 0.5f, 0.0f);
                Debug.Log("载具下面没有地面,或者中间有墙。");
            }

            GetTransform().localRotation = rider.GetTransform().localRotation;

            Speed = Speed + player.GetSkills().GetSkill(SkillsType.VEHICLE_SPEED);
            // Speed adds the speed skill value, while life is multiplied, so an energy skill of
            // 0.2 gives 120% life.
            life = life * (1 + player.GetSkills().GetSkill(SkillsType.VEHICLE_ENERGY));
        }
		
		PlayAnimation(AnimationString.VEHICLE_OPEN, WrapMode.ClampForever, 0.5f);
		AudioManager.GetInstance().PlaySoundSingleAt(GetOpenSoundName(), GetTransform().position);
		
		rider.SetState(Player.FREEZE_STATE);
	}
	
	public void SubRiderGetOff()
	{
		mSubRider = null;
	}
	
	public override void DeadOff()
	{
		base.DeadOff();
		
		// The sub rider's vehicle is cast to VehicleLongSwordCannon before forcing them off.
		if(mSubRider != null && mSubRider.mVehicle != null)
		{
			(mSubRider.mVehicle as VehicleLongSwordCannon).ForceGetOff();
		}
	}
	
	public override float GetDeltaHeight()
	{
		return 0.6f;
	}

	public bool CanGetOn()
	{
		return mState == Vehicle.EInnerState.FinishGetOn;
	}
}
