/*
 * Runs a timed defense mission in which protected items placed in the level must survive until the
 * configured survival time has passed. LoadConfig reads the time and a list of item ids.
 * LevelStart matches each id to a tagged scene object whose name, minus the protected-item prefix,
 * is that number, then spawns a stationary ProtectedItem from its MissionProtectionScript and
 * registers it with the game world and the radar. CheckIfComplete succeeds on time, calls
 * TriggerAction at scaled eighth-of-time thresholds, and fails if any item is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionProtection : Mission
{
	private int mSurvivalTime;
	private float mStartTime;
	private List<byte> mIdList;
	private List<ProtectedItem> mProtectedItemList;

	public MissionProtection()
	{
	}

	// Load Config
	public override void LoadConfig(int i)
	{
		base.LoadConfig(i);
		
		GameDataTable lTable = GetDataTable();
		
		mIdList = new List<byte>();
		for (int lRow = 0; lRow < lTable.Count; lRow++)
		{
			int lId = lTable.GetInt(lRow, 0);
			if (lId == ID)
			{
				mSurvivalTime = lTable.GetInt(lRow, 1);
				TimeLimitation = mSurvivalTime;

				int lItemCount = lTable.GetInt(lRow, 2);
				// Item ids sit in consecutive columns starting at 3, as many as column 2 says;
				// repeats are dropped so each item spawns once.
				for (int lIndex = 0; lIndex < lItemCount; lIndex++)
				{
					byte lItemId = (byte)lTable.GetInt(lRow, 3 + lIndex);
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
		mStartTime = Time.time;
		mProtectedItemList = new List<ProtectedItem>();
		
		Dictionary<byte, GameObject> lGameObjects = new Dictionary<byte, GameObject>();
		// Collect Level Items
		GameObject[] lProtectedItemGameObjects = GameObject.FindGameObjectsWithTag(TagName.MISSION_PROTECTED_ITEM);
		// Objects whose stripped name is not a number are skipped, and for a duplicate id only the
		// first object found is kept.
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
				MissionManager.SetMissionGameObjectState(lGameObjects[lId], true);
				MissionProtectionScript lScript = lGameObjects[lId].GetComponent<MissionProtectionScript>();
				if (null != lScript)
				{
#region Collec Protected Item Attributes
					ProtectedItem lProtectedItem = new ProtectedItem();
					lProtectedItem.OwnerMission = this;
					lProtectedItem.Name = lGameObjects[lId].name;
					// Zero speed, CanMove false, and empty path and speed lists make these items
					// stand still.
					lProtectedItem.Speed = 0.0f;
					lProtectedItem.SpeedValues = new List<float>();
					lProtectedItem.CanMove = false;
					lProtectedItem.MaxHp = lScript.MaxHP;
					lProtectedItem.PathPoints = new List<GameObject>();
					lProtectedItem.PrefabName = ("Mission/Protected/" + lScript.Prefab);
					lProtectedItem.SpawnPosition = lGameObjects[lId].transform.position;
					lProtectedItem.spawnRotation = lGameObjects[lId].transform.rotation;
#endregion
					
					lProtectedItem.Init();
					GameApp.GetInstance().GetGameWorld().AddProtectedItem(lProtectedItem);
					mProtectedItemList.Add(lProtectedItem);

					// Radar keys use the loop index i, not the item id.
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
		
	}
	
	// Check If Complete, every frame
	public override EMissionProcess CheckIfComplete()
	{
		if (EMissionProcess.NORMAL == mProcess)
		{
			// Success is tested first, so in the frame the time runs out a destroyed item is not
			// checked.
			if (Time.time - mStartTime > mSurvivalTime)
			{
				Debug.Log("SUCCESS");
				mProcess = EMissionProcess.SUCCESS;
			}
			else if (Time.time - mStartTime > mActionCounter * mSurvivalTime / 8)
			{
				TriggerAction();
			}

		}
		
		if (EMissionProcess.NORMAL == mProcess)
		{
			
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
		// Elapsed fraction of the survival time, which keeps growing past 1 if polled after
		// success.
		return (Time.time - mStartTime) / mSurvivalTime;
	}
}
