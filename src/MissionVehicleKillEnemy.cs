/*
 * Counts kills made with a configured vehicle type. LevelStart hands the type to MissionManager
 * and zeroes its kill counter, and CheckIfComplete succeeds once that counter reaches the
 * configured target.
 */
using UnityEngine;

public class MissionVehicleKillEnemy : Mission
{
	private int mTargetAmount;
	private EVehicleType mType;

	public MissionVehicleKillEnemy()
	{
	}

	// Load Config
	public override void LoadConfig(int i)
	{
		base.LoadConfig(i);
		
		GameDataTable lTable = GetDataTable();
		
		mTargetAmount = 0;
		for (int lRow=0; lRow<lTable.Count; lRow++)
		{
			int lId = lTable.GetInt(lRow, 0);
			if (lId == ID)
			{
				mTargetAmount = lTable.GetInt(lRow, 1);

				string lTypeString = lTable.GetString(lRow, 2);
				// On an unknown or wrongly cased name, mType is not reset, so it keeps its
				// previous value.
				if (System.Enum.IsDefined(typeof(EVehicleType), lTypeString))
				{
					mType = (EVehicleType)System.Enum.Parse(typeof(EVehicleType), lTypeString, true);
				}
				else
				{
					Debug.LogError("Invalid Mission Weapon Type: " + lTypeString);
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
		
		MissionManager.GetInstance().VehicleKillEnemyType = mType;
		MissionManager.GetInstance().VehicleKillEnemyAmount = 0;
	}
	
	// Check If Complete, every frame
	public override EMissionProcess CheckIfComplete()
	{
		if (EMissionProcess.NORMAL == mProcess)
		{
			if (MissionManager.GetInstance().VehicleKillEnemyAmount >= mTargetAmount)
			{
				mProcess = EMissionProcess.SUCCESS;
			}
		}

		return mProcess;
	}
	
	public override float GetProgressPercentage()
	{
		// A target of zero or less reports full progress instead of dividing by it; for example, 3
		// of 12 kills gives 0.25.
		return mTargetAmount > 0 ? ((float)MissionManager.GetInstance().VehicleKillEnemyAmount / (float)mTargetAmount) : 1f;
	}
	
}
