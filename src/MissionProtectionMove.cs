/*
 * Runs an escort mission: the configured protected items follow path points from their
 * MissionProtectionScript and must all arrive without any being destroyed. LoadConfig reads the id
 * list. LevelStart pairs each id with a tagged scene object by the number left after stripping the
 * name prefix, builds a moving ProtectedItem for each, registers it with the game world and the
 * radar, and makes the first one created the leader. Each frame, CheckIfComplete tests arrival
 * before destruction, and progress follows the leader's position along its path.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionProtectionMove : Mission
{
	private List<byte> mIdList;//destination id list
	private List<ProtectedItem> mProtectedItemList;

	public MissionProtectionMove()
	{

	}
	
	// Load Config
	public override void LoadConfig(int i)
	{
		base.LoadConfig(i);
		
		GameDataTable lTable = GetDataTable();
		
		// Read Destination ID
		mIdList = new List<byte>();
		for (int lRow = 0; lRow < lTable.Count; lRow++)
		{
			int lId = lTable.GetInt(lRow, 0);
			if (lId == ID)
			{
				int lItemCount = lTable.GetInt(lRow, 1);
				// Ids start at column 2, with their count in column 1, and a repeated id is kept
				// once.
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
	}
	
	// Level Start
	public override void LevelStart()
	{
		base.LevelStart();
		
		mProcess = EMissionProcess.NORMAL;
		mProtectedItemList = new List<ProtectedItem>();
		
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
				// A second object with the same parsed id is reported and ignored, so the first
				// one found wins.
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
					ProtectedItem lProtectedItem = new ProtectedItem();
					lProtectedItem.OwnerMission = this;
					lProtectedItem.Name = lGameObjects[lId].name;
					lProtectedItem.Speed = lScript.Speed;
					lProtectedItem.SpeedValues = lScript.SpeedValues;
					lProtectedItem.WaitTimes = lScript.WaitTime;
					lProtectedItem.CanMove = true;
					lProtectedItem.MaxHp = lScript.MaxHP;
					lProtectedItem.PathPoints = lScript.PathPoints;
					lProtectedItem.PrefabName = ("Mission/Protected/" + lScript.Prefab);
					lProtectedItem.SpawnPosition = lGameObjects[lId].transform.position;
					lProtectedItem.spawnRotation = lGameObjects[lId].transform.rotation;
					lProtectedItem.ItemType = lScript.Type;
#endregion
					
					lProtectedItem.Init();
					GameApp.GetInstance().GetGameWorld().AddProtectedItem(lProtectedItem);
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
		
		// Leadership goes to the first item actually spawned, which may not be the first
		// configured id if earlier ones had no matching object or script.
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
			// The flag starts true, so an empty item list counts as all arrived and the mission
			// succeeds on the first check.
			bool lAllItemsReachedDestination = true;
			foreach (ProtectedItem lItem in mProtectedItemList)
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
			
			// Destruction is only checked while still NORMAL, so an item destroyed in the same
			// frame that all arrive does not turn the success into a failure.
			foreach (ProtectedItem lItem in mProtectedItemList)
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
		// An empty list reports 1, so progress shows complete when there is nothing to escort.
		return mProtectedItemList.Count > 0 ? mProtectedItemList[0].GetCurrentIndexPercent() : 1f;
	}
	
}
