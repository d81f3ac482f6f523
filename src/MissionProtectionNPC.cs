/*
 * Runs an escort mission in which the protected units are armed robots rather than passive items.
 * LoadConfig reads the id list from the mission table, and the robot's idle time, fire time, max
 * HP and damage scale from the robot table. LevelStart creates a PROTECTED_NPC robot at each
 * matched tagged scene object, copies movement settings from its MissionProtectionScript,
 * registers the robot and a radar point, and marks the first robot the leader. Each frame,
 * CheckIfComplete succeeds once all robots have arrived and otherwise fails if any robot was
 * destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionProtectionNPC : Mission
{
	private int mMaxHP;
	private List<byte> mIdList;//destination id list
	private List<Robot> mProtectedItemList;
	private float mIdleTime;
	private float mFireTime;
	private float mDamageScale;

	public MissionProtectionNPC()
	{
		
	}
	
	// Load Config
	public override void LoadConfig(int i)
	{
		base.LoadConfig(i);
		
		// These defaults leave the robot settings at zero if the robot table has no row for this
		// mission.
		mIdleTime = 0.0f;
		mFireTime = 0.0f;
		mMaxHP = 0;

		GameDataTable lTable = GetDataTable();
		// Read Destination ID
		mIdList = new List<byte>();
		for (int lRow = 0; lRow < lTable.Count; lRow++)
		{
			int lId = lTable.GetInt(lRow, 0);
			if (lId == ID)
			{
				int lItemCount = lTable.GetInt(lRow, 1);
				for (int lIndex = 0; lIndex < lItemCount; lIndex++)
				{
					byte lItemId = (byte)lTable.GetInt(lRow, 2 + lIndex);
					if (!mIdList.Contains(lItemId))
					{
						mIdList.Add(lItemId);
					}
				}
				
				break;
			}
		}

		lTable = GetRobotTable();
		// This loop has no break, so when several rows match, the last row's values are used.
		for (int lRow = 0; lRow < lTable.Count; lRow++)
		{
			int lId = lTable.GetInt(lRow, 0);
			if (lId == ID)
			{
				mIdleTime = lTable.GetFloat(lRow, 1);
				mFireTime = lTable.GetFloat(lRow, 2);
				mMaxHP = lTable.GetInt(lRow, 3);
				mDamageScale = lTable.GetFloat(lRow, 4);
			}
		}
	}
	
	// Level Start
	public override void LevelStart()
	{
		base.LevelStart();
		
		mProcess = EMissionProcess.NORMAL;
		mProtectedItemList = new List<Robot>();
		
		Dictionary<byte, GameObject> lGameObjects = new Dictionary<byte, GameObject>();
		// Collect Level Items
		GameObject[] lProtectedItemGameObjects = GameObject.FindGameObjectsWithTag(TagName.MISSION_PROTECTED_ITEM);
		foreach (GameObject lProtectedObject in lProtectedItemGameObjects)
		{
			// Parse destination item ID
			int lId;
			string lIdString = lProtectedObject.name.Replace(MissionNamePrefix.PROTECTED_ITEM, string.Empty);
			if (int.TryParse(lIdString, out lId))
			{
				if (!lGameObjects.ContainsKey((byte)lId))
				{
					lGameObjects.Add((byte)lId, lProtectedObject);
				}
				else
				{
					Debug.LogError("Duplicated Destination ID = " + lId);
				}
			}
			else
			{
				Debug.LogError("Failed to parse id. p = " + lIdString);
			}
		}
		
		
		for (int i = 0; i < mIdList.Count; i++)
		{
			byte lId = mIdList[i];
			if (lGameObjects.ContainsKey(lId))
			{
				MissionProtectionScript lScript = lGameObjects[lId].GetComponent<MissionProtectionScript>();
				if (null != lScript)
				{
#region Collec Protected Item Attributes
					// The robot is created at the marker's position and rotation; its HP comes
					// from the robot table, not from the scene script's MaxHP.
					Robot lProtectedItem = GameApp.GetInstance().GetGameWorld().CreateRobot(ERobotType.PROTECTED_NPC, lGameObjects[lId].transform.position, lGameObjects[lId].transform.rotation);
					lProtectedItem.OwnerMission = this;
					lProtectedItem.Name = lGameObjects[lId].name;
					lProtectedItem.Speed = lScript.Speed;
					lProtectedItem.SpeedValues = lScript.SpeedValues;
					lProtectedItem.CanMove = true;
					lProtectedItem.MaxHp = mMaxHP;
					lProtectedItem.Hp = lProtectedItem.MaxHp;
					lProtectedItem.PathPoints = lScript.PathPoints;
					// Cleared for every robot, then set on the first one after the loop.
					lProtectedItem.IsLeader = false;
					// NPCIdleDuration takes the scene script's WaitTime, while AttackIdleDuration
					// and AttackDuration take the robot table's idle and fire times.
					lProtectedItem.NPCIdleDuration = lScript.WaitTime;
					lProtectedItem.AttackIdleDuration = mIdleTime;
					lProtectedItem.AttackDuration = mFireTime;
					lProtectedItem.SetWeaponDamage(mDamageScale);
#endregion
					
					GameApp.GetInstance().GetGameWorld().AddProtectedNPC(lProtectedItem);
					mProtectedItemList.Add(lProtectedItem);
					
					GameApp.GetInstance().GetGameWorld().AddRadarPoint(TagName.MISSION_PROTECTED_ITEM, "PortectedItem" + i, lProtectedItem.GetTransform());
				}
				else
				{
					Debug.LogError("Failed to find MissionProtectionScript in " + lGameObjects[lId].name);
				}
				
			}
			else
			{
				Debug.LogError("Failed to find Destination GameObject ID = " + mIdList[i]);
			}
		}
		
		if (mProtectedItemList.Count > 0)
		{
			mProtectedItemList[0].IsLeader = true;
		}
	}
	
	// Check If Complete, every frame
	public override EMissionProcess CheckIfComplete()
	{
		if (EMissionProcess.NORMAL == mProcess)
		{
			// An empty robot list passes this test and succeeds immediately.
			bool lAllItemsReachedDestination = true;
			foreach (Robot lItem in mProtectedItemList)
			{
				if (!lItem.Arrived)
				{
					lAllItemsReachedDestination = false;
				}
			}
			
			if (lAllItemsReachedDestination)
			{
				mProcess = EMissionProcess.SUCCESS;
			}
		}
		
		if (EMissionProcess.NORMAL == mProcess)
		{
			
			foreach (Robot lItem in mProtectedItemList)
			{
				if (lItem.Destroyed)
				{
					Debug.Log("FAIL");
					mProcess = EMissionProcess.FAIL;
				}
			}
		}
		
		return mProcess;
	}
	
	public override float GetProgressPercentage()
	{
		// Progress follows the first robot, which is the leader; with no robots it reports 1.
		return mProtectedItemList.Count > 0 ? mProtectedItemList[0].GetCurrentIndexPercent() : 1f;
	}
	
}
