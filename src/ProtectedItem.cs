/*
 * Init must run before Loop, because it creates the scene object that Loop moves. Loop advances
 * along PathPoints one at a time, at that index's speed, or at Speed when SpeedValues is shorter.
 * It then holds at each point for that index's wait time, which is zero when WaitTimes is shorter.
 * Arrived is set on the first call after the wait at the last point, not on reaching that point.
 */
using System.Collections.Generic;
using UnityEngine;

// A unit a mission protects: spawned from its prefab with its HP; one that can move walks its path points, waiting at each, until it arrives.
public class ProtectedItem : GameUnit
{
	public Mission OwnerMission;
	public List<float> SpeedValues;
	public List<float> WaitTimes = new List<float>();
	public List<GameObject> PathPoints;
	public bool CanMove;
	public bool IsLeader;
	public int MaxHp;
	public string ItemType;
	public string PrefabName;
	public Vector3 SpawnPosition;
	public Quaternion spawnRotation;
	private int mPathIndex;
	private float mWaitEndTime;

	public int Hp { get; set; }

	public bool Destroyed { get; private set; }

	public bool Arrived { get; private set; }

	public void Init()
	{
		SetObject(Object.Instantiate(Resources.Load(PrefabName), SpawnPosition, spawnRotation) as GameObject);
		Hp = MaxHp;
	}

	public void Loop(float deltaTime)
	{
		if (!CanMove || Destroyed || Arrived || Time.time < mWaitEndTime)
		{
			return;
		}
		if (mPathIndex >= PathPoints.Count)
		{
			Arrived = true;
			return;
		}
		Vector3 target = PathPoints[mPathIndex].transform.position;
		float speed = mPathIndex < SpeedValues.Count ? SpeedValues[mPathIndex] : Speed;
		entityTransform.LookAt(target);
		entityTransform.position = Vector3.MoveTowards(GetPosition(), target, speed * deltaTime);
		// MoveTowards lands exactly on the target once it is within one step, so this equality
		// does become true.
		if (GetPosition() == target)
		{
			mWaitEndTime = Time.time + (mPathIndex < WaitTimes.Count ? WaitTimes[mPathIndex] : 0f);
			mPathIndex++;
		}
	}

	public override void OnHit(DamageProperty dp)
	{
		if (!Destroyed)
		{
			Hp = Mathf.Max(0, Hp - dp.damage);
			Destroyed = Hp == 0;
		}
	}

	public float GetCurrentIndexPercent()
	{
		// Example: 2 of 4 points reached gives 0.5.
		return (float)mPathIndex / PathPoints.Count;
	}
}
